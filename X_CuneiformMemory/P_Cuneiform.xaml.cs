/*
 * Runs a page that lists the app's shared cuneiform signs and lets the user narrow the list or
 * mark signs as selected. Both picker handlers and the search handler replace the list's items
 * source with the full shared collection or a query over it, so the view always shows one view of
 * App._cuneiform. The action picker changes the selected flag on the shared sign objects
 * themselves, which the filter picker then reads. Texts come from localized resources using the
 * language stored in the app settings.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Resources;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace X_CuneiformMemory
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class P_Cuneiform : ContentPage
    {
        public P_Cuneiform()
        {
            // The binding context is set before the markup is loaded, so bindings in it already
            // have a source when they are created.
            BindingContext = new ViewModel_Base();
            InitializeComponent();
        }

        protected override void OnAppearing()
        {
            base.OnAppearing();
            // A dialect setting containing "BA" shows the Neo-Assyrian label; any other value
            // shows the Sumerian-Akkadian one.
            Lbl_dialect.Text = App._mySettings.dialect.Contains("BA")
                ? App.GetResxText("dialect_neoAss")
                : App.GetResxText("dialect_SumAkk");
            ColV_Cuneiform.ItemsSource = App._cuneiform;

            // Each picker's entries come from one resource string split on semicolons, so their
            // order fixes which index each handler case answers to.
            Pkr_Filter.ItemsSource = GetResxText("filterSelections").Split(';').ToList();
            Pkr_CheckedAction.ItemsSource = GetResxText("checkedActions").Split(';').ToList();
            Pkr_Filter.SelectedIndex = 0;
        }

        private string GetResxText(string text) //ResXZugriff Text je nach eing. Sprache
        {
            var rm = new ResourceManager(typeof(ResX.MyResources));
            // A new resource manager is built on every call, and the culture is taken from the
            // language setting each time.
            return rm.GetString(text, new System.Globalization.CultureInfo(App._mySettings.sprache));
        }

        private void Pkr_Filter_SelectedIndexChanged(object sender, EventArgs e) //Listen-Filter 
        {
            var auswahl = new List<Cuneiform>();
            // The search text is cleared before the list is assigned, so any text-driven update
            // happens first and the picker's list, set last, stays shown.
            Ent_filter.Text = "";
            switch ((sender as Picker).SelectedIndex)
            {
                case 0: //alle
                    auswahl = App._cuneiform;
                    break;
                case 1: // selected true
                    auswahl = (from h in App._cuneiform where h.selected select h).ToList();
                    break;
                case 2: // selected false
                    auswahl = (from h in App._cuneiform where !h.selected select h).ToList();
                    break;
                default:
                    auswahl = App._cuneiform;
                    break;
            }

            // Clearing the source first makes the view rebuild even when the same list object is
            // assigned again.
            ColV_Cuneiform.ItemsSource = null;
            ColV_Cuneiform.ItemsSource = auswahl;
        }

        private void Ent_filter_TextChanged(object sender, TextChangedEventArgs e)
        {
            var filter = (sender as SearchBar).Text.ToLower();

            if (string.IsNullOrEmpty(filter))
            {
                ColV_Cuneiform.ItemsSource = App._cuneiform;
            }
            else
            {
                // Names that start with the filter go first; names or logograms that merely
                // contain it follow.
                var liste = (from w in App._cuneiform
                    where XMethoden.RemoveDiacritics(w.name).StartsWith(filter, StringComparison.InvariantCultureIgnoreCase)
                    select w).ToList();
                var liste2 = (from w in App._cuneiform
                    where
                    w.name != null && XMethoden.RemoveDiacritics(w.name.ToLower()).Contains(filter)
                    || w.logogram != null && XMethoden.RemoveDiacritics(w.logogram.ToLower()).Contains(filter)
                    select w).ToList();
                liste.AddRange(liste2);

                // A sign matched by both queries appears twice until the distinct pass keeps its
                // first, prefix-match place.
                ColV_Cuneiform.ItemsSource = liste.Distinct().ToList();
            }
        }

        private void Pkr_Action_SelectedIndexChanged(object sender, EventArgs e) //Listen-Action
        {
            ColV_Cuneiform.ItemsSource = null;
            var aktion = (sender as Picker).SelectedIndex;
            string liste;

            switch (aktion)
            {
                case 0:
                    liste =
                        "U+12038,U+12039,U+12041,U+12047,U+12079,U+120F5,U+12111,U+12115,U+12142,U+12146,U+121B3,U+121F2,U+12226,U+12228,U+1222B,U+1227A,U+12000,U+1230B";
                    foreach (var k in App._cuneiform)
                        if (liste.Contains(k.id)) //Selected-Grundschrift
                            k.selected = true;
                    break;
                case 1:
                    liste =
                        "U+1211E,U+1212C,U+1212D,U+12000,U+1202D,U+12072,U+12077,U+1207A,U+12089,U+1208D,U+120B7,U+12157,U+121A0,U+121B5,U+121B8,U+121FD";
                    foreach (var k in App._cuneiform)
                        if (liste.Contains(k.id)) //Selected-Neuassyrisch
                            k.selected = true;
                    break;
                case 2: //Selected - alle
                    foreach (var k in App._cuneiform)
                        k.selected = true;
                    break;
                case 3: //Selected - keins
                    foreach (var k in App._cuneiform)
                        k.selected = false;
                    break;
            }

            // The full list is shown again whatever filter was active.
            ColV_Cuneiform.ItemsSource = App._cuneiform;
            (sender as Picker).SelectedIndex = -1;
        }

        private async void Btn_Help_Clicked(object sender, EventArgs e) //Hilfe
        {
            await Navigation.PushAsync(new P_Help1item
            {
                BindingContext = new Tripel<string, string, string, string>(
                    App.GetResxText("appName"),
                    App.GetResxText("help"),
                    App.GetResxText("flowDirection"),
                    App.GetResxText("helpSelectCunei")
                )
            });
        }
    }
}
