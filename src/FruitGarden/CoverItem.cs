namespace FruitGarden
{
    /// <summary>
    /// A cover over a square: each crush takes one layer, and the last takes the cover.
    /// </summary>
    public class CoverItem : Item
    {
        public override bool OnInternalCrush(CrashType type, Item crushItem = null, bool es = true)
        {
            life--;
            if (life <= 0)
                Destroy(es);
            else
                Refresh();
            return true;
        }
    }
}
