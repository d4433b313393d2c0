using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using Xamarin.Essentials;
using Xamarin.Forms;

namespace X_CuneiformMemory
{
    [DesignTimeVisible(false)]
    public partial class MainPage : ContentPage
    {
        // wegen BindingContext
        public MainPage()
        {           
            // The view model is assigned before InitializeComponent, so the elements built from
            // XAML inherit ViewModel_Base as their binding context as soon as they are created.
            BindingContext = new ViewModel_Base(); // wichtig, bindung an viewModel
            InitializeComponent();
        }

        // settings
        private void Btn_about_Clicked(object sender, EventArgs e)
        {
            // The toolbar item's ClassId string carries the numeric target that is handed to the
            // about page.
            int ziel = Convert.ToInt32((sender as ToolbarItem).ClassId);

            Navigation.PushAsync(new P_About(ziel));
        }
        private void Btn_Cuneiform_Clicked(object sender, EventArgs e)
        {
            Navigation.PushAsync(new P_Cuneiform());
        }
        private async void Btn_Help_Clicked(object sender, EventArgs e)
        {
            int topic = Convert.ToInt32((sender as ToolbarItem).ClassId);
            // A ClassId of 9 becomes -1, which the help page receives as the request for all
            // topics.
            if(topic== 9) { topic = -1; } // alle Themen
            await Navigation.PushAsync(new P_Help(topic));
        }

        // quiz   
    
        async private void Btn_quiz_Clicked(object sender, EventArgs e)
        {
            // mind. 10 zu lernende Auswählen 

            int qTotal = App._cuneiform.Count(x => x.selected == true); // Anz der selectierten              
            // The quiz needs at least 10 selected pieces: with 9 selected the warning is shown and
            // the quiz page does not open, while with 10 it opens.
            if (qTotal < 10)
            {
                await DisplayAlert(App.GetResxText("warning"), App.GetResxText("ask2selectPieces"), App.GetResxText("ok"));
                return;
            }

            await Navigation.PushAsync(new P_Quiz());
        }

        // memory 

        async private void Btn_memory_Clicked(object sender, EventArgs e)
        {
            // weniger als 10 ausgewählt: Standard-Zeichen anbieten
            int qTotal = App._cuneiform.Count(x => x.selected == true); // Anz der selectierten
            if (qTotal < 10)
            {
                // DisplayAlert with two buttons returns true for "ok" and false for "no", so only
                // "ok" continues to the memory page with fewer than 10 selected.
                var result = await DisplayAlert(App.GetResxText("warning"), App.GetResxText("askDefaultPieces"), App.GetResxText("ok"), App.GetResxText("no"));
                if (result == false)
                {
                    return;
                }                                                                            
            }
            await Navigation.PushAsync(new P_Memory());
        }
       async private void Btn_LernErgebnisse_Clicked(object sender, EventArgs e)
        {
            List<LernElement> gefragt = null;  
            // The stored "gefragt" entry is a JSON string of LernElement items; without that key
            // the list stays null.
            if (Xamarin.Forms.Application.Current.Properties.ContainsKey("gefragt"))
            {
                gefragt = Newtonsoft.Json.JsonConvert.DeserializeObject<List<LernElement>>(Xamarin.Forms.Application.Current.Properties["gefragt"] as string);
            }
            // A missing key or an empty list shows the "no results" notice, and the text is joined
            // from two resource strings with a space.
            if (gefragt == null || gefragt.Count == 0) 
            {
                await DisplayAlert(App.GetResxText("hnweis"), App.GetResxText("no") + ' ' + App.GetResxText("ergebnisse"), App.GetResxText("ok"));
            } else
            {
                await Navigation.PushAsync(new P_Qergebnisse(gefragt));
            }
        }

    }
}
