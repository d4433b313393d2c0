/*
 * Shows a tabbed about page that opens on the tab index passed in and opens an external link in
 * the browser when a matching image is tapped.
 */
using System;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using Xamarin.Essentials;


namespace X_CuneiformMemory
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class P_About : TabbedPage
    {
        int ziel;
        public P_About(int pZiel)
        {
            BindingContext = new ViewModel_About();
            InitializeComponent();
            ziel = pZiel;
        }

        private void Page_Appearing(object sender, EventArgs e)
        {
            // Reselected on every appearance, so ziel must be a valid index into Children.
            CurrentPage = Children[ziel];
        }

        private async void Img_Clicked(object sender, EventArgs e)
        {
            // Only this ClassId opens the link, and other images do nothing.
            if ((sender as Image).ClassId == "torleTix")
            {
                await Launcher.OpenAsync(new Uri("https://social.example/language-platform/"));
            }
        }

    }
}
