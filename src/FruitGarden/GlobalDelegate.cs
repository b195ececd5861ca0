namespace FruitGarden
{
    /// <summary>
    /// Game-wide events; listeners add themselves.
    /// </summary>
    public static class GlobalDelegate
    {
        public static System.Action<Item> OnItemInterCrash = delegate { };
    }
}
