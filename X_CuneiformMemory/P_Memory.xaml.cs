/*
 * Runs a pairs memory game with cuneiform signs. The start button fixes a 4x4 board, and
 * CreateGame asks InitPieces for half as many distinct signs as there are cells, doubles and
 * shuffles them into App._gameData.pieces, then puts a sign label and a green cover into each
 * cell. Tapping a cover hides it, and the first tap of a round starts a three-second wait after
 * which WaitThenShow compares the open cells by ClassId. Gd_Main_SizeChanged computes the square
 * cell size and fontSize, which CreatePiece reads, so the font only fits if layout has run before
 * a game is built.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace X_CuneiformMemory
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class P_Memory : ContentPage
    {
        public Info info = new Info();
        /// <summary>
        /// Covers opened in the current round, at most two; WaitThenShow empties it at the end of
        /// each round.
        /// </summary>
        List<BoxView> cells2Compare;
        /// <summary>
        /// Seeded from a fresh GUID hash, so each page instance draws a different sequence.
        /// </summary>
        Random rnd = new Random(Guid.NewGuid().GetHashCode());
        /// <summary>
        /// Stays zero until the first size change sets it, and is read when labels are created.
        /// </summary>
        int fontSize;
        /// <summary>
        /// Matched pairs so far; the game is finished when this reaches half the piece count.
        /// </summary>
        int pairsFound;

        public P_Memory()
        {
            BindingContext = new ViewModel_Base();
            InitializeComponent();
        }

        protected override void OnAppearing()
        {
            Lbl_info.Text = "";
            Lbl_sign.Text = "";
            Lbl_name.Text = App.GetResxText("startText");

            // The stored dialect is a localized name, and the "BA" substring in it selects the
            // neo-Assyrian caption.
            Lbl_dialect.Text = App._mySettings.dialect.Contains("BA") ? App.GetResxText("dialect_neoAss") : App.GetResxText("dialect_SumAkk");

            base.OnAppearing();
        }
        //----------------------

        void Btn_start_Clicked(System.Object sender, System.EventArgs e)
        {
            // "4x4" splits into cols 4 and rows 4, giving 16 cells and 8 pairs.
            var grids = "4x4".Split('x');
            App._gameData.cols = Convert.ToInt32(grids[0]);
            App._gameData.rows = Convert.ToInt32(grids[1]);
            CreateGame(App._gameData.cols, App._gameData.rows);

            Lbl_name.Text = "";
            Lbl_info.Text = "";
            Lbl_sign.Text = "";
        }

        async void CreateGame(int cols, int rows)
        {
            pairsFound = 0;
            cells2Compare = new List<BoxView>();

            // Clearing the children and counters lets a restart discard the previous board.
            Gd_memory.Children.Clear();
            App._gameData.clickCnt = 0;

            // 4 * 4 / 2 = 8 distinct signs are drawn; InitPieces then doubles them to 16.
            await InitPieces(App._gameData.cols * App._gameData.rows / 2);
            // Within each cell the piece is added before its cover, so the cover draws on top and
            // hides the sign.
            for (var col = 0; col < cols; col++)
            {
                for (var row = 0; row < rows; row++)
                {
                    CreatePiece(row, col);
                    CreateCover(row, col);
                }
            }
        }

        public void Gd_Main_SizeChanged(object sender, System.EventArgs e)
        {
            Gd_main.ColumnDefinitions.Clear();
            Gd_main.RowDefinitions.Clear();
            // Narrow pages stack the info panel under the board; wider pages place it in a column
            // to the right.
            if (Width < 510)
            {
                Gd_main.RowDefinitions.Add(new RowDefinition { Height = new GridLength(80, GridUnitType.Star) });
                Gd_main.RowDefinitions.Add(new RowDefinition { Height = new GridLength(5, GridUnitType.Absolute) });

                Grd_info.SetValue(Grid.RowProperty, 1);
                Grd_info.SetValue(Grid.ColumnProperty, 0);
                Grd_info.VerticalOptions = LayoutOptions.Start;
            }
            else
            {
                Gd_main.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(70, GridUnitType.Star) });
                Gd_main.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(30, GridUnitType.Absolute) });

                Grd_info.SetValue(Grid.RowProperty, 0);
                Grd_info.SetValue(Grid.ColumnProperty, 1);
                Grd_info.HorizontalOptions = LayoutOptions.Start;
            }

            // Before layout the grid reports a negative size, so the page size is used instead.
            double gridWidth = (Gd_memory.Width >= 0 ? Gd_memory.Width : Width);
            double gridHeight = (Gd_memory.Height >= 0 ? Gd_memory.Height : Height);
            // The smaller per-cell share keeps cells square and inside the grid, e.g. 400x600 with
            // 4x4 gives min(100, 150) - 4 = 96.
            double cellWidth = Math.Min((gridWidth / App._gameData.cols), (gridHeight / App._gameData.rows)) - 4; // 4 = Margin * 2
            if (cellWidth < 10)
                cellWidth = 110; // can happen in test

            Gd_memory.RowDefinitions.Clear();
            Gd_memory.ColumnDefinitions.Clear();
            for (int i = 0; i < App._gameData.cols; i++)
                Gd_memory.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(cellWidth) });
            for (int i = 0; i < App._gameData.rows; i++)
                Gd_memory.RowDefinitions.Add(new RowDefinition { Height = new GridLength(cellWidth) });

            var fontFactor = Device.RuntimePlatform == Device.Android ? 1.2 : 1.3; // empirisch: NS: 1.06.
            const double lineFactor = 0.55; // empirisch
            // This reduces to (cellWidth / 2.6) / sqrt(fontFactor * lineFactor); for 96 on
            // Android, 36.92 / sqrt(0.66) = 36.92 / 0.812 ≈ 45.
            fontSize = (int)Math.Sqrt(Math.Pow(cellWidth / 2.6, 2) / (1 * fontFactor * lineFactor));
        }

        async System.Threading.Tasks.Task InitPieces(int cnt)
        {
            // With fewer than ten selected signs, random signs from the full list are added until
            // ten distinct ones exist, so App._cuneiform needs at least ten distinct entries for
            // that loop to end.
            var cuneiList = App._cuneiform.Where(p => p.selected == true).ToList(); // ausgewählte Spalten
            int cntAll = cuneiList.Count;
            if (cntAll < 10)
            {
                if (cuneiList == null)
                    cuneiList = new List<Cuneiform>();
                do
                {
                    var nextSign = App._cuneiform[rnd.Next(App._cuneiform.Count)];
                    if (!cuneiList.Contains(nextSign))
                        cuneiList.Add(nextSign);
                } while (cuneiList.Count < 10);
                cntAll = cuneiList.Count;
            }
            // The ids are distinct indexes into cuneiList, so cnt must not exceed cntAll; with at
            // least ten candidates, 8 always fits.
            var ids = new List<int> { rnd.Next(cntAll) };
            // A piece's id is its index, so both copies of a sign share it, and that shared id
            // later becomes the matching ClassId.
            var pieces = new List<Piece> { new Piece { id = ids[0], cuneiSign = cuneiList[ids[0]], display = cuneiList[ids[0]].cuneiform } };
            while (pieces.Count < cnt)
            {
                int id = rnd.Next(cntAll);
                if (!ids.Contains(id))
                {
                    pieces.Add(new Piece { id = id, cuneiSign = cuneiList[id], display = cuneiList[id].cuneiform });
                    ids.Add(id);
                }
            }
            App._gameData.pieces = pieces;
            // The list is appended to itself, so each Piece object appears twice by reference,
            // e.g. 8 become 16, and the row and column set later for one copy also apply to the
            // other.
            App._gameData.pieces.AddRange(pieces);
            // Ordering by fresh GUIDs shuffles the doubled list.
            App._gameData.pieces = App._gameData.pieces.OrderBy(a => Guid.NewGuid()).ToList();
        }

        void CreatePiece(int row, int col)
        {
            // Cells map to list positions row-major, e.g. row 1, column 2 with 4 columns gives
            // index 6.
            int idx = row * App._gameData.cols + col;
            var piece = new Label
            {
                Text = App._gameData.pieces[idx].display,
                BackgroundColor = Color.Black,
                FontSize = fontSize,
                TextColor = Color.White,
                VerticalTextAlignment = TextAlignment.Start,
                HorizontalTextAlignment = TextAlignment.Center,
                ClassId = App._gameData.pieces[idx].id.ToString(),
                Padding = new Thickness(0)
            };
            // On Android the sign style is picked per piece, and the stored dialect is rewritten
            // with the matching localized name.
            if (Device.RuntimePlatform == Device.Android)
            {
                if (App._mySettings.dialect.Contains("BA"))
                {
                    Lbl_sign.Style = piece.Style = (Style)Application.Current.Resources["CuneiAssyrianStyle"];
                    Lbl_dialect.Text = App._mySettings.dialect = App.GetResxText("dialect_neoAss");
                }
                else
                {
                    Lbl_sign.Style = piece.Style = (Style)Application.Current.Resources["CuneiformStyle"];
                    Lbl_dialect.Text = App._mySettings.dialect = App.GetResxText("dialect_SumAkk");
                }
            }

            App._gameData.pieces[idx].col = col;
            App._gameData.pieces[idx].row = row;

            Gd_memory.Children.Add(piece); // irgendwo auf dem Mem-Grid, muss aber auch im Grid sein, 
            piece.SetValue(Grid.RowProperty, row);
            piece.SetValue(Grid.ColumnProperty, col);

            // A tap on an uncovered sign shows its details.
            var piece_tapGR = new TapGestureRecognizer();
            piece_tapGR.Tapped += Piece_Tapped;
            piece.GestureRecognizers.Add(piece_tapGR);
        }

        void Piece_Tapped(object sender, EventArgs e)
        {
            // Both copies carry the same id and sign, so taking the first match is enough.
            var piece = App._gameData.pieces.Where(n => $"{n.id}" == (sender as Label).ClassId).FirstOrDefault();
            if (piece != null)
            {
                Lbl_sign.Text = piece.cuneiSign.cuneiform;
                Lbl_name.Text = piece.cuneiSign.name;
                // The logogram is passed through the language converter to get the displayed text.
                Lbl_info.Text = new GetTextOfLanguage().Convert(piece.cuneiSign.logogram, null, null, null).ToString();
            }
        }

        void CreateCover(int row, int col)
        {
            int idx = row * App._gameData.cols + col;
            var cover = new BoxView { Color = Color.DarkGreen };
            Gd_memory.Children.Add(cover);
            // Both covers of a pair get equal ClassIds, which is what WaitThenShow compares.
            cover.ClassId = App._gameData.pieces[idx].id.ToString();
            cover.SetValue(Grid.RowProperty, row);
            cover.SetValue(Grid.ColumnProperty, col);

            var cover_tapGR = new TapGestureRecognizer();
            cover_tapGR.Tapped += Cover_Tapped;
            cover.GestureRecognizers.Add(cover_tapGR);
        }

        async void Cover_Tapped(object sender, EventArgs e)
        {
            Lbl_name.Text = "";
            Lbl_info.Text = "";
            Lbl_sign.Text = "";
            // Every cover tap counts, including taps ignored while two cells are open.
            App._gameData.clickCnt++;
            var cover = sender as BoxView;

            if (cells2Compare == null)
                cells2Compare = new List<BoxView>();
            // A third tap while two cells are still open is ignored.
            if (cells2Compare.Count >= 2)  // beide Felder noch offen
                return;
            cells2Compare.Add(cover);
            cover.IsVisible = false;
            // Only the first tap starts the delay, so the pair is judged three seconds after the
            // first tap, however late the second one came.
            if (cells2Compare.Count == 1)  // noch auf zweites Feld warten
            {
                await WaitThenShow(3000, () => cover.IsVisible = true);
            }
        }

        async System.Threading.Tasks.Task WaitThenShow(int milisec, Action actionToExecute)
        {
            await System.Threading.Tasks.Task.Delay(milisec);

            // A match leaves both covers hidden, a miss re-covers both, and a lone tap re-covers
            // its cell.
            if (cells2Compare.Count == 2)
            {
                if (cells2Compare[0].ClassId == cells2Compare[1].ClassId)  // Treffer
                {
                    pairsFound++; // Treffer
                    // With 16 pieces, the eighth match ends the game and shows the click count.
                    if (pairsFound == App._gameData.pieces.Count / 2) // alle Treffer
                    {
                        Lbl_time.Text = string.Format(App.GetResxText("results"), App._gameData.clickCnt);
                        Lbl_info.Text = "";
                        Lbl_sign.Text = "";
                        Lbl_name.Text = App.GetResxText("startText");
                    }
                }
                else   // Fehlklick
                {
                    foreach (var c2c in cells2Compare)
                        c2c.IsVisible = true;
                    Lbl_name.Text = "";
                    Lbl_info.Text = "";
                    Lbl_sign.Text = "";
                }
            }
            else    // nur ein klick
            {
                foreach (var c2c in cells2Compare)
                    c2c.IsVisible = true;
                Lbl_name.Text = "";
                Lbl_info.Text = "";
                Lbl_sign.Text = "";
            }
            // Emptying the list lets the next tap start a new round.
            cells2Compare.Clear();
        }

        //-------------------- Menu-Buttons ----------------------

        private async void Btn_Help_Clicked(object sender, EventArgs e)
        {
            // Opens the help page bound to the app name, the help title, the flow direction and
            // the help text.
            await Navigation.PushAsync(new P_Help1item { BindingContext = new Tripel<string, string, string, string>(App.GetResxText("appName"), App.GetResxText("help"), App.GetResxText("flowDirection"), App.GetResxText("helpText")) });
        }

        async void Btn_dialect_Activated(Object sender, EventArgs e)
        {
            string dialect;
            // The offered dialect is always the one not currently set. Confirming stores its
            // localized name, whose "BA" mark a later check reads to decide the style.
            if (App._mySettings.dialect.Contains("BA") == true)
                dialect = App.GetResxText("dialect_SumAkk");
            else
                dialect = App.GetResxText("dialect_neoAss");
            // DisplayAlert returns true for the yes button; only then is the choice stored, and it
            // takes effect when labels are next styled.
            var wantChange = await DisplayAlert(App.GetResxText("warning"), string.Format(App.GetResxText("dialect_choice_hint"), dialect), App.GetResxText("yes"),
                                                                            App.GetResxText("no"));
            if (wantChange)
            {
                App._mySettings.dialect = dialect;
            }
        }
    }
}
