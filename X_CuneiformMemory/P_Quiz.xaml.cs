/*
 * Runs a quiz over cuneiform signs and keeps per-sign answer statistics across sessions. On each
 * appearance it loads the stored statistics once from application properties under "gefragt". It
 * then matches them against the current selection in App._cuneiform and asks a new question.
 * Tapping an answer updates the current element's counters and asks whether to continue. On
 * disappearing, the list is written back as JSON.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using Newtonsoft.Json;

namespace X_CuneiformMemory
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class P_Quiz : ContentPage
    {
        private Frage frage;
        /// <summary>
        /// Null until the first appearance. After that it holds one entry per sign that has ever
        /// been selected, whether or not it is still selected.
        /// </summary>
        private List<LernElement> quizDaten = null;
        private LernElement aktLernelement;
        /// <summary>
        /// Question type, 0 to 2. It is static, so other code can read it without a page instance.
        /// </summary>
        public static int _fArt = 0;
        /// <summary>
        /// Seeded from a fresh Guid's hash, so each page instance draws a different sequence.
        /// </summary>
        private Random rnd = new Random(Guid.NewGuid().GetHashCode());

        public P_Quiz()
        {
            BindingContext = new ViewModel_Base();
            InitializeComponent();
            lbl_frageteilAllg.IsVisible = false;
        }

        private void ContentPage_Appearing(object sender, EventArgs e)
        {
            Lbl_dialect.Text = App._mySettings.dialect.Contains("BA") ? App.GetResxText("dialect_neoAss") : App.GetResxText("dialect_SumAkk");

            // The list is only loaded from storage on the first appearance. Later appearances
            // reuse the in-memory list, which already holds any changes.
            if (quizDaten == null)
            {
                if (Xamarin.Forms.Application.Current.Properties.ContainsKey("gefragt"))
                    quizDaten = JsonConvert.DeserializeObject<List<LernElement>>(Xamarin.Forms.Application.Current.Properties["gefragt"] as string);

                // Covers both a missing key and stored JSON that deserializes to null.
                if (quizDaten == null)
                    quizDaten = new List<LernElement>();
            }

            foreach (var item in App._cuneiform)
            {
                var LernListeEintrag = quizDaten.Where(l => l.id == item.id).FirstOrDefault();

                // Selected signs get a new active entry or have an existing one reactivated.
                // Unselected signs keep their counters and are only marked inactive.
                if (item.selected)
                {
                    if (LernListeEintrag == null)
                    {
                        quizDaten.Add(new LernElement() { id = item.id, cuneiform = item.cuneiform, name = item.name, logogram = item.logogram, aktiv = true });
                    }
                    else
                        LernListeEintrag.aktiv = true;
                }
                else
                {
                    if (LernListeEintrag != null)
                        LernListeEintrag.aktiv = false;
                }
            }

            GenerateQuestion();
        }

        protected override void OnDisappearing()
        {
            // Unselected entries are saved too, so their statistics come back when the sign is
            // selected again.
            Xamarin.Forms.Application.Current.Properties["gefragt"] = JsonConvert.SerializeObject(quizDaten);
            // The save is started without awaiting, so this method returns before it finishes.
            Xamarin.Forms.Application.Current.SavePropertiesAsync();
        }

        private void GenerateQuestion()
        {
            frage = new Frage();
            // Next(3) yields 0, 1 or 2. Type 1 uses the smaller 24-point font for the question
            // object.
            _fArt = rnd.Next(3);
            lbl_frageteilAllg.IsVisible = true;
            if (_fArt == 1)
                lbl_frageObjekt.FontSize = 24;
            else
                lbl_frageObjekt.FontSize = 50;

            // StelleFrage fills fObjekt and fAntworten and returns the element being asked about,
            // whose counters are updated on answer.
            aktLernelement = frage.StelleFrage(_fArt, quizDaten, App._cuneiform);

            lbl_frageObjekt.Text = frage.fObjekt;

            LV_antworten.ItemsSource = frage.fAntworten;
            LV_antworten.IsEnabled = true;
        }

        private async void LV_antworten_ItemTapped(object sender, ItemTappedEventArgs e)
        {
            // Skips taps that leave no selection.
            if (LV_antworten.SelectedItem == null) return;

            var myItem = LV_antworten.SelectedItem as Antwort;
            bool generateNew;

            if (myItem.aStatus)
            {
                aktLernelement.anzRichtig++;
                aktLernelement.zuLetzt = true;
                generateNew = await DisplayAlert(App.GetResxText("hinweisRichtig"), String.Format(App.GetResxText("antRichtig"), frage.fObjekt, myItem.aText), App.GetResxText("yes"), App.GetResxText("no"));
            }
            else
            {
                aktLernelement.anzFalsch++;
                aktLernelement.zuLetzt = false;
                // Locates the correct answer so the wrong-answer message can show it.
                var rAntwortIndex = frage.fAntworten.FindIndex(a => a.aStatus == true);
                generateNew = await DisplayAlert(App.GetResxText("hinweisFalsch"), String.Format(App.GetResxText("antFalsch"), frage.fObjekt, frage.fAntworten[rAntwortIndex].aText), App.GetResxText("yes"), App.GetResxText("no"));
            }

            if (generateNew)
                GenerateQuestion();
            else
                (sender as ListView).IsEnabled = false;
        }

        private async void Btn_goBack_Clicked(object sender, EventArgs e)
        {
            await Navigation.PopAsync();
        }

        private async void Btn_results_Clicked(object sender, EventArgs e)
        {
            // Results are only shown when at least one element exists.
            if (quizDaten == null || quizDaten.Count == 0)
                await DisplayAlert(App.GetResxText("hnweis"), App.GetResxText("no") + " " + App.GetResxText("ergebnisse"), App.GetResxText("ok"));
            else
                await Navigation.PushAsync(new P_Qergebnisse(quizDaten));
        }

        private async void Btn_Help_Clicked(object sender, EventArgs e)
        {
            await Navigation.PushAsync(new P_Help1item() { BindingContext = new Tripel<string, string, string, string>(App.GetResxText("appName"), App.GetResxText("help"), App.GetResxText("flowDirection"), App.GetResxText("helpQuiz")) });
        }
    }
}
