/*
 * Switches the language on the settings page and checks that the open page and the root page turn
 * Arabic and right-to-left, then that language and dialect survive a restart.
 */
using System.Linq;
using Xamarin.Forms;
using Xunit;

namespace X_CuneiformMemory.Tests
{
    public class SettingsTests : User
    {
        [Fact]
        public void LanguageSwitchReachesOpenPagesAndDialectIsStored()
        {
            var activity = Launch();
            Tap(Text("settings"));
            var about = Assert.IsType<P_About>(Shown);
            // The settings page opens on its second tab; the first one holds the about text.
            Assert.Same(about.Children[1], about.CurrentPage);
            Assert.Contains(Text("about_txt"), Labels(about.Children[0]));

            Find<Picker>("pkr_sprache").SelectedIndex = 2;
            Assert.Equal("ar", App._mySettings.sprache);
            Assert.Equal("ذاكرة المسمارية", about.Title);
            Assert.Equal(FlowDirection.RightToLeft, about.FlowDirection);
            Assert.Equal("ذاكرة المسمارية", Navigation.RootPage.Title);
            Assert.Equal(FlowDirection.RightToLeft, Navigation.RootPage.FlowDirection);

            var dialects = Find<Picker>("pkr_Dialect");
            dialects.SelectedIndex = 1;
            // Stop sends sleep, which writes the properties file that the second Launch reads.
            activity.Stop();
            Launch();
            Assert.Equal("ar", App._mySettings.sprache);
            Assert.Equal(dialects.Items[1], App._mySettings.dialect);
            Assert.Contains("BA", App._mySettings.dialect);
        }
    }
}
