/*
 * Gives access to resource strings through an indexer for the current culture. The culture comes
 * from a language code, default en, or from a CultureInfo. A MessagingCenter message carrying a
 * new culture name replaces it and raises PropertyChanged for Item, the default name of a C#
 * indexer, so bindings that use this[key] read their values again.
 */
using System;
using System.Text;

namespace X_CuneiformMemory
{
    using System.ComponentModel;
    using System.Globalization;
    using System.Resources;
    using Xamarin.Forms;

    /// <summary>
    /// ResourceLoader
    /// </summary>
    public class LocalizedResources : INotifyPropertyChanged
    {
       private const string defaultLanguage = "en";
        private readonly ResourceManager resourceManager;
        private CultureInfo currentCultureInfo;

        /// <summary>
        /// Indexer
        /// </summary>
        /// <param name="key">Ressourcenschlüssel</param>
        /// <returns>Ressourcenstring</returns>
        public string this[string key]
        {
            // Looks up the key among the resource type's strings for the current culture.
            get { return this.resourceManager.GetString(key, this.currentCultureInfo); }
        }

        public LocalizedResources(Type resource, string language = null)
            : this(resource, new CultureInfo(language ?? defaultLanguage))
        { }

        /// <summary>
        /// Konstruktor
        /// </summary>
        /// <param name="resource">Typ der Ressource</param>
        /// <param name="cultureInfo">Sprach</param>
        public LocalizedResources(Type resource, CultureInfo cultureInfo)
        {
            this.currentCultureInfo = cultureInfo;
            this.resourceManager = new ResourceManager(resource);
            // Listens for messages with an empty message name, an object sender and a string
            // argument; that argument must be a culture name such as de.
            MessagingCenter.Subscribe<object, string>(this, string.Empty, this.OnCultureChanged);
        }

        private void OnCultureChanged(object s, string newCult)
        {
            this.currentCultureInfo = new CultureInfo(newCult);
            this.PropertyChanged?.Invoke(this, new PropertyChangedEventArgs("Item"));
        }
        /// <summary>
        /// INotifyPropertyChanged-Event
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged;
    }
}
