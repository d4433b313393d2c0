// Stand-in of Xamarin.Forms' Android activity and renderers: pages are "rendered" to the console.
// It marks every page and view under the app as rendered, lays pages out on the screen, raises
// Appearing and Disappearing as the Android renderer does, and prints and answers each alert.
using System;
using System.Linq;
using Android.OS;
using Xamarin.Forms.Internals;

namespace Xamarin.Forms.Platform.Android
{
    public class FormsAppCompatActivity
    {
        /// <summary>Answer to the next alerts; null presses the accept button.</summary>
        public static bool? AlertAnswer { get; set; }

        public static AlertArguments LastAlert { get; private set; }

        static readonly object alertSubscriber = new object();
        Application application;

        protected virtual void OnCreate(Bundle savedInstanceState)
        {
        }

        protected void LoadApplication(Application app)
        {
            application = app;
            MessagingCenter.Unsubscribe<Page, AlertArguments>(alertSubscriber, Page.AlertSignalName);
            MessagingCenter.Subscribe<Page, AlertArguments>(alertSubscriber, Page.AlertSignalName, OnAlert);
            app.DescendantAdded += (s, e) => Render(e.Element);
            foreach (var element in app.Descendants())
                Render(element);
        }

        /// <summary>What the device does when the user opens the app.</summary>
        public void Start()
        {
            OnCreate(null);
            application.SendStart();
            Show(application.MainPage);
        }

        /// <summary>What the device does when the app is closed: the app goes to sleep.</summary>
        public void Stop()
        {
            application.SendSleepAsync().Wait();
        }

        static void Render(Element element)
        {
            if (element is VisualElement visual)
                visual.IsPlatformEnabled = true;
            if (element is NavigationPage navigation)
            {
                navigation.Pushed += (s, e) =>
                {
                    var pages = ((INavigationPageController)navigation).Pages.ToList();
                    pages[pages.Count - 2].SendDisappearing();
                    Show(e.Page);
                };
                navigation.Popped += (s, e) =>
                {
                    e.Page.SendDisappearing();
                    navigation.CurrentPage.SendAppearing();
                };
            }
        }

        static void Show(Page page)
        {
            page.Layout(new Rectangle(Point.Zero, Device.Info.ScaledScreenSize));
            page.SendAppearing();
            var shown = page is NavigationPage navigation ? navigation.CurrentPage : page;
            Console.WriteLine($"[page] {shown.Title}");
        }

        static void OnAlert(Page page, AlertArguments alert)
        {
            LastAlert = alert;
            Console.WriteLine($"[alert] {alert.Title}: {alert.Message}");
            alert.SetResult(alert.Accept != null && (AlertAnswer ?? true));
        }
    }
}
