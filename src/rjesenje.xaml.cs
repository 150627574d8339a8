/*
 * A WPF window reviews a finished test by stepping through a chosen subset of its questions, which
 * are given as 1-based question numbers. The constructor copies the question list and three nested
 * lists of toggle buttons, then draws the first listed question. The next and previous handlers
 * move a position through that subset, reset the answer grid through defaultOdgovori, and redraw
 * the question text, image, answer texts and the user's checked answers. sakrijSlike shows a
 * marker beside each correct answer of the current question. The side labels close the window,
 * open an Info window, or open a presentation and a PDF stored in a folder beside the executable.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Documents;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Media.Imaging;
using System.Windows.Shapes;

namespace Virtual_Instructor
{
    /// <summary>
    /// Interaction logic for Rjesenje.xaml
    /// </summary>
    public partial class Rjesenje : Window
    {
        /// <summary>
        /// Questions of the whole test; an entry is found by its question number minus one, so
        /// question 1 is pitanja[0].
        /// </summary>
        public List<Pitanje> pitanja;
        /// <summary>
        /// One inner list per question, indexed like pitanja; each inner list holds toggle buttons
        /// whose Content text identifies an answer. userOdgovori decides which grid buttons are
        /// checked, and tacniOdgovori decides which markers sakrijSlike shows.
        /// </summary>
        public List<List<ToggleButton>> userOdgovori,tacniOdgovori,pogresniOdgovori;
        private string kategorija, brojTesta;
        /// <summary>
        /// s is the 1-based position in pogPitanja that decides when the arrows stop; b is the
        /// 0-based index of the question on screen. In normal browsing they move together, so s
        /// equals b + 1.
        /// </summary>
        private int s = 1;
        private int b = 0;
        /// <summary>
        /// The 1-based question numbers to show, in visiting order; for example [3, 7, 12] shows
        /// questions 3, 7 and 12.
        /// </summary>
        List<int> pogPitanja;
        /// <summary>
        /// Copies every list passed in, including each inner list, so later adds or removes on the
        /// caller's lists do not change this window; the ToggleButton objects themselves are
        /// shared. pPitanja must hold at least one number between 1 and pit.Count, since its first
        /// entry is read at once and used as an index after subtracting one.
        /// </summary>
        public Rjesenje(List<int> pPitanja, List<Pitanje> pit, List<List<ToggleButton>> uO, List<List<ToggleButton>> tO, List<List<ToggleButton>> pO, string kat, string br)
        {
            InitializeComponent();
            kategorija = kat;
            brojTesta = br;
            label1.Content = kategorija + "-" + brojTesta;
            pogPitanja = new List<int>();
            foreach (int n in pPitanja)
                pogPitanja.Add(n);
            pitanja = new List<Pitanje>();
            userOdgovori = new List<List<ToggleButton>>();
            tacniOdgovori = new List<List<ToggleButton>>();
            pogresniOdgovori = new List<List<ToggleButton>>();
            foreach (Pitanje p in pit)
                pitanja.Add(p);
            foreach (List<ToggleButton> pomK in uO)
            {
                List<ToggleButton> mali = new List<ToggleButton>();
                foreach (ToggleButton pom in pomK)
                {
                    mali.Add(pom);
                }
                userOdgovori.Add(mali);
            }
            foreach (List<ToggleButton> pomK in tO)
            {
                List<ToggleButton> mali = new List<ToggleButton>();
                foreach (ToggleButton pom in pomK)
                {
                    mali.Add(pom);
                }
                tacniOdgovori.Add(mali);
            }
            foreach (List<ToggleButton> pomK in pO)
            {
                List<ToggleButton> mali = new List<ToggleButton>();
                foreach (ToggleButton pom in pomK)
                {
                    mali.Add(pom);
                }
                pogresniOdgovori.Add(mali);
            }
            // Draws the first question of the subset (b is 0): its number, text and image. The
            // same drawing steps are repeated in next_MouseDown and previous_MouseDown after b
            // changes.
            brpitanja.Content = pogPitanja.ElementAt(b).ToString();
            question.Text = pitanja[pogPitanja.ElementAt(b)-1].pitanje;
            BitmapImage logo = new BitmapImage();
            logo.BeginInit();
            // The image path is relative, "images/" plus the question's file name, so it resolves
            // against the application's base location.
            logo.UriSource = new Uri("images/" + pitanja[pogPitanja.ElementAt(b) - 1].slika, UriKind.Relative);
            logo.EndInit();
            image1.Source = logo;
            // Grid toggle buttons are taken in child order, and the k-th button stands for the
            // k-th answer. Buttons past the question's answer count are hidden; with 3 answers,
            // buttons 0 to 2 stay and any later ones are hidden.
            var buttons = GridPitanje1.Children.OfType<ToggleButton>();
            int k = 0;
            int brojOdgovora = pitanja[pogPitanja.ElementAt(b) - 1].odgovori.Count();
            // Must run after b is set, since sakrijSlike reads the current question through b.
            sakrijSlike();
            foreach (var button in buttons)
            {
                // A grid button is checked when a stored user answer has the same Content text, so
                // matching is by label rather than by object.
                foreach (ToggleButton t in userOdgovori[pogPitanja.ElementAt(b) - 1])
                {
                    if (t.Content.ToString().Equals(button.Content.ToString()))
                        button.IsChecked = true;
                }
                if (k >= brojOdgovora)
                {
                    button.Visibility = Visibility.Hidden;
                }
                k++;
            }
            // The pomT1 flag skips the first TextBlock in the grid. The following TextBlocks
            // receive the answer texts in order, and any beyond the answer count are hidden.
            var text = GridPitanje1.Children.OfType<TextBlock>();
            int r = 0;
            int pomT1 = 0;
            foreach (var t in text)
            {
                if (pomT1 == 0)
                {
                    pomT1++;
                }
                else
                {
                    if (r >= brojOdgovora)
                    {
                        t.Visibility = Visibility.Hidden;
                    }
                    else
                    {
                        t.Text = pitanja[pogPitanja.ElementAt(b) - 1].odgovori.ElementAt(r);
                    }
                    r++;
                }
            }
            // The total shown is the size of the whole test, not of the reviewed subset.
            ukpitanja.Content = "/ " + pitanja.Count().ToString();
        }
        /// <summary>
        /// Returns the grid to a neutral state before another question is drawn. Every toggle
        /// button ends unchecked and visible and every TextBlock ends visible, undoing the hiding
        /// and checking done for the previous question. Both branches end in that same state.
        /// </summary>
        private void defaultOdgovori()
        {
            if (b <= this.userOdgovori.Count - 1)
            {
                var buttons = GridPitanje1.Children.OfType<ToggleButton>();
                foreach (var button in buttons)
                {

                    foreach (ToggleButton t in this.userOdgovori[pogPitanja.ElementAt(b) - 1])
                    {
                        if (button.Content.ToString().Equals(t.Content.ToString()))
                            button.IsChecked = true;
                    }
                    button.IsChecked = false;
                    button.Visibility = Visibility.Visible;
                }
                var text = GridPitanje1.Children.OfType<TextBlock>();
                foreach (var t in text)
                {
                    t.Visibility = Visibility.Visible;
                }
            }
            else
            {
                var buttons = GridPitanje1.Children.OfType<ToggleButton>();
                foreach (var button in buttons)
                {
                    button.IsChecked = false;
                    button.Visibility = Visibility.Visible;
                }
                var text = GridPitanje1.Children.OfType<TextBlock>();
                foreach (var t in text)
                {
                    t.Visibility = Visibility.Visible;
                }
            }
        }
        /// <summary>
        /// Moves one step forward through pogPitanja. At the last position the click only hides the
        /// arrow, so the arrow disappears on the click after reaching the end rather than on
        /// arrival. Example with [3, 7, 12]: s goes from 1 to 2, b from 0 to 1, and question 7 is
        /// drawn from index 6.
        /// </summary>
        private void next_MouseDown(object sender, MouseButtonEventArgs e)
        {
            if (s == pogPitanja.Count)
            {
                next.Visibility = Visibility.Hidden;
                return;
            }
            // s is incremented before the guards on b.
            s++;
            previous.Visibility = Visibility.Visible;
            next.Visibility = Visibility.Visible;
            // These guards keep b from passing the end of pitanja. If the second check returns, s
            // has already moved but nothing is redrawn.
            if (b > pitanja.Count-1) return;
                b++;
            if (b > pitanja.Count - 1) return;
            // The grid is reset after b moves, so the drawing below starts from unchecked, visible
            // controls.
            defaultOdgovori();
            brpitanja.Content = pogPitanja.ElementAt(b).ToString();
            question.Text = pitanja[pogPitanja.ElementAt(b) - 1].pitanje;
            BitmapImage logo = new BitmapImage();
            logo.BeginInit();
            logo.UriSource = new Uri("images/" + pitanja[pogPitanja.ElementAt(b) - 1].slika, UriKind.Relative);
            logo.EndInit();
            image1.Source = logo;
            var buttons = GridPitanje1.Children.OfType<ToggleButton>();
            int i = 0;
            int brojOdgovora = pitanja[pogPitanja.ElementAt(b) - 1].odgovori.Count();
            sakrijSlike();
            foreach (var button in buttons)
            {
                foreach (ToggleButton t in userOdgovori[pogPitanja.ElementAt(b) - 1])
                {
                    if (t.Content.ToString().Equals(button.Content.ToString()))
                        button.IsChecked = true;
                }
               
                    if (i >= brojOdgovora)
                    {
                        button.Visibility = Visibility.Hidden;
                    }
                
                i++;
            }
            var text = GridPitanje1.Children.OfType<TextBlock>();
            int j = 0;
            int pomT = 0;
            foreach (var t in text)
            {
                if (pomT == 0)
                {
                    pomT++;
                }
                else
                {
                    if (j >= brojOdgovora)
                    {
                        t.Visibility = Visibility.Hidden;
                    }
                    else
                    {
                        t.Text = pitanja[pogPitanja.ElementAt(b) - 1].odgovori.ElementAt(j);
                    }
                    j++;
                }
            }
        }

        /// <summary>
        /// Mirrors next_MouseDown: at position 1 the click only hides the arrow. Otherwise s and b
        /// step back and the previous question in pogPitanja is drawn.
        /// </summary>
        private void previous_MouseDown(object sender, MouseButtonEventArgs e)
        {
            if (s == 1)
            {
                previous.Visibility = Visibility.Hidden;
                return;
            }
            next.Visibility = Visibility.Visible;
            previous.Visibility = Visibility.Visible;
            s--;
            if (b <= 0) return;
            else
            {
                // Unlike next_MouseDown, defaultOdgovori runs here before b is decremented, so it
                // reads the question being left.
                defaultOdgovori();
                b--;
                brpitanja.Content = pogPitanja.ElementAt(b).ToString();
                question.Text = pitanja[pogPitanja.ElementAt(b) - 1].pitanje;
                BitmapImage logo = new BitmapImage();
                logo.BeginInit();
                logo.UriSource = new Uri("images/" + pitanja[pogPitanja.ElementAt(b) - 1].slika, UriKind.Relative);
                logo.EndInit();
                image1.Source = logo;
                var buttons = GridPitanje1.Children.OfType<ToggleButton>();
                int i = 0;
                int brojOdgovora = pitanja[pogPitanja.ElementAt(b) - 1].odgovori.Count();
                // Marker state is recomputed for the new b.
                sakrijSlike();
                foreach (var button in buttons)
                {
                    foreach (ToggleButton t in userOdgovori[pogPitanja.ElementAt(b) - 1])
                    {
                        if (t.Content.ToString().Equals(button.Content.ToString()))
                            button.IsChecked = true;
                    }
                    if (i >= brojOdgovora)
                    {
                        button.Visibility = Visibility.Hidden;
                    }
                    i++;
                }
                var text = GridPitanje1.Children.OfType<TextBlock>();
                int j = 0;
                int pomT = 0;
                foreach (var t in text)
                {
                    if (pomT == 0)
                    {
                        pomT++;
                    }
                    else
                    {
                        if (j >= brojOdgovora)
                        {
                            t.Visibility = Visibility.Hidden;
                        }
                        else
                        {
                            t.Text = pitanja[pogPitanja.ElementAt(b) - 1].odgovori.ElementAt(j);
                        }
                        j++;
                    }
                }
            }
        }

        private void provjeri_MouseDown(object sender, MouseButtonEventArgs e)
        {
        }
        /// <summary>
        /// Hides the five markers odg1 to odg5, then shows the one whose number equals the Content
        /// text of each correct-answer button for the current question. If that list holds "2" and
        /// "4", only odg2 and odg4 stay visible; Content other than "1" to "5" shows nothing.
        /// </summary>
        private void sakrijSlike()
        {
            odg1.Visibility = Visibility.Hidden;
            odg2.Visibility = Visibility.Hidden;
            odg3.Visibility = Visibility.Hidden;
            odg4.Visibility = Visibility.Hidden;
            odg5.Visibility = Visibility.Hidden;
            foreach (ToggleButton t in tacniOdgovori[pogPitanja.ElementAt(b) - 1])
            {
                if (t.Content.ToString().Equals("1"))
                    odg1.Visibility = Visibility.Visible;
                if (t.Content.ToString().Equals("2"))
                    odg2.Visibility = Visibility.Visible;
                if (t.Content.ToString().Equals("3"))
                    odg3.Visibility = Visibility.Visible;
                if (t.Content.ToString().Equals("4"))
                    odg4.Visibility = Visibility.Visible;
                if (t.Content.ToString().Equals("5"))
                    odg5.Visibility = Visibility.Visible;
            }

        }

        /// <summary>
        /// Hover effect for the side labels: blue while the pointer is over a label, black after it
        /// leaves. The same pair repeats for label4, label5 and label6.
        /// </summary>
        private void label3_MouseEnter(object sender, MouseEventArgs e)
        {
            label3.Foreground = Brushes.Blue;
        }

        private void label3_MouseLeave(object sender, MouseEventArgs e)
        {
            label3.Foreground = Brushes.Black;
        }

        private void label4_MouseEnter(object sender, MouseEventArgs e)
        {
            label4.Foreground = Brushes.Blue;
        }

        private void label4_MouseLeave(object sender, MouseEventArgs e)
        {
            label4.Foreground = Brushes.Black;
        }

        private void label5_MouseEnter(object sender, MouseEventArgs e)
        {
            label5.Foreground = Brushes.Blue;
        }

        private void label5_MouseLeave(object sender, MouseEventArgs e)
        {
            label5.Foreground = Brushes.Black;
        }

        private void label6_MouseEnter(object sender, MouseEventArgs e)
        {
            label6.Foreground = Brushes.Blue;
        }

        private void label6_MouseLeave(object sender, MouseEventArgs e)
        {
            label6.Foreground = Brushes.Black;
        }

        /// <summary>
        /// Closes only this review window.
        /// </summary>
        private void label3_MouseDown(object sender, MouseButtonEventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// Opens a new, non-modal Info window on each click.
        /// </summary>
        private void label6_MouseDown(object sender, MouseButtonEventArgs e)
        {
            Info i = new Info();
            i.Show();
        }

        private void label4_MouseDown(object sender, MouseButtonEventArgs e)
        {
            // CodeBase is a file URI; GetDirectoryName turns it into a string starting "file:\",
            // and cutting the first 6 characters removes that prefix. For example
            // "file:\C:\App\testovi\saobracajni_znakovi.ppt" becomes
            // "C:\App\testovi\saobracajni_znakovi.ppt".
            string basePath = System.IO.Path.GetDirectoryName(System.Reflection.Assembly.GetExecutingAssembly().CodeBase);
            string pathString = basePath + @"\testovi\" + "saobracajni_znakovi" + ".ppt";
            string pathS = pathString.Substring(6, pathString.Length - 6);
            // The file path is handed to Process.Start so the document opens in the program
            // associated with its extension.
            System.Diagnostics.Process.Start(pathS);
        }

        private void label5_MouseDown(object sender, MouseButtonEventArgs e)
        {
            // Builds the path the same way as label4_MouseDown, for a PDF in the same testovi
            // folder.
            string basePath = System.IO.Path.GetDirectoryName(System.Reflection.Assembly.GetExecutingAssembly().CodeBase);
            string pathString = basePath + @"\testovi\" + "zakon_o_bezbjednosti_saobracaja" + ".pdf";
            string pathS = pathString.Substring(6, pathString.Length - 6);
            System.Diagnostics.Process.Start(pathS);
        }
    }
}
