/*
 * Exposes language and dialect choices whose setters write into the shared App._mySettings and
 * then broadcast the current language's culture name through MessagingCenter with an empty message
 * name. The constructor loads the stored settings into the backing fields.
 */
using System;
using System.Collections.Generic;
using Xamarin.Forms;

namespace X_CuneiformMemory
{
    class ViewModel_About : ViewModel_Base
    {
        private string p_selectedLanguage;
        public string selectedLanguage
        {
            get { return p_selectedLanguage; }
            set
            {
                p_selectedLanguage = value;
                SetLanguage();
            }
        }

        private string p_selectedDialect;
        public string selectedDiallect
        {
            get { return p_selectedDialect; }
            set
            {
                p_selectedDialect = value;
                SetDialect();
            }
        }

        public string aktDialect { get { return App._mySettings.dialect; } }

        private void SetLanguage()
        {
            // Only the leading two-letter code is stored, e.g. "de Deutsch" becomes "de"; a null
            // value or one shorter than two characters throws here.
            App._mySettings.sprache = selectedLanguage.Substring(0, 2);
            MessagingCenter.Send<Object, string>(this, String.Empty, new System.Globalization.CultureInfo(App._mySettings.sprache).ToString());
        }

        private void SetDialect()
        {
            App._mySettings.dialect = selectedDiallect;
            // Broadcasts the language culture, as SetLanguage does; the dialect itself reaches
            // other code only through App._mySettings.
            MessagingCenter.Send<Object, string>(this, String.Empty, new System.Globalization.CultureInfo(App._mySettings.sprache).ToString());
        }

        public List<string> Languages { get; set; } = new List<string>
        {
            "en English",
            "de Deutsch",
            "ar اللغة العربية"
        };

        /// <summary>
        /// Dialect names are localized once, when the view model is created.
        /// </summary>
        public List<string> dialects { get; set; } = new List<string>
        {
            App.GetResxText("dialect_SumAkk"),
            App.GetResxText("dialect_neoAss"),
        };

        public ViewModel_About() : base()
        {
            // Assigns the backing fields directly so the setters' store-and-broadcast side effects
            // don't run during construction; Find yields null when no entry starts with the stored
            // code.
            p_selectedLanguage = Languages.Find(l => l.StartsWith(App._mySettings.sprache));
            p_selectedDialect = App._mySettings.dialect;      
        }
    }
}
