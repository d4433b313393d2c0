/*
 * Builds a fixed list of seven help entries, each read from a resource string in the current
 * settings language and split on '#' into title, content and an optional image name. The
 * constructor assigns ids 0 to 6 in display order, and GetMenuItem does the lookup and splitting
 * for each key.
 */
using System;
using System.Collections.ObjectModel;
using System.Globalization;
using System.Resources;
using System.Text;
using Xamarin.Forms;
using Xamarin.Forms.Internals;
using X_CuneiformMemory.ResX;

namespace X_CuneiformMemory
{
    class ViewModel_Help : ViewModel_Base
    {
        public ObservableCollection<HelpMenuItem> MenuItems { get; set; }

        public ViewModel_Help() : base()
        {
            MenuItems = new ObservableCollection<HelpMenuItem>();

            MenuItems.Add(GetMenuItem("helpCuneiWriting", 0));
            MenuItems.Add(GetMenuItem("helpCuneiWedges", 1));
            MenuItems.Add(GetMenuItem("helpCuneiCompounding", 2));
            MenuItems.Add(GetMenuItem("helpCuneiTranslitration", 3));
            MenuItems.Add(GetMenuItem("helpPrepareGame", 4));
            MenuItems.Add(GetMenuItem("helpQuiz", 5));
            MenuItems.Add(GetMenuItem("helpSelectCunei", 6));
        }

        private HelpMenuItem GetMenuItem(string key, int id)
        {
            // Culture is read from App._mySettings.sprache at each call; the base class resources
            // object is not used.
            ResourceManager resourceManager = new ResourceManager(typeof(MyResources));
            // E.g. "Title#Body" yields two parts and an empty image; a string without '#' leaves
            // no txt[1].
            var txt = resourceManager.GetString(key, new CultureInfo(App._mySettings.sprache)).Split('#');
            // Topic is the same "topics" text for every item, and the image is set only when
            // exactly three parts exist.
            return new HelpMenuItem
            {
                Id = id,
                Topic = App.GetResxText("topics"),
                Title = txt[0],
                Content = txt[1],
                image = txt.Length == 3 ? txt[2] : "",
            };
        }
    }
}
