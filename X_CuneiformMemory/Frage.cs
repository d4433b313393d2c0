/*
 * Builds one multiple-choice question. StelleFrage picks a random active learning element and
 * finds its sign in the catalogue. It then draws three other distinct catalogue entries and fills
 * fAntworten with four options whose text depends on the question kind, then shuffles them.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Serialization;

namespace X_CuneiformMemory
{
    public class Frage
    {
        [XmlAttribute]
        public string fID { get; set; }

        [XmlAttribute]
        public string fTyp { get; set; }

        [XmlAttribute]
        public string fLevel { get; set; }

        public string fObjekt { get; set; }

        public string fThema { get; set; }

        public string fText { get; set; }

        public string f_de { get; set; }

        public string f_en { get; set; }

        public string f_farbe { get; set; }

        public List<Antwort> fAntworten { get; set; }

        public Frage()
        {
            fAntworten = new List<Antwort>();
        }

        public LernElement StelleFrage(int fArt, List<LernElement> lernDaten, List<Cuneiform> lernMenge)
        {
            LernElement lernObjekt;

            // Seeded from a new Guid, so each call gets a different sequence.
            var rand = new Random(Guid.NewGuid().GetHashCode());

            // Draws again until an active element comes up, so at least one entry must be aktiv.
            do
            {
                lernObjekt = lernDaten[rand.Next(lernDaten.Count)];

            } while (!lernObjekt.aktiv);

            var nummr = lernMenge.FindIndex(a => a.cuneiform == lernObjekt.cuneiform);

            // The correct index goes first, so option 0 is built from it.
            var idxLst = new List<int>() { nummr };

            // Adds indices not yet in the list until there are four; the catalogue needs at least
            // four entries for this loop to end.
            do
            {
                var nxt = rand.Next(lernMenge.Count);
                if (idxLst.FindIndex(a => a == nxt) < 0)
                {
                    idxLst.Add(nxt);
                }

            } while (idxLst.Count < 4);

            // Kind 0 shows a sign and offers names, kind 1 shows a name and offers signs, and kind
            // 2 shows a sign and offers logograms in the current language.
            switch (fArt)
            {
                case 0:
                    fObjekt = lernMenge[nummr].cuneiform;
                    for (int i = 0; i < idxLst.Count; i++)
                    {
                        fAntworten.Add(new Antwort { aText = lernMenge[idxLst[i]].name, aStatus = false });
                    }
                    break;

                case 1:
                    fObjekt = lernMenge[nummr].name;
                    for (int i = 0; i < idxLst.Count; i++)
                    {
                        fAntworten.Add(new Antwort { aText = lernMenge[idxLst[i]].cuneiform, aStatus = false });
                    }
                    break;

                case 2:
                    fObjekt = lernMenge[nummr].cuneiform;
                    for (int i = 0; i < idxLst.Count; i++)
                    {
                        fAntworten.Add(new Antwort { aText = new GetTextOfLanguage().Convert(lernMenge[idxLst[i]].logogram, null, null, null).ToString(), aStatus = false });
                    }
                    break;
            }

            // Index 0 came from nummr, because the constructor starts fAntworten empty.
            fAntworten[0].aStatus = true;

            // Sorting by fresh Guids shuffles the options.
            fAntworten = fAntworten.OrderBy(a => Guid.NewGuid()).ToList();

            return lernObjekt;
        }
    }
}
