/*
 * Names shared across the game: crush strengths, elimination shapes, match-search directions and
 * game phases.
 */
namespace FruitGarden
{
    public enum CrashType { NORMAL, STRIPE, SUDOKU, STRIPE_AND_STRIPE, STRIPE_AND_SUDOKU, SUDOKU_AND_SUDOKU, HAMMER }

    public enum EliminateType { SINGLE_HORIZONTAL, SINGLE_VERTICAL, THREE_SUDOKU }

    public enum FindSeparating { NONE, HORIZONTAL, VERTICAL }

    public enum GameState { GAME_LEVEL_PAGE, READY, PLAYING }
}
