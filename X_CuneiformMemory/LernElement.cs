/*
 * Quiz learning state of one sign: its sign, name and logogram, whether it takes part (aktiv), the
 * counts of right and wrong answers, and a last-asked flag.
 */
namespace X_CuneiformMemory
{
    public class LernElement
    {
        public string id { get; set; }

        public string cuneiform { get; set; }

        public string name { get; set; }

        public string logogram { get; set; }

        public string imageath { get; set; }

        public bool aktiv { get; set; }

        public int anzRichtig { get; set; }

        public int anzFalsch { get; set; }

        public bool zuLetzt { get; set; }

        public LernElement()
        { }

        /// <summary>
        /// Starts inactive with zero counts; Frage.StelleFrage skips the element until aktiv is
        /// set.
        /// </summary>
        public LernElement(string eCuneiform, string eName, string eLogogram)
        {
            cuneiform = eCuneiform;
            name = eName;
            logogram = eLogogram;
            aktiv = false;
            anzRichtig = 0;
            anzFalsch = 0;
            zuLetzt = false;
        }
    }
}
