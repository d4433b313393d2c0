/*
 * Drives the sign catalogue page through its search bar, its selection-action and filter pickers,
 * the switch of one row and its help item, checking the listed names and the count label after
 * each step.
 */
using System.Collections.Generic;
using System.Linq;
using Xamarin.Forms;
using Xunit;

namespace X_CuneiformMemory.Tests
{
    public class CatalogueTests : User
    {
        /// <summary>
        /// Reads the collection view's current ItemsSource, so it shows whatever filtering the page
        /// applied last.
        /// </summary>
        static List<string> Listed => ((IEnumerable<Cuneiform>)Find<CollectionView>("ColV_Cuneiform").ItemsSource).Select(c => c.name).ToList();

        /// <summary>
        /// Single throws if the grid holding the search bar ever gets a second label.
        /// </summary>
        static string Count => ((Grid)Find<SearchBar>("Ent_filter").Parent).Children.OfType<Label>().Single().Text;

        [Fact]
        public void CatalogueSearchesFiltersSelectsAndHelps()
        {
            Launch();
            Tap(Text("cuneiform"));
            Assert.IsType<P_Cuneiform>(Shown);
            Assert.Equal("33", Count);
            Assert.Equal(Text("dialect_SumAkk"), Find<Label>("Lbl_dialect").Text);

            // Names starting with the text first, accents ignored, then names or meanings holding it.
            Find<SearchBar>("Ent_filter").Text = "ha";
            Assert.Equal(new[] { "ḫal", "é", "lal", "maš" }, Listed);

            var actions = Find<Picker>("Pkr_CheckedAction");
            var filter = Find<Picker>("Pkr_Filter");
            actions.SelectedIndex = 0;
            filter.SelectedIndex = 1;
            // 18 is the number of signs StartTests finds selected after the same action 0.
            Assert.Equal("18", Count);
            Assert.Contains("aš", Listed);
            actions.SelectedIndex = 1;
            filter.SelectedIndex = 2;
            Assert.Equal("0", Count);
            // Action 3 brings the count back to all 33 signs and leaves none selected.
            actions.SelectedIndex = 3;
            Assert.Equal("33", Count);
            Assert.DoesNotContain(App._cuneiform, c => c.selected);

            // The switch of a listed sign, as the list shows it.
            var ki = App._cuneiform.Single(c => c.name == "ki");
            // A row built from the item template and bound to ki goes through the same binding as
            // a listed row, so toggling its switch selects ki, and filter 1 then lists ki alone.
            var row = (Grid)Find<CollectionView>("ColV_Cuneiform").ItemTemplate.CreateContent();
            row.BindingContext = ki;
            row.Children.OfType<Switch>().Single().IsToggled = true;
            filter.SelectedIndex = 1;
            Assert.Equal(new[] { "ki" }, Listed);

            Tap(Text("help"));
            Assert.IsType<P_Help1item>(Shown);
            Assert.Equal(Text("appName"), Shown.Title);
            Assert.Equal(new[] { Text("help"), Text("helpSelectCunei") }, Labels(Shown));
        }
    }
}
