/*
 * Shows the outcome of a finished test. The constructor copies the questions, the three
 * per-question lists of answer toggle buttons, the score and the wrong question numbers into its
 * own lists. It then sets a pass or fail message and background, the wrong numbers, a points
 * figure, the category and the test number. The copies are new lists holding the same Pitanje and
 * ToggleButton objects. The solutions button hands those lists to Rjesenje, and the repeat button
 * opens a fresh Window1 for the same category and test; each of these closes this window.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Documents;
using System.Windows.Media;

namespace Virtual_Instructor
{
    /// <summary>
    /// Interaction logic for Rezultat.xaml
    /// </summary>
    public partial class Rezultat : Window
    {
        public List<Pitanje> pitanja;
        /// <summary>
        /// One inner list per question, in the order received; the three lists are passed on to
        /// Rjesenje together.
        /// </summary>
        public List<List<ToggleButton>> userOdgovori;
        public List<List<ToggleButton>> tacniOdgovori;
        public List<List<ToggleButton>> pogresniOdgovori;
        /// <summary>
        /// Numbers of the wrongly answered questions, shown comma-separated and passed on to
        /// Rjesenje.
        /// </summary>
        private List<int> pogPitanja;
        private int rezultat;
        private string kategorija;
        private string brojTesta;

        public Rezultat(List<Pitanje> p, List<List<ToggleButton>> uO, List<List<ToggleButton>> tO, List<List<ToggleButton>> pO, int r, List<int> pPitanja, string kat,string br)
        {       
            InitializeComponent();
            kategorija = kat;
            brojTesta = br;

            pogPitanja = new List<int>();
            pitanja = new List<Pitanje>();
            userOdgovori = new List<List<ToggleButton>>();
            tacniOdgovori = new List<List<ToggleButton>>();
            pogresniOdgovori = new List<List<ToggleButton>>();
            string pogreska = "";

            foreach (int i in pPitanja)
                pogPitanja.Add(i);

            // Joins the numbers with ", ", so [3, 7, 12] gives "3, 7, 12", while an empty list
            // leaves the text empty.
            for (int i = 0; i < pogPitanja.Count; i++)
            {
                if (i == 0)
                    pogreska += pogPitanja[i].ToString();
                else
                    pogreska += ", " + pogPitanja[i].ToString();
            }

           
            rezultat = r;


            foreach (Pitanje p1 in p)
                pitanja.Add(p1);

            // Each inner list is copied into a new list, so later changes to the caller's lists do
            // not reach these, but the buttons themselves are shared.
            List<ToggleButton> lTB2;
            foreach (List<ToggleButton> lTB in uO)
            {
                lTB2 = new List<ToggleButton>();
                foreach (ToggleButton tb in lTB)
                {
                    lTB2.Add(tb);
                }
                userOdgovori.Add(lTB2);
            }

            foreach (List<ToggleButton> lTB in tO)
            {
                lTB2 = new List<ToggleButton>();
                foreach (ToggleButton tb in lTB)
                {
                    lTB2.Add(tb);
                }
                tacniOdgovori.Add(lTB2);
            }

            foreach (List<ToggleButton> lTB in pO)
            {
                lTB2 = new List<ToggleButton>();
                foreach (ToggleButton tb in lTB)
                {
                    lTB2.Add(tb);
                }
                pogresniOdgovori.Add(lTB2);
            }

            // A and B pass at 108 or more, and C and D pass at 126 or more; a category outside
            // these four matches no branch and leaves the label and background unchanged.
            if (rezultat >= 108 && (kat.Equals("A") || kat.Equals("B")))
            {
                labelaT.Content = "ČESTITAMO! Uspješno ste položili!";
                var bc = new BrushConverter();
                SolidColorBrush brsh = bc.ConvertFromString("#98FB98") as SolidColorBrush;
                pozadina.Fill = brsh;
            }
            else if (rezultat < 108 && (kat.Equals("A") || kat.Equals("B")))
            {
                labelaT.Content = "ŽAO NAM JE! Niste položili!";
                var bc = new BrushConverter();
                SolidColorBrush brsh = bc.ConvertFromString("#EEB4B4") as SolidColorBrush;
                pozadina.Fill = brsh;
            }
            else if (rezultat >= 126 && (kat.Equals("C") || kat.Equals("D")))
            {
                labelaT.Content = "ČESTITAMO! Uspješno ste položili!";
                var bc = new BrushConverter();
                SolidColorBrush brsh = bc.ConvertFromString("#98FB98") as SolidColorBrush;
                pozadina.Fill = brsh;
            }
            else if (rezultat < 126 && (kat.Equals("C") || kat.Equals("D")))
            {
                labelaT.Content = "ŽAO NAM JE! Niste položili!";
                var bc = new BrushConverter();
                SolidColorBrush brsh = bc.ConvertFromString("#EEB4B4") as SolidColorBrush;
                pozadina.Fill = brsh;
            }


            
            tBPogresni.Text = pogreska;
            // With no wrong questions there is nothing to review, so the solutions button is
            // hidden.
            if (pogPitanja.Count == 0)
                bRjesenja.Visibility = Visibility.Hidden;

            if (kat.Equals("C") || kat.Equals("D"))
            {
                // C and D count from 140 and the others from 120, so a C score of 130 shows 10 and
                // a B score of 110 shows 10; a pass therefore shows at most 14 for C/D and at most
                // 12 for A/B.
                lPoeni.Content = (140 - rezultat).ToString();
            }
            else
            {
                lPoeni.Content = (120 - rezultat).ToString();
            }
            
            lKat.Content = kategorija;
            lTest.Content = brojTesta;
        }

        private void bRjesenja_Click(object sender, RoutedEventArgs e)
        {
            // Rjesenje gets this window's copied lists, and this window closes once Rjesenje is
            // shown.
            Rjesenje r = new Rjesenje(pogPitanja, pitanja, userOdgovori, tacniOdgovori, pogresniOdgovori, kategorija, brojTesta);
            r.Show();
            this.Close();
        }

        private void bNovi_Click(object sender, RoutedEventArgs e)
        {
            this.Close();
        }

        private void bPonovi_Click(object sender, RoutedEventArgs e)
        {
            Window1 w = new Window1(kategorija, brojTesta);
            w.Show();
            this.Close();
        }
    }
}
