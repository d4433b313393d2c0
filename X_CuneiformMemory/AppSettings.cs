/*
 * Saved user preferences: the interface language code, the cuneiform dialect and three position
 * indices.
 */
namespace X_CuneiformMemory
{
    public class AppSettings
    {
        public string sprache { get; set; }

        public int aktRubrik { get; set; }

        public int aktZitat { get; set; }

        public int aktBild { get; set; }

        public string dialect { get; set; }
    }
}
