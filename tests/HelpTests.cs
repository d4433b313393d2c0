/*
 * Opens help from the main page and checks the topic shown first, then reopens help through the
 * topics item and picks a topic from the master menu.
 */
using System.Collections.Generic;
using System.Linq;
using Xamarin.Forms;
using Xunit;

namespace X_CuneiformMemory.Tests
{
    public class HelpTests : User
    {
        /// <summary>
        /// Part 0 of the resource text is expected as the page title and part 1 as its only label.
        /// </summary>
        static string[] Topic(string key) => Text(key).Split('#');

        /// <summary>
        /// Casts through the help page's detail navigation page, so it throws if the page shown is
        /// not a MasterDetailPage.
        /// </summary>
        static Page Detail => ((NavigationPage)((MasterDetailPage)Shown).Detail).CurrentPage;

        [Fact]
        public void HelpShowsATopicAndTheTopicMenu()
        {
            Launch();
            Tap(Text("help"));
            var help = Assert.IsType<P_Help>(Shown);
            Assert.Equal(Text("appName"), help.Title);
            Assert.Equal(Text("goBack"), Find<ToolbarItem>("Btn_goBack").Text);
            Assert.False(help.IsPresented);
            Assert.Equal(Topic("helpPrepareGame")[0], Detail.Title);
            Assert.Equal(Topic("helpPrepareGame")[1], Assert.Single(Labels(Detail)));

            Back();
            Tap(Text("topics"));
            help = Assert.IsType<P_Help>(Shown);
            Assert.True(help.IsPresented);
            var menu = ((P_HelpMaster)help.Master).ListView;
            var topics = (ICollection<HelpMenuItem>)menu.ItemsSource;
            Assert.Equal(7, topics.Count);
            menu.SelectedItem = topics.First();
            Assert.False(help.IsPresented);
            Assert.Equal(Topic("helpCuneiWriting")[0], Detail.Title);
            Assert.Equal(Topic("helpCuneiWriting")[1], Assert.Single(Labels(Detail)));
        }
    }
}
