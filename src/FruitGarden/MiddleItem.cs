namespace FruitGarden
{
    /// <summary>
    /// The piece in a square's middle layer, under its cover.
    /// </summary>
    public class MiddleItem : Item
    {
    }
}
