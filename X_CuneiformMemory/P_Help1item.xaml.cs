/*
 * A content page whose constructor only builds its layout defined in XAML.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using X_CuneiformMemory.ResX;
using System.Resources;
using Xamarin.Essentials;

namespace X_CuneiformMemory
{
    [XamlCompilation(XamlCompilationOptions.Compile)]

    public partial class P_Help1item : ContentPage
    {
        public P_Help1item()
        {
            InitializeComponent();
        }
    }
}
