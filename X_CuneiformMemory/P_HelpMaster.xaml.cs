/*
 * Sets up a help menu page whose list of items binds to a help view model. On platforms other than
 * Android, the list's flow direction and each label's text alignment follow the current language
 * setting.
 */
using System;

using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace X_CuneiformMemory
{
	[XamlCompilation(XamlCompilationOptions.Compile)]
	public partial class P_HelpMaster : ContentPage
	{
        public ListView ListView;

        System.Resources.ResourceManager resourceManager
   = new System.Resources.ResourceManager(typeof(ResX.MyResources));

        public P_HelpMaster()
		{
            // Set before InitializeComponent, so bindings created while the XAML loads already
            // have this context.
            BindingContext = new ViewModel_Help ();

			InitializeComponent();
            // Exposes the XAML list so other code can reach it.
            ListView = MenuItemsListView;

            if (Device.RuntimePlatform != Device.Android)
            {
                // A resource value containing "ToLeft" gives right-to-left; any other value gives
                // left-to-right.
                ListView.FlowDirection = (resourceManager.GetString("flowDirection", new System.Globalization.   CultureInfo(App._mySettings.sprache)).Contains("ToLeft")) ? FlowDirection.RightToLeft : FlowDirection.LeftToRight;
            }

        }

        /// <summary>
        /// Runs whenever a label's binding context changes; on Android the alignment is left
        /// unchanged.
        /// </summary>
        void Label_BindingContextChanged(object sender, EventArgs e)
        {
            if (Device.RuntimePlatform != Device.Android)
            {
                ((Label)sender).HorizontalTextAlignment = App.GetTextAlignment();
            }
        }
    }
}
