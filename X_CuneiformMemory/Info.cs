/*
 * Holds a title and a time text for binding. Each setter stores the value and raises
 * PropertyChanged only when the new value differs, so assigning the same string again notifies no
 * one.
 */
using System.ComponentModel;
using Xamarin.Forms;

namespace X_CuneiformMemory
{
    public class Info : INotifyPropertyChanged
    {
        #region "Fields"
        string p_title;
        string p_text;
        string p_time;
        #endregion

        #region "Felder"
        public string title
        {
            get { return p_title; }
            set
            {
                if (p_title != value)
                {
                    p_title = value;
                    OnPropertyChanged("title");
                }
            }
        }

        public string time
        {
            get { return p_time; }
            set
            {
                if (p_time != value)
                {
                    p_time = value;
                    OnPropertyChanged("time");
                }
            }
        }
        #endregion

        #region "Events"
        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Does nothing when no handler is attached.
        /// </summary>
        void OnPropertyChanged(string propertyName)
        {
            if (PropertyChanged != null)
                PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
        }
        #endregion
    }
}
