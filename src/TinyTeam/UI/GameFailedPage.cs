namespace TinyTeam.UI
{
    /// <summary>
    /// Shown when the player gives up a level that ran out of moves.
    /// </summary>
    public class GameFailedPage : GamePage
    {
        public GameFailedPage() : base(UIType.Normal, UIMode.DoNothing, UICollider.None)
        {
        }
    }
}
