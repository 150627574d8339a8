/*
 * Start window for choosing a test: picking a category A–D swaps the cover image and refills the
 * test-number list, and the start control builds a file path from the two selections, reads that
 * file so a missing test is caught, then opens Window1 with the category and number. The category
 * list is filled in the constructor, so its indexes 0–3 map to A–D, and the selection handler
 * relies on that order.
 */
using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media.Imaging;
using System.IO;
using Virtual_Instructor.Properties;

namespace Virtual_Instructor
{
    /// <summary>
    /// Interaction logic for MainWindow.xaml
    /// </summary>
    public partial class MainWindow : Window
    {
        public MainWindow()
        {
            InitializeComponent();
            kategorijaCB.Items.Add("A");
            kategorijaCB.Items.Add("B");
            kategorijaCB.Items.Add("C");
            kategorijaCB.Items.Add("D");

            // Index 1 is "B", so the window opens on category B.
            kategorijaCB.SelectedIndex = 1;
        }

        private void kategorijaCB_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // Indexes follow the order the constructor added them: 0 is A, 1 is B, 2 is C, and the
            // else branch covers D and any other index.
            if (kategorijaCB.SelectedIndex == 0)
            {
                BitmapImage bitmap = new BitmapImage();
                bitmap.BeginInit();
                bitmap.UriSource = new Uri("images/norrino-mot.png", UriKind.Relative);
                bitmap.EndInit();
                
                naslovnica.Source = bitmap;
            }
            else if (kategorijaCB.SelectedIndex == 1)
            {
                BitmapImage bitmap = new BitmapImage();
                bitmap.BeginInit();
                bitmap.UriSource = new Uri("images/norrino-auto.png", UriKind.Relative);
                bitmap.EndInit();

                naslovnica.Source = bitmap;
            }
            else if (kategorijaCB.SelectedIndex == 2)
            {
                BitmapImage bitmap = new BitmapImage();
                bitmap.BeginInit();
                bitmap.UriSource = new Uri("images/norrino-kamion.png", UriKind.Relative);
                bitmap.EndInit();

                naslovnica.Source = bitmap;
            }
            else
            {
                BitmapImage bitmap = new BitmapImage();
                bitmap.BeginInit();
                bitmap.UriSource = new Uri("images/norrino-bus.png", UriKind.Relative);
                bitmap.EndInit();

                naslovnica.Source = bitmap;
            }

            // Cleared first so that switching categories replaces the numbers instead of appending
            // to the previous list.
            TestCB.Items.Clear();

            // Category C lists tests 1 to 12, while A, B and D each list 1 to 13.
            if (kategorijaCB.SelectedIndex==0)
            {
                for (int i=1; i<=13; i++)
                    TestCB.Items.Add(i.ToString());
            }
            else if (kategorijaCB.SelectedIndex == 1)
            {
                for (int i = 1; i <= 13; i++)
                    TestCB.Items.Add(i.ToString());
            }
            else if (kategorijaCB.SelectedIndex == 2)
            {
                for (int i=1; i <=12; i++)
                    TestCB.Items.Add(i.ToString());
            }
            else
            {
                for (int i = 1; i <= 13; i++)
                    TestCB.Items.Add(i.ToString());
            }

            // Selects "1" so that the start handler finds an item in TestCB after every category
            // change.
            TestCB.SelectedIndex = 0;
        }

        private void start_MouseDown(object sender, MouseButtonEventArgs e)
        {
            string kategorija = kategorijaCB.SelectedItem.ToString();
            string numTest = TestCB.SelectedItem.ToString();

            try
            {
                // For example, category "B" and test "7" give "B7" and the path "testovi/B7.txt",
                // relative to the working directory.
                string test = kategorija + numTest;

                string path = "testovi/" + test + ".txt";

                // File.ReadAllLines runs when this query is built, not when it is enumerated, so a
                // missing file throws here and the catch below reports it before Window1 is
                // created.
                var pitanja = from line in File.ReadAllLines(path)
                              let data = line.Split(';')
                              let pieces = from piece in data
                                           select piece
                              select pieces;

                // Window1 receives only the category and number strings.
                Window1 w1= new Window1(kategorija, numTest);
                w1.Show();


            }
            catch (Exception ex)
            {
                // Only a missing test file means the test does not exist; any other error, e.g.
                // one from Window1's constructor, is shown as it is.
                MessageBox.Show(ex is FileNotFoundException ? "Taj test ne postoji! Izaberite drugi!" : ex.Message);
            }

        }

        private void image7_ImageFailed(object sender, ExceptionRoutedEventArgs e)
        {

        }
    }
}
