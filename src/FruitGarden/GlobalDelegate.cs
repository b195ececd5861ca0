/*
 * Each event starts with an empty delegate, so invoking one with no listeners does nothing instead
 * of throwing.
 */
using TinyTeam.UI;

namespace FruitGarden
{
    /// <summary>
    /// Game-wide events; listeners add themselves.
    /// </summary>
    public static class GlobalDelegate
    {
        public static System.Action<Item> OnItemInterCrash = delegate { };
        public static System.Action<TTUIPage> OnPageShow = delegate { };
        public static System.Action<TTUIPage> OnPageHide = delegate { };
        public static System.Action OnButtonClick = delegate { };
    }
}
