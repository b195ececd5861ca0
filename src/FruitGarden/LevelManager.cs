/*
 * Holds the current level's data and board and runs its turns. LoadLevel must come first: it fills
 * data and squares, which the turn, elimination and lookup methods and ItemFactory all read. It
 * then sets READY and notifies the target page, and ReadyStartGame or ContinueLife later move the
 * game to PLAYING. AllItems reaches every middle and cover piece by walking the board row by row.
 * The virus-grow flag is set back to true at the end of each turn and is otherwise set by callers.
 */
using System.Collections.Generic;
using System.Linq;
using TinyTeam.UI;
using UnityEngine;

namespace FruitGarden
{
    public class LevelManager
    {
        public static readonly LevelManager Instance = new LevelManager();

        public LevelData data;
        public Square[,] squares;
        public GameState GameState;
        bool virusGrowFlag = true;

        /// <summary>
        /// Starts level n from Resources/Levels/n.json: builds its board, then shows its targets.
        /// </summary>
        public void LoadLevel(int level)
        {
            data = JsonUtility.FromJson<LevelData>(Resources.Load<TextAsset>("Levels/" + level).text);
            // The board list's length must be a multiple of width. With 63 squares and width 7
            // there are 9 rows, and index 10 lands at row 1, column 3.
            squares = new Square[data.board.Count / data.width, data.width];
            for (int i = 0; i < data.board.Count; i++)
            {
                SquareData squareData = data.board[i];
                Square square = squares[i / data.width, i % data.width] = new Square { row = i / data.width, col = i % data.width, isExit = squareData.exit };
                // Every square gets a middle piece from its data.
                square.AddItem(ItemFactory.Instance.CreateItem(squareData.item));
                // A cover is made only where its hp is above 0.
                if (squareData.cover.hp > 0) square.AddItem(ItemFactory.Instance.CreateItem(squareData.cover));
            }
            GameState = GameState.READY;
            // The page is shown before the message is sent, so it exists to receive the message.
            TTUIPage.ShowPage<TargetPage>();
            AppFacade.Instance.SendMessageCommand("READY_START_GAME", new LevelInfo { level = level });
        }

        public void ReadyStartGame()
        {
            GameState = GameState.PLAYING;
        }

        /// <summary>
        /// A turn's end: pieces fall into the empty squares below them, then every item updates.
        /// </summary>
        public void NextTurn()
        {
            List<Item> moved = new List<Item>();
            for (int col = 0; col < squares.GetLength(1); col++)
            {
                // bottom is the lowest square in the column still to be filled. For a column of
                // four rows with pieces at rows 0 and 2, the piece at row 2 moves to row 3 and the
                // piece at row 0 moves to row 2. Only middle pieces fall; covers stay where they
                // are.
                for (int row = squares.GetLength(0) - 1, bottom = row; row >= 0; row--)
                {
                    MiddleItem item = squares[row, col].MiddleItem;
                    if (item == null) continue;
                    if (row != bottom)
                    {
                        // The old square is cleared, and AddItem fills the target, which is empty
                        // because bottom has only passed squares already filled. Without the
                        // clear, one piece would sit in two squares.
                        squares[row, col].MiddleItem = null;
                        squares[bottom, col].AddItem(item);
                        moved.Add(item);
                    }
                    bottom--;
                }
            }
            // Moved pieces hear about it only after every column has settled.
            foreach (Item item in moved)
                item.OnMoveFinished();
            // A snapshot is taken because updates may change the board. Pieces that report as
            // destroyed are skipped.
            foreach (Item item in AllItems().ToList())
                if (item) item.OnUpdate();
            virusGrowFlag = true;
        }

        /// <summary>
        /// Crushes each square of the centre's row, column or 3x3 area: its cover where it has one, else its piece.
        /// </summary>
        public void SpecialEliminate(Square center, EliminateType type, Item crushItem, bool es)
        {
            // A 3x3 shape crushes as SUDOKU, and both line shapes crush as STRIPE.
            CrashType crash = type == EliminateType.THREE_SUDOKU ? CrashType.SUDOKU : CrashType.STRIPE;
            foreach (Square square in squares)
            {
                // The area is every square within one row and one column of the centre, the centre
                // included. A corner centre hits only 4 squares.
                bool hit = type == EliminateType.SINGLE_HORIZONTAL ? square.row == center.row
                    : type == EliminateType.SINGLE_VERTICAL ? square.col == center.col
                    : Mathf.Abs(square.row - center.row) <= 1 && Mathf.Abs(square.col - center.col) <= 1;
                if (!hit) continue;
                // A cover takes the hit, and the piece under it is left alone.
                if (square.CoverItem != null)
                    square.CoverItem.OnInternalCrush(crash, crushItem, es);
                else if (square.MiddleItem != null)
                    square.MiddleItem.OnInternalCrush(crash, crushItem, es);
            }
        }

        public Square GetSquare(int row, int col)
        {
            // Off the board gives null, so callers must check.
            bool inside = row >= 0 && col >= 0 && row < squares.GetLength(0) && col < squares.GetLength(1);
            return inside ? squares[row, col] : null;
        }

        /// <summary>
        /// The squares above, below, left and right; null where the board ends.
        /// </summary>
        public List<Square> GetNeighbors(Square square)
        {
            // Always four entries, in the order up, down, left, right, with null past an edge.
            return new List<Square> { GetSquare(square.row - 1, square.col), GetSquare(square.row + 1, square.col), GetSquare(square.row, square.col - 1), GetSquare(square.row, square.col + 1) };
        }

        /// <param name="cover">Looks among the covers rather than the middle pieces.</param>
        public List<Item> GetAllItemByID(int id, bool cover)
        {
            // Parses as (item is CoverItem) == cover.
            return AllItems().Where(item => item.baseData.id == id && item is CoverItem == cover).ToList();
        }

        IEnumerable<Item> AllItems()
        {
            foreach (Square square in squares)
            {
                if (square.MiddleItem != null) yield return square.MiddleItem;
                if (square.CoverItem != null) yield return square.CoverItem;
            }
        }

        public bool CheckOnTheExit(Square square)
        {
            return square.isExit;
        }

        public void SetVirusGrowFlag(bool flag)
        {
            virusGrowFlag = flag;
        }

        public bool GetVirusGrowFlag()
        {
            return virusGrowFlag;
        }

        /// <summary>
        /// Unlike ContinueLife, this leaves the game state unchanged.
        /// </summary>
        public void Add5()
        {
            data.moves += 5;
        }

        public void ContinueLife(int moves)
        {
            data.moves += moves;
            GameState = GameState.PLAYING;
        }
    }
}
