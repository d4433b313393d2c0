/*
 * One sign of the catalogue as read from the embedded XML, with its name, values, translations and
 * category. It also holds two user flags: selected, which App saves by id on sleep, and gelernt.
 * Only gelernt raises PropertyChanged, and it does so on every set, even when the value is
 * unchanged.
 */
using System.ComponentModel;
using System.Xml.Serialization;

namespace X_CuneiformMemory
{
    public class Cuneiform :INotifyPropertyChanged
    {
        public string name { get; set; }

        public string cuneiform { get; set; }

        public int languageSet { get; set; }

        public int sDish { get; set; }

        public int sAsh { get; set; }

        public int sTenuUp { get; set; }

        public int sTenuDn { get; set; }

        public int sU { get; set; }

        public string syllable { get; set; }

        public string werte { get; set; }

        public string logogram { get; set; }

        public string arabisch { get; set; }

        public string latein { get; set; }

        public string hinweis { get; set; }

        public string beispiele { get; set; }

        public string kategorie { get; set; }

        public string id { get; set; }

        public bool selected { get; set; }

        bool p_gelernt;

        public bool gelernt
        {
            get { return p_gelernt; }
            set
            {
                p_gelernt = value;
                OnPropertyChanged("gelernt");
            }
        }

        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Raises the event only when a handler is attached.
        /// </summary>
        private void OnPropertyChanged(string propertyName)
        {
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }
    }
}
