/*
 * Launches the app under several system cultures and checks the main page's title and text
 * direction, the sign list, and that settings and selected signs outlive a restart.
 */
using System.Globalization;
using System.Linq;
using Xamarin.Forms;
using Xunit;

namespace X_CuneiformMemory.Tests
{
    public class StartTests : User
    {
        [Fact]
        public void StartShowsMainPageAndRelaunchKeepsSettingsAndSelectedSigns()
        {
            CultureInfo.CurrentCulture = new CultureInfo("de-DE");
            var activity = Launch();

            Assert.IsType<MainPage>(Shown);
            Assert.Equal("Keilschrift-Memory", Shown.Title);
            Assert.Equal(FlowDirection.LeftToRight, Shown.FlowDirection);
            // One entry per sign, the first in the file: "an" stands before "dingir" there.
            Assert.Equal(33, App._cuneiform.Count);
            Assert.Contains(App._cuneiform, c => c.name == "an");
            Assert.DoesNotContain(App._cuneiform, c => c.name == "dingir");
            // OrderBy compares names under the current culture, de-DE here, so the list must
            // already be in that order.
            Assert.Equal(App._cuneiform.OrderBy(c => c.name).Select(c => c.name), App._cuneiform.Select(c => c.name));

            // The German caption is used because the app's language is German at this point.
            Tap("Keilschrift");
            Find<Picker>("Pkr_CheckedAction").SelectedIndex = 0;
            var selected = App._cuneiform.Where(c => c.selected).Select(c => c.id).ToList();
            activity.Stop();

            // The system culture turns English, yet the title stays German: the stored language
            // wins over the system's.
            CultureInfo.CurrentCulture = new CultureInfo("en-US");
            Launch();
            Assert.Equal("Keilschrift-Memory", Shown.Title);
            Assert.Equal(18, selected.Count);
            Assert.Equal(selected, App._cuneiform.Where(c => c.selected).Select(c => c.id));
        }

        [Theory]
        [InlineData("ar-IQ", null, "ذاكرة المسمارية", FlowDirection.RightToLeft)]
        [InlineData("fr-FR", null, "Cuneiform Memory", FlowDirection.LeftToRight)]
        [InlineData("de-DE", "{\"sprache\":\"\",\"dialect\":\"\"}", "Cuneiform Memory", FlowDirection.LeftToRight)]
        public void LanguageComesFromStoreElseSystemElseEnglish(string system, string stored, string title, FlowDirection flow)
        {
            // An Arabic system gives Arabic and right-to-left, a French one gives English, and
            // stored empty strings give English despite a German system; the dialect is
            // Sumero-Akkadian in all three cases.
            CultureInfo.CurrentCulture = new CultureInfo(system);
            if (stored != null)
                System.IO.File.WriteAllText(store, Newtonsoft.Json.JsonConvert.SerializeObject(new { appSettings = stored }));
            Launch();

            Assert.Equal(title, Shown.Title);
            Assert.Equal(flow, Shown.FlowDirection);
            Assert.Equal("Sumero-Akkadian", App._mySettings.dialect);
        }
    }
}
