/*
 * Answers one quiz question right and one wrong, then checks the counts stored under "gefragt" and
 * that deleting all statistics from the quiz results is kept.
 */
using System.Collections.Generic;
using System.Linq;
using Newtonsoft.Json;
using Xamarin.Forms;
using Xamarin.Forms.Platform.Android;
using Xunit;

namespace X_CuneiformMemory.Tests
{
    public class QuizTests : User
    {
        [Fact]
        public void QuizCountsAnswersAndStoresThem()
        {
            Launch();
            Tap(Text("quiz"));
            Assert.IsType<MainPage>(Shown);
            // With no sign selected the quiz stays on the main page with a warning; action 0 in
            // the catalogue lets it open.
            Assert.Equal(Text("warning") + ": " + Text("ask2selectPieces"), Alert);

            Tap(Text("cuneiform"));
            Find<Picker>("Pkr_CheckedAction").SelectedIndex = 0;
            Back();
            Tap(Text("quiz"));
            Assert.IsType<P_Quiz>(Shown);

            var list = Find<ListView>("LV_antworten");
            var answers = (List<Antwort>)list.ItemsSource;
            Assert.Equal(4, answers.Count);
            // The row whose aStatus is true counts as the right answer; a new answer list then
            // replaces the old one.
            list.NotifyRowTapped(answers.FindIndex(a => a.aStatus), null);
            Assert.StartsWith(Text("hinweisRichtig") + ": ", Alert);
            Assert.NotSame(answers, list.ItemsSource);

            // The wrong answer's alert is refused, and the list must then be disabled.
            FormsAppCompatActivity.AlertAnswer = false;
            answers = (List<Antwort>)list.ItemsSource;
            var question = Find<Label>("lbl_frageObjekt").Text;
            list.NotifyRowTapped(answers.FindIndex(a => !a.aStatus), null);
            Assert.Equal(Text("hinweisFalsch") + ": " + string.Format(Text("antFalsch"), question, answers.Single(a => a.aStatus).aText), Alert);
            Assert.False(list.IsEnabled);

            FormsAppCompatActivity.AlertAnswer = null;
            Tap(Text("ergebnisse"));
            Assert.IsType<P_Qergebnisse>(Shown);
            Back();
            Tap(Text("help"));
            Assert.Contains(Text("helpQuiz"), Labels(Shown));
            Back();
            Back();

            var stored = JsonConvert.DeserializeObject<List<LernElement>>((string)Application.Current.Properties["gefragt"]);
            // 18 entries match the 18 signs selected in the catalogue; one right and one wrong
            // come from the two answers.
            Assert.Equal(18, stored.Count);
            Assert.Equal(1, stored.Sum(e => e.anzRichtig));
            Assert.Equal(1, stored.Sum(e => e.anzFalsch));

            // Statistics deleted from the quiz's results stay deleted when the quiz is left.
            Tap(Text("quiz"));
            Tap(Text("ergebnisse"));
            Tap(Text("statistikAlleLöschen"));
            Assert.IsType<P_Quiz>(Shown);
            Back();
            stored = JsonConvert.DeserializeObject<List<LernElement>>((string)Application.Current.Properties["gefragt"]);
            Assert.Equal(0, stored.Sum(e => e.anzRichtig + e.anzFalsch));
        }
    }
}
