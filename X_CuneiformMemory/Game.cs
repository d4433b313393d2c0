/*
 * Memory board data: the row and column counts, a click counter and the pieces, each of which ties
 * a catalogue sign to a grid position.
 */
using System.Collections.Generic;
using Xamarin.Forms;

namespace X_CuneiformMemory
{
    public class Game
    {
        public string description { get; set; }

        public int rows { get; set; }

        public int cols { get; set; }

        public int clickCnt { get; set; }

        public List<Piece> pieces { get; set; }

        public Game()
        {
            // Defaults to 6 by 6; App.OnStart creates a game with 4 by 4.
            rows = cols = 6;
            pieces = new List<Piece>();
        }
    }

    public class Piece
    {
        public int id { get; set; }

        public string display { get; set; }

        public Cuneiform cuneiSign { get; set; }

        public int row { get; set; }

        public int col { get; set; }
    }
}
