/*
 * Runs one driving-theory test in a WPF window. The constructor loads questions from a
 * semicolon-separated text file, builds a list per question of the ToggleButtons that stand for
 * its correct answers, and shows the first question. The next and previous handlers store the
 * current page's checked toggles in userOdgovori at index b before b moves, then reset the grid
 * and redraw it for the new question, restoring the earlier selection. The check handler saves the
 * current page, scores every question by category and position, passes all the lists to a Rezultat
 * window and closes this one. The grid's ToggleButtons are reused on every page, so stored answers
 * are references to them and are compared by their Content labels.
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
using System.IO;
using System.Reflection;
using System.Diagnostics;

namespace Virtual_Instructor
{
    /// <summary>
    /// Interaction logic for Window1.xaml
    /// </summary>
    public partial class Window1 : Window
    {
        /// <summary>
        /// Questions in file order; the position in this list is the question index used by every
        /// other per-question list.
        /// </summary>
        public List<Pitanje> pitanja;

        /// <summary>
        /// For each question index, the toggles that were checked when that page was last left. The
        /// constructor adds an empty list for every question, so indexing by b is valid from the
        /// start.
        /// </summary>
        public List<List<ToggleButton>> userOdgovori;
        /// <summary>
        /// For each question index, the toggles whose Content label matches one of that question's
        /// correct-answer strings.
        /// </summary>
        public List<List<ToggleButton>> tacniOdgovori;
        /// <summary>
        /// Copies of the user's selections for wrongly answered questions only. Entries are added
        /// in question order, so they line up with pogPitanja, not with the question index.
        /// </summary>
        public List<List<ToggleButton>> pogresniOdgovori;

        /// <summary>
        /// Number of offered options for each question, taken from the count of '|'-separated
        /// pieces in the file's second field.
        /// </summary>
        public List<int> moguciOdgovori;

        /// <summary>
        /// Counts the lists added by addRightAnswer and is compared with tacniOdgovori.Count there.
        /// </summary>
        private int k = 0;
        private string kategorija;
        private string brojTesta;

        /// <summary>
        /// One-based numbers of the wrongly answered questions, filled in the same order as
        /// pogresniOdgovori.
        /// </summary>
        List<int> pogPitanja;

        /// <summary>
        /// Zero-based index of the question on screen. Every page handler reads it, and ckeckAnswer
        /// writes to userOdgovori[b].
        /// </summary>
        private int b;

        /*Prosljedjeni parametri su kategorija vozila i broj testa za koje student zeli da polaze*/
        public Window1(string kat, string br)
        {
            // The named controls (label1, previous, GridPitanje1 and so on) exist only after this
            // call, so it has to run before any of them is touched.
            InitializeComponent();

            kategorija = kat;
            brojTesta = br;

            //sastavljanje putanje do fajla
            string s = kategorija + brojTesta;
            // For kat "B" and br "3" the label shows "B-3" and the file read below is
            // "testovi/B3.txt", relative to the working directory.
            label1.Content = kategorija + "-" + brojTesta; 

            pogPitanja = new List<int>();//lista pitanja koja su netacno odgovorena

            pitanja = new List<Pitanje>();
            userOdgovori = new List<List<ToggleButton>>();
            tacniOdgovori = new List<List<ToggleButton>>();
            pogresniOdgovori = new List<List<ToggleButton>>();
            moguciOdgovori = new List<int>();

            b = 0;
            // The first question is shown first, so there is nothing to go back to yet.
            previous.Visibility = Visibility.Hidden;

            //setovanje lokacije test fajla na hardieskom disku
            string path = "testovi/" + s + ".txt";

            //citanje sadrzaja sa ulaznog test fajla
            var sadrzajFajla = File.ReadAllLines(path).Select(a => a.Split(';'));
            // Passes each line's pieces through unchanged. Each line needs at least four fields:
            // question text, options separated by '|', correct answers separated by '|', and an
            // image file name. Fewer fields throw when list[1], list[2] or list[3] is read.
            var csv = from line in sadrzajFajla
                      select (from piece in line
                              select piece);


            /*formiranje objekata klase Pitanje sa ucitanim elementima iz fajla, dodavanje pitanja u listu*/
            foreach (var line in csv)
            {
                var list = line.ToList();

                Pitanje p = new Pitanje();
                p.pitanje = list[0];

                int n = 0; //broj mogucih opcija

                //smjestanje pitanja i mogucih odgovora u strukturu za pitanja i formiranje niza mogucih odgovora po pitanju
                foreach (string s1 in list[1].Split('|'))
                {
                    n++;
                    p.odgovori.Add(s1);
                }

                //smjestanje broja mogucih odgovora u strukturu mogucih odgovora
                moguciOdgovori.Add(n);
     
                // The correct answers are matched against toggle Content labels in addRightAnswer,
                // so this field holds toggle labels such as "1|3", not the option texts.
                foreach (string s1 in list[2].Split('|'))
                {
                    p.tacniOdgovori.Add(s1);
                }

                //smjestanje tacnih odgovora u strukturu za tacne odgovore           
                addRightAnswer(p.tacniOdgovori);

                // Gives each question an empty selection so the page handlers and checkAllAnswers
                // can index userOdgovori by question from the start.
                List<ToggleButton> l = new List<ToggleButton>();
                userOdgovori.Add(l);

                p.slika= list[3];
                
                pitanja.Add(p);
            }

            //setovanje prvog pitanja i mogucih odgovora
            brpitanja.Content = (b + 1).ToString();
            // If the file has no lines, pitanja is empty and this index throws, so the window
            // cannot be built.
            question.Text = pitanja[b].pitanje;

            BitmapImage bi = new BitmapImage();
            bi.BeginInit();
            // The image name from the file is resolved relative to an images folder next to the
            // application.
            bi.UriSource = new Uri("images/"+pitanja[b].slika, UriKind.Relative);
            bi.EndInit();
            image1.Source = bi;

            // The grid's toggles are paired with options by their order among the grid's children:
            // the first x stay visible and the rest are hidden.
            var togs = GridPitanje1.Children.OfType<ToggleButton>();

            int i = 0;
            int x = pitanja[b].odgovori.Count();
            foreach (var t in togs)
            {
                if (!(i < x)) //kreiranje odgovora na osnovu dobijenog broja ponudjenih odgovora
                {
                    t.Visibility = Visibility.Hidden;
                }
                i++;
            }

            // The first TextBlock in the grid is skipped by l1. Each later one takes the option
            // text at the same position, or is hidden when the question has fewer options.
            var tbs = GridPitanje1.Children.OfType<TextBlock>();

            int j = 0;
            int l1 = 0;
            foreach (var t in tbs)
            {
                if (l1 == 0)
                {
                    l1++;
                }
                else
                {
                    if (!(j < x))
                    {
                        t.Visibility = Visibility.Hidden;
                    }
                    else
                    {
                        t.Text = pitanja[b].odgovori[j];//smjestanje teksta ponudjenih odgovora
                    }
                    j++;
                }

            }

            // Shows the total after the current number, for example "1" and "/ 40" for a
            // 40-question file.
            ukpitanja.Content = "/ " + pitanja.Count();
        }

        /*Metoda za prikaz mogucih odgovora*/
        public void postaviMoguceOdgovore(int i)
        {
            // Every toggle is first unchecked and hidden. Then only those whose numeric label is
            // at most the option count of question i become visible again. With 3 options, the
            // toggles labelled 1, 2 and 3 show and 4 stays hidden. Every toggle's Content has to
            // parse as a short, or short.Parse throws.
            var togs = GridPitanje1.Children.OfType<ToggleButton>();
            foreach (var toggleB in togs)
            {
                toggleB.IsChecked = false;
                toggleB.Visibility = Visibility.Hidden;
            }
            for (int y = 0; y <= i; y++)
            {
                foreach (var toggleB in togs)
                {
                    if ((short.Parse(toggleB.Content.ToString())) <= (moguciOdgovori.ElementAt(i)))
                    {
                        toggleB.IsChecked = false;
                        toggleB.Visibility = Visibility.Visible;
                    }
                }
            }
        }

        /*Metoda za smjestanje tacnih odgovora u strukturu tacnih odgovora*/
        private void addRightAnswer(List<string> answers)
        {
            // k and tacniOdgovori.Count both start at 0 and each rise by one on every call, so a
            // list is added for every question read.
            if (!(k == tacniOdgovori.Count - 1))
            {
                k++;
                List<ToggleButton> t = new List<ToggleButton>();
                var togs = GridPitanje1.Children.OfType<ToggleButton>();

                // A toggle is added once for each correct-answer string equal to its label. A
                // label missing from the grid just adds nothing for that string.
                foreach (var item in togs)
                {
                    String s3 = item.Content.ToString();
                    foreach (String s in answers)
                    {
                        if (s3.Equals(s))
                            t.Add(item);
                    }
                }
                tacniOdgovori.Add(t);
            }
        }

        /*Metoda koja vraca pitanje i odgovore u default mod kada se promjeni pitanje*/
        private void defaultOdgovori()
        {
            // Both branches end the same way: every toggle unchecked and visible, and every
            // TextBlock visible. A toggle checked in the inner loop is unchecked again by the
            // statement after it. The page handlers then hide the toggles and texts the new
            // question does not need and re-check its stored selection.
            if (!(b > userOdgovori.Count - 1))
            {
                var togs = GridPitanje1.Children.OfType<ToggleButton>();
                foreach (var toggleButton in togs)
                {
                    foreach (var t in userOdgovori[b])
                    {
                        if (toggleButton.Content.ToString().Equals(t.Content.ToString())) toggleButton.IsChecked = true;
                    }
                    toggleButton.IsChecked = false;
                    toggleButton.Visibility = Visibility.Visible;
                }

                var tbs = GridPitanje1.Children.OfType<TextBlock>();
                foreach (var txtb in tbs)
                {
                    txtb.Visibility = Visibility.Visible;
                }
            }
            else
            {
                var togs = GridPitanje1.Children.OfType<ToggleButton>();
                foreach (var toggleButton in togs)
                {
                    toggleButton.IsChecked = false;
                    toggleButton.Visibility = Visibility.Visible;
                }

                var tbs = GridPitanje1.Children.OfType<TextBlock>();
                foreach (var txtb in tbs)
                {
                    txtb.Visibility = Visibility.Visible;
                }
            }
        }

        /*Provjera odogvora za svako pojedinacno pitanje i popunjavanje liste sa uradjenim odgovorima za svako pitanje*/
        public void ckeckAnswer()
        {
            // Collects the toggles checked on the current page. IsChecked is a nullable bool, and
            // a null state does not equal true, so it is not counted.
            List<ToggleButton> l = new List<ToggleButton>();
            var togs = GridPitanje1.Children.OfType<ToggleButton>();
            foreach (var t in togs)
            {
                if (t.IsChecked.Equals(true))
                {
                    l.Add(t);
                }
            }
            // This replaces the stored selection for the current question. It is called before
            // the page is left by next or previous, and before the test is checked.
            userOdgovori[b] = l;
        }

        /*Poredjenje korisnikovih odgovora sa tacnim odgovorima za svako od pitanja*/ 
        public void checkAllAnswers()
        {
            // Running score. Only questions answered fully correctly add points.
            int n = 0;
            for (int i = 0; i < tacniOdgovori.Count; i++)
            {
                // A different number of selected and correct toggles marks the question wrong
                // straight away. For example, picking two toggles where one is correct is wrong
                // without comparing labels.
                if (tacniOdgovori[i].Count != userOdgovori[i].Count)
                {
                    List<ToggleButton> l = new List<ToggleButton>();
                    foreach (var toggle in userOdgovori[i])
                    {
                        l.Add(toggle);
                    }
                    pogresniOdgovori.Add(l);
                    pogPitanja.Add(i + 1);
                }
                else
                {
                    // With equal counts, p counts selected toggles whose label matches a correct
                    // toggle's label. When p equals the correct count, the selection is exactly
                    // right.
                    int p = 0; // brojac tacnih odgovara

                    foreach (var t in userOdgovori[i])
                    {
                        foreach (var tac in tacniOdgovori[i])
                        {
                            if (t.Content.ToString().Equals(tac.Content.ToString()))
                            {
                                p++;
                            }
                        }

                    }

                    // Points depend on the question's position. For A and B, indexes 0–19 give 2,
                    // 20–29 give 3 and 30–39 give 5, so a 40-question test tops out at
                    // 40+30+50=120. A correct answer at index 40 or later falls to the else branch
                    // and is recorded as wrong.
                    if ((kategorija.Equals("A") || kategorija.Equals("B")))//klasifikacija stepena tezine pitanja za kategoriju A,B
                    {
                        if (p == tacniOdgovori[i].Count && i < 20 && (kategorija.Equals("A") || kategorija.Equals("B"))) n = n + 2;
                        else if (p == tacniOdgovori[i].Count && i >= 20 && i < 30 && (kategorija.Equals("A") || kategorija.Equals("B"))) n = n + 3;
                        else if (p == tacniOdgovori[i].Count && i >= 30 && i < 40 && (kategorija.Equals("A") || kategorija.Equals("B"))) n = n + 5;
                        else
                        {
                            List<ToggleButton> l = new List<ToggleButton>();
                            foreach (var toggle in userOdgovori[i])
                            {
                                l.Add(toggle);
                            }
                            pogresniOdgovori.Add(l);
                            pogPitanja.Add(i + 1);
                        }
                    }
                    else //klasifikacija stepena tezine pitanja za kategoriju C,D
                    {
                        // Every category other than A or B is scored here. Indexes 0–29 give 2,
                        // 30–39 give 3 and 40–49 give 5, so a 50-question test tops out at
                        // 60+30+50=140. A correct answer at index 50 or later is recorded as
                        // wrong.
                        if (p == tacniOdgovori[i].Count && i < 30 && (kategorija.Equals("C") || kategorija.Equals("D"))) n = n + 2;
                        else if (p == tacniOdgovori[i].Count && i >= 30 && i < 40 && (kategorija.Equals("C") || kategorija.Equals("D"))) n = n + 3;
                        else if (p == tacniOdgovori[i].Count && i >= 40 && i < 50 && (kategorija.Equals("C") || kategorija.Equals("D"))) n = n + 5;
                        else
                        {
                            List<ToggleButton> l = new List<ToggleButton>();
                            foreach (var toggle in userOdgovori[i])
                            {
                                l.Add(toggle);
                            }
                            pogresniOdgovori.Add(l);
                            pogPitanja.Add(i + 1);
                        }
                    }
                }
            }

            // Rezultat gets the full per-question lists, the wrong-only lists, the score and the
            // test's category and number. This window is closed after the result window is shown.
            Rezultat r = new Rezultat(pitanja, userOdgovori, tacniOdgovori, pogresniOdgovori, n, pogPitanja, kategorija, brojTesta);
            r.Show();
            this.Close();
        }

        /*Next button - ukoliko postoji sljedece pitanje, poziva se metoda za prikaz novog pitanja, te setovanje novih vrijednosti na ekran*/
        private void next_MouseDown(object sender, MouseButtonEventArgs e)
        {
            // Going forward always leaves a question to go back to.
            previous.Visibility = Visibility.Visible;

            // On the last question the selection is still saved, but b does not move and next is
            // hidden.
            if (b == pitanja.Count - 1)
            {
                ckeckAnswer();
                next.Visibility = Visibility.Hidden;
            }
            else
            {
                // Saves the selection before b moves, so it is stored under the question being
                // left.
                ckeckAnswer();
                b++;

                previous.Visibility = Visibility.Visible;
                next.Visibility = Visibility.Visible;

                if (!(b > (pitanja.Count - 1)))
                {
                    if (!(b > (pitanja.Count - 1)))
                    {
                        // Runs after b is incremented to clear and re-show everything from the
                        // previous page before the new question's layout is applied.
                        defaultOdgovori();
                        brpitanja.Content = ((b + 1)).ToString();

                        question.Text = pitanja[b].pitanje;

                        BitmapImage bi = new BitmapImage();
                        bi.BeginInit();
                        bi.UriSource = new Uri("images/"+ pitanja[b].slika, UriKind.Relative);
                        bi.EndInit();
                        image1.Source = bi;

                        var togs = GridPitanje1.Children.OfType<ToggleButton>();

                        int i = 0;
                        int x = pitanja[b].odgovori.Count();

                        // Checks every toggle whose label appears in the stored selection for
                        // question b. The loop below does the same match again while it hides the
                        // unused toggles.
                        if (!(b > userOdgovori.Count))
                        {
                            foreach (var t in togs)
                            {
                                foreach (var t1 in userOdgovori[b])
                                {
                                    if (t1.Content.ToString().Equals(t.Content.ToString())) t.IsChecked = true;
                                }
                            }
                        }

                        foreach (var t in togs)
                        {
                            foreach (var t1 in userOdgovori[b])
                            {
                                if (t1.Content.ToString().Equals(t.Content.ToString())) t.IsChecked = true;
                            }
                            if (!(i < x))
                            {
                                t.Visibility = Visibility.Hidden;
                            }
                            i++;
                        }

                        // Same layout as the constructor: the first TextBlock is skipped and the
                        // rest take option texts by position or are hidden.
                        var tbs = GridPitanje1.Children.OfType<TextBlock>();

                        int j = 0;
                        int l = 0;
                        foreach (var t in tbs)
                        {
                            if (l == 0)
                            {
                                l++;
                            }
                            else
                            {
                                if (!(j < x))
                                {
                                    t.Visibility = Visibility.Hidden;
                                }
                                else
                                {
                                    t.Text = pitanja[b].odgovori[j];
                                }
                                j++;
                            }

                        }
                    }
                }
            }
        }

        /*Previous button - ukoliko postoji, poziva se metoda za prikaz prethodnog pitanja, te setovanje novih vrijednosti na ekran*/
        private void previous_MouseDown(object sender, MouseButtonEventArgs e)
        {
            // previous is hidden only when clicked while already on the first question. Stepping
            // back onto question 1 leaves it visible.
            if (b == 0) previous.Visibility = Visibility.Hidden;
            next.Visibility = Visibility.Visible;

            if (b > 0)
            {
                // Saves the current selection under the old b, resets the grid, and only then
                // moves back one question.
                ckeckAnswer();
                defaultOdgovori();
                b--;

                brpitanja.Content = (b + 1).ToString();

                question.Text = pitanja[b].pitanje;

                BitmapImage bi = new BitmapImage();
                bi.BeginInit();
                bi.UriSource = new Uri("images/" + pitanja[b].slika, UriKind.Relative);
                bi.EndInit();
                image1.Source = bi;

                var togs = GridPitanje1.Children.OfType<ToggleButton>();

                int i = 0;
                int x = pitanja[b].odgovori.Count();

                // Restores the earlier selection for the question now shown by matching stored
                // toggle labels to grid toggles.
                if (!(b > userOdgovori.Count))
                {
                    foreach (var t in togs)
                    {
                        foreach (var t1 in userOdgovori[b])
                        {
                            if (t1.Content.ToString().Equals(t.Content.ToString())) t.IsChecked = true;
                        }
                    }
                }

                // Hides toggles beyond the question's option count. defaultOdgovori made all of
                // them visible first.
                foreach (var t in togs)
                {
                    if (!(i < x))
                    {
                        t.Visibility = Visibility.Hidden;
                    }
                    i++;
                }

                // The first TextBlock is skipped; the others get option texts by position or are
                // hidden when unused.
                var tbs = GridPitanje1.Children.OfType<TextBlock>();

                int j = 0;
                int l = 0;
                foreach (var t in tbs)
                {
                    if (l == 0)
                    {
                        l++;
                    }
                    else
                    {
                        if (!(j < x))
                        {
                            t.Visibility = Visibility.Hidden;
                        }
                        else
                        {
                            t.Text = pitanja[b].odgovori[j];
                        }
                        j++;
                    }

                }
            }
        }

        /*Metoda koja poziva metodu za provjeru svih odgovora i prebacuje na novi prozor - novi prozor: uspjesnost
         i statistika - za korisnika*/
        private void provjeri_MouseDown(object sender, MouseButtonEventArgs e)
        {
            // Saves the current page first; otherwise its selection would not be in userOdgovori
            // when everything is scored.
            ckeckAnswer();
            checkAllAnswers();
        }

        /* Zatvaranje prozora, sa istog se vraca u home window */
        private void label3_MouseDown(object sender, MouseButtonEventArgs e)
        {
            this.Close();
        }
        
        /* Otvaranje prozora Info o programu */
        private void label6_MouseDown(object sender, MouseButtonEventArgs e)
        {
            // Opens the info window without closing the test, so the test stays where it was.
            Info info = new Info();
            info.Show();
        }
        
        /* Otvaranje powerpoint dokumenta Znakovi*/
        private void label4_MouseDown(object sender, MouseButtonEventArgs e)
        {
            string putanja = System.IO.Path.GetDirectoryName(System.Reflection.Assembly.GetExecutingAssembly().CodeBase)+"\\testovi\\saobracajni_znakovi.ppt";
            string p1 = putanja.Substring(6, putanja.Length-6);
            // Passing a document path lets the shell open it with the application registered for
            // its extension.
            Process.Start(p1);

        }

        /* Otvaranje PDF dokumenta zakona o bezbjednosti saobracaja */
        private void label5_MouseDown(object sender, MouseButtonEventArgs e)
        {
            // Built the same way as the slides path: the six-character "file:\" prefix left by
            // GetDirectoryName on the code-base URI is cut off before the PDF is opened.
            string putanja = System.IO.Path.GetDirectoryName(System.Reflection.Assembly.GetExecutingAssembly().CodeBase) + "\\testovi\\zakon_o_bezbjednosti_saobracaja.pdf";
            string p1 = putanja.Substring(6, putanja.Length - 6);
            Process.Start(p1);

        }
        /*Efekat kada pokazivac predje preko labela*/

        private void label3_MouseEnter(object sender, System.Windows.Input.MouseEventArgs e)
        {
            // Hover feedback: each link label turns blue while the pointer is over it and back to
            // black when it leaves.
            label3.Foreground = Brushes.Blue;
        }

        /// <summary>
        /// Restores the default colour set when the pointer leaves label3.
        /// </summary>
        private void label3_MouseLeave(object sender, System.Windows.Input.MouseEventArgs e)
        {
            label3.Foreground = Brushes.Black;
        }

        /// <summary>
        /// Same hover colouring for the label that opens the road-sign slides.
        /// </summary>
        private void label4_MouseEnter(object sender, System.Windows.Input.MouseEventArgs e)
        {
            label4.Foreground = Brushes.Blue;
        }

        /// <summary>
        /// Returns label4 to black once the pointer leaves.
        /// </summary>
        private void label4_MouseLeave(object sender, System.Windows.Input.MouseEventArgs e)
        {
            label4.Foreground = Brushes.Black;
        }

        /// <summary>
        /// Same hover colouring for the label that opens the traffic-safety law PDF.
        /// </summary>
        private void label5_MouseEnter(object sender, System.Windows.Input.MouseEventArgs e)
        {
            label5.Foreground = Brushes.Blue;
        }

        /// <summary>
        /// Returns label5 to black once the pointer leaves.
        /// </summary>
        private void label5_MouseLeave(object sender, System.Windows.Input.MouseEventArgs e)
        {
            label5.Foreground = Brushes.Black;
        }

        /// <summary>
        /// Same hover colouring for the label that opens the info window.
        /// </summary>
        private void label6_MouseEnter(object sender, System.Windows.Input.MouseEventArgs e)
        {
            label6.Foreground = Brushes.Blue;
        }

        /// <summary>
        /// Returns label6 to black once the pointer leaves.
        /// </summary>
        private void label6_MouseLeave(object sender, System.Windows.Input.MouseEventArgs e)
        {
            label6.Foreground = Brushes.Black;
        }



    }
}
