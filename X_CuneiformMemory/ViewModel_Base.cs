using System.ComponentModel;
using System.Runtime.CompilerServices;
using X_CuneiformMemory.ResX;
using Xamarin.Forms;

namespace X_CuneiformMemory
{
    public class ViewModel_Base : INotifyPropertyChanged
    {
        public LocalizedResources resources { get; private set; }

        public ViewModel_Base()
        {
            // Resources are bound to the language saved when the view model is created.
            resources = new LocalizedResources(typeof(X_CuneiformMemory.ResX.MyResources), App._mySettings.sprache);

        }

        // This method is called by the Set accessor of each property.  
        // The CallerMemberName attribute that is applied to the optional propertyName  
        // parameter causes the property name of the caller to be substituted as an argument.  
        public void OnPropertyChanged([CallerMemberName] string property = null)
        {
            // Raises nothing when no handler is attached; the property name defaults to the
            // calling member.
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(property));
        }

        public event PropertyChangedEventHandler PropertyChanged;
    }
}
