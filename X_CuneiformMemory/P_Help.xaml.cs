/*
 * Shows help as a master list with a detail pane. The constructor stores which entry to open, sets
 * a help view model as binding context and subscribes to list selection. On appearing, the page
 * either drops the back button on Android or sets reading direction from a localized resource. It
 * then selects the entry whose Id matches the stored number, or opens the master pane when that
 * number is negative. Selecting an entry builds a page of its target type, gives it the entry's
 * content and image, and shows it as the detail.
 */
using System.Linq;
using System.Resources;
using X_CuneiformMemory.ResX;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace X_CuneiformMemory
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class P_Help : MasterDetailPage
    {
        private int selection;
        private ResourceManager resourceManager = new ResourceManager(typeof(MyResources));
        public P_Help(int part)
        {
            this.selection = part;
            BindingContext = new ViewModel_Help();
            InitializeComponent();
            MasterPage.ListView.ItemSelected += ListView_ItemSelected;
        }

        protected override void OnAppearing()
        {
            if (Device.RuntimePlatform == Device.Android)
            {
                ToolbarItems.Remove(Btn_goBack);
            }
            else
            {
                // Reads the flowDirection resource for the app's language setting; any value
                // containing "ToLeft" switches the page to right-to-left.
                FlowDirection = resourceManager.GetString("flowDirection", new System.Globalization.CultureInfo(App._mySettings.sprache)).Contains("ToLeft") ? FlowDirection.RightToLeft : FlowDirection.LeftToRight;
            }
            base.OnAppearing();
            if (this.selection > -1)
            {
                HelpMenuItem nextSelection = ((System.Collections.ObjectModel.ObservableCollection<HelpMenuItem>)MasterPage.ListView.ItemsSource).Where((i) => i.Id == selection).FirstOrDefault();
                MasterPage.ListView.SelectedItem = nextSelection;
            }
            else
            {
                IsPresented = true;
            }



        }

        private async void btn_goBack_Clicked(object sender, System.EventArgs e)
        {
            await Navigation.PopAsync();
        }
        void ListView_ItemSelected(object sender, SelectedItemChangedEventArgs e)
        {
            var item = e.SelectedItem as HelpMenuItem;
            if (item == null)
                return;

            var page = (Page)System.Activator.CreateInstance(item.TargetType);
            page.Title = item.Title;
            page.BindingContext = new Paar<string, string>(item.Content, item.image);

            Detail = new NavigationPage(page);
            IsPresented = false;
            // Clearing the selection lets the same entry be chosen again, because ItemSelected
            // fires only when the selection changes.
            this.MasterPage.ListView.SelectedItem = null;
        }
    }
}
