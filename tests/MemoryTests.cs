/*
 * Refuses and then accepts the question about default pieces, chooses the dialect, misses once,
 * matches every pair and opens one card's sign.
 */
using System.Linq;
using System.Threading;
using Xamarin.Forms;
using Xamarin.Forms.Platform.Android;
using Xunit;

namespace X_CuneiformMemory.Tests
{
    public class MemoryTests : User
    {
        // A pair stays open, or a miss closes, 3 s after its first cover is tapped.
        static void TapPair(BoxView first, BoxView second)
        {
            TapView(first);
            TapView(second);
            // 4000 ms is one second more than the 3 s above, so the board has settled before the
            // next tap; nine pairs make this test last over 36 s.
            Thread.Sleep(4000);
        }

        [Fact]
        public void MemoryGameIsPlayedToItsResult()
        {
            Launch();
            FormsAppCompatActivity.AlertAnswer = false;
            Tap(Text("memory"));
            Assert.IsType<MainPage>(Shown);
            Assert.Equal(Text("warning") + ": " + Text("askDefaultPieces"), Alert);
            FormsAppCompatActivity.AlertAnswer = null;
            Tap(Text("memory"));
            Assert.IsType<P_Memory>(Shown);

            Tap(Text("dialect_choice"));
            Assert.Equal(Text("warning") + ": " + string.Format(Text("dialect_choice_hint"), Text("dialect_neoAss")), Alert);
            Find<Button>("Btn_start").SendClicked();
            Assert.Equal(Text("dialect_neoAss"), Find<Label>("Lbl_dialect").Text);

            var board = Find<Grid>("Gd_memory");
            Assert.Equal(4, board.ColumnDefinitions.Count);
            // 360 is the scaled screen width Device.Info gives; four columns less 4 each gives 86.
            Assert.Equal(360 / 4 - 4, board.ColumnDefinitions[0].Width.Value);
            var covers = board.Children.OfType<BoxView>().ToList();
            var pairs = covers.GroupBy(c => c.ClassId).ToList();
            Assert.Equal(8, pairs.Count);

            // Two covers of different pairs: the miss must leave every cover visible.
            TapPair(pairs[0].First(), pairs[1].First());
            Assert.True(covers.All(c => c.IsVisible));
            foreach (var pair in pairs)
                TapPair(pair.First(), pair.Last());
            Assert.DoesNotContain(covers, c => c.IsVisible);
            Assert.Equal(string.Format(Text("results"), 18), Find<Label>("Lbl_time").Text);

            var card = board.Children.OfType<Label>().First();
            var sign = App._gameData.pieces.First(p => p.id.ToString() == card.ClassId).cuneiSign;
            TapView(card);
            // Only the part before the first backslash is expected, the English meaning as
            // RulesTests splits it.
            Assert.Equal(new[] { sign.cuneiform, sign.name, sign.logogram.Split('\\')[0] },
                new[] { Find<Label>("Lbl_sign").Text, Find<Label>("Lbl_name").Text, Find<Label>("Lbl_info").Text });

            Tap(Text("help"));
            Assert.Contains(Text("helpText"), Labels(Shown));
        }
    }
}
