/*
 * Holds one question: its text, answer options, correct answers and an image reference.
 */
using System.Collections.Generic;

namespace Virtual_Instructor
{
    public class Pitanje
    {
        public string pitanje;
        public List<string> odgovori;
        public List<string> tacniOdgovori;
        public string slika;

        /// <summary>
        /// Both lists start empty rather than null.
        /// </summary>
        public Pitanje()
        {
            odgovori = new List<string>();
            tacniOdgovori = new List<string>();
        }
    }

}
