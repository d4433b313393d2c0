/*
 * Seeds the store with two signs, only one of them answered, and checks the results list, its
 * detail alert, deleting all statistics and the notice when none are left.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Newtonsoft.Json;
using Xamarin.Forms;
using Xunit;

namespace X_CuneiformMemory.Tests
{
    public class ResultsTests : User
    {
        [Fact]
        public void ResultsListAnsweredSignsShowDetailsAndAreDeleted()
        {
            var gefragt = new List<LernElement>
            {
                new LernElement { id = "U+121A0", cuneiform = "𒆠", name = "ki", logogram = "earth, place", anzRichtig = 2, anzFalsch = 1, zuLetzt = true },
                new LernElement { id = "U+12157", cuneiform = "𒅗", name = "ka", logogram = "mouth" },
            };
            // The "gefragt" property is itself a JSON string inside the JSON object of the
            // properties file.
            File.WriteAllText(store, JsonConvert.SerializeObject(new { gefragt = JsonConvert.SerializeObject(gefragt) }));
            Launch();

            Tap(Text("ergebnisse"));
            var results = Assert.IsType<P_Qergebnisse>(Shown);
            var rows = Find<ListView>("LV_ergebnisse");
            // ka, with no right and no wrong answer, must not be listed.
            var row = Assert.Single((IEnumerable<LernElement>)rows.ItemsSource);
            rows.SelectedItem = row;
            Assert.Equal($"𒆠: ki\n\nearth, place\n\n{Text("richtig")}: 2\n{Text("falsch")}: 1\n{Text("zuLetzt")}: {Text("richtig")}", Alert);

            Tap(Text("statistikAlleLöschen"));
            Assert.Equal(Text("warning") + ": " + Text("obStatistikAlleLöschen"), Alert);
            Assert.IsType<MainPage>(Shown);
            // Deleting stores an empty JSON array and returns to the main page.
            Assert.Equal("[]", Application.Current.Properties["gefragt"]);

            Tap(Text("ergebnisse"));
            Assert.IsType<MainPage>(Shown);
            // With nothing stored the results page does not open.
            Assert.Equal(Text("hnweis") + ": " + Text("no") + " " + Text("ergebnisse"), Alert);
        }
    }
}
