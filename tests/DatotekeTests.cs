using System;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using Xunit;

namespace Virtual_Instructor.Tests
{
    /// <summary>
    /// The windows can't be opened here (WPF), so these tests check the files the windows load.
    /// </summary>
    public class DatotekeTests
    {
        static readonly string src = Path.Combine(AppContext.BaseDirectory, "..", "..", "..", "..", "src");

        [Fact]
        public void SveSlikeIDokumentiPostoje()
        {
            var izvori = Directory.GetFiles(src, "*.xaml").Concat(Directory.GetFiles(src, "*.xaml.cs"));
            var slike = izvori.SelectMany(f => Regex.Matches(File.ReadAllText(f), @"images/[\w-]+\.png").Select(m => m.Value)).Distinct().ToList();

            Assert.Contains("images/start.png", slike);
            foreach (string slika in slike)
                Assert.True(File.Exists(Path.Combine(src, slika)), slika);
            Assert.True(File.Exists(Path.Combine(src, "testovi", "saobracajni_znakovi.ppt")));
            Assert.True(File.Exists(Path.Combine(src, "testovi", "zakon_o_bezbjednosti_saobracaja.pdf")));
        }

        [Fact]
        public void TestoviSeCitajuKaoUWindow1()
        {
            // A and B score 40 questions, C and D 50 (Window1.checkAllAnswers).
            foreach (var (test, brojPitanja) in new[] { ("A1", 40), ("B1", 40), ("C1", 50), ("D1", 50) })
            {
                // Window1 splits each line on ';' and the answers and correct answers on '|'; a
                // correct answer counts only if it equals the caption "1".."5" of a shown button.
                string[] linije = File.ReadAllLines(Path.Combine(src, "testovi", test + ".txt"));
                Assert.True(linije.Length == brojPitanja, test);
                foreach (string linija in linije)
                {
                    string[] list = linija.Split(';');
                    Assert.True(list.Length == 4, linija);
                    int n = list[1].Split('|').Length;
                    Assert.True(n >= 1 && n <= 5, linija);
                    foreach (string tacan in list[2].Split('|'))
                        Assert.True(Enumerable.Range(1, n).Any(b => b.ToString().Equals(tacan)), linija);
                    Assert.True(File.Exists(Path.Combine(src, "images", list[3])), linija);
                }
            }
        }
    }
}
