using System;
using System.Globalization;
using System.IO;
using System.Linq;
using Xamarin.Forms;
using Xamarin.Forms.Platform.Android;
using X_CuneiformMemory.Droid;
using Xunit;

// App keeps its state in static fields: one test at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace X_CuneiformMemory.Tests
{
    /// <summary>
    /// Opens the app through the stand-in of the Android platform, as the start does, and taps
    /// through its pages as a user would. Each test gets a store of its own.
    /// </summary>
    public abstract class User : IDisposable
    {
        protected readonly string store = Path.GetTempFileName();

        protected User()
        {
            File.Delete(store);
            Forms.PropertiesPath = store;
            FormsAppCompatActivity.AlertAnswer = null;
            CultureInfo.CurrentCulture = new CultureInfo("en-US");
        }

        public void Dispose() => File.Delete(store);

        protected static MainActivity Launch()
        {
            var activity = new MainActivity();
            activity.Start();
            return activity;
        }

        protected static NavigationPage Navigation => (NavigationPage)Application.Current.MainPage;

        protected static Page Shown => Navigation.CurrentPage;

        /// <summary>The device's back button.</summary>
        protected static void Back() => Navigation.PopAsync().Wait();

        protected static string Text(string key) => App.GetResxText(key);

        protected static string Alert => FormsAppCompatActivity.LastAlert?.Title + ": " + FormsAppCompatActivity.LastAlert?.Message;

        /// <summary>Taps the toolbar or menu item with this text on the page shown.</summary>
        protected static void Tap(string text)
        {
            var item = Shown.ToolbarItems.Single(i => i.Text == text);
            ((IMenuItemController)item).Activate();
        }

        /// <summary>The texts of the labels on a page, in their order.</summary>
        protected static string[] Labels(Page page) => page.Descendants().OfType<Label>().Select(l => l.Text).ToArray();

        /// <summary>Taps a view that takes taps, such as a memory cover or card.</summary>
        protected static void TapView(View view) => view.GestureRecognizers.OfType<TapGestureRecognizer>().Single().SendTapped(view);

        protected static T Find<T>(string name) where T : Element => Shown.FindByName<T>(name);
    }
}
