/*
 * One answer option of a quiz question: Frage.StelleFrage fills aText and sets aStatus true only
 * for the correct option.
 */
namespace X_CuneiformMemory
{
    /// <summary>
    /// Antwortklasse
    /// </summary>
    public class Antwort
    {
        public string id { get; set; }

        public bool aStatus { get; set; }

        public string aText { get; set; }

        public string aName { get; set; }

        public string aLogogram { get; set; }

        public string aAktion { get; set; }

        public string aGender { get; set; }

    }
}
