/*
 * Shows quiz results for the signs that were asked, lets the user open one sign's counts and
 * delete statistics. The constructor keeps the caller's list and shows only signs answered at
 * least once. The delete handler changes that same list in place, stores it as JSON under
 * "gefragt" in the application properties, saves them, and then closes the page.
 */
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Linq;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;


namespace X_CuneiformMemory
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class P_Qergebnisse : ContentPage
    {
        System.Collections.Generic.List<LernElement> quizDaten;
        List<LernElement> gefragt;
        public P_Qergebnisse(List<LernElement> gefragt)
        {
            this.gefragt = gefragt;
            BindingContext = new ViewModel_Base();
            InitializeComponent();

            // A sign with anzRichtig 0 and anzFalsch 0 was never answered, so it is left off the
            // list.
            quizDaten = gefragt.Where(e => e.anzRichtig + e.anzFalsch > 0).ToList();
            LV_ergebnisse.ItemsSource = quizDaten;
        }

        async void LV_ergebnisse_ItemSelected(object sender, SelectedItemChangedEventArgs e)
        {
            var _ele = (sender as ListView).SelectedItem as LernElement;
            var _zuLetzt = new Bool2Text().Convert(_ele.zuLetzt, null, null, null);
            await DisplayAlert(_ele.cuneiform, $"{_ele.name}\n\n{_ele.logogram}\n\n{App.GetResxText("richtig")}: {_ele.anzRichtig}\n{App.GetResxText("falsch")}: {_ele.anzFalsch}\n{App.GetResxText("zuLetzt")}: {_zuLetzt}", App.GetResxText("ok"));
        }

        async void Btn_deleteStatistics_Clicked(System.Object sender, System.EventArgs e)
        {
            // A ClassId of "0" deletes everything and any other number deletes only the selected
            // signs. A non-numeric ClassId makes Convert.ToInt32 throw.
            bool _alle = Convert.ToInt32((sender as ToolbarItem).ClassId) == 0;
            string _frage = _alle ? App.GetResxText("obStatistikAlleLöschen") : App.GetResxText("obStatistikTeilLöschen");
            var _ret = await DisplayAlert(App.GetResxText("warning"), _frage, App.GetResxText("ok"), App.GetResxText("no"));
            if(_ret)
            {
                quizDaten= new List<LernElement>();
                // The handed-on list is emptied in place, so the quiz page that holds it stores the
                // deletion too. The partial delete keeps the signs not selected in the quiz.
                gefragt.RemoveAll(l => _alle || l.aktiv);
                Application.Current.Properties["gefragt"] = JsonConvert.SerializeObject(gefragt);
                // The save is awaited before the page is popped.
                await Application.Current.SavePropertiesAsync();
                await Navigation.PopAsync();
            }
        }
    }
}
