using System.Collections.Generic;

namespace FruitGarden
{
    /// <summary>
    /// A piece as a level gives it; its id picks the class (ItemFactory.CreateItem).
    /// </summary>
    public struct BaseItemData
    {
        public int id;
        public int kinds;
        public int color;
        public int hp;
    }

    /// <summary>
    /// The level that is about to start, for the pages.
    /// </summary>
    public class LevelInfo
    {
        public int level;
    }

    public class CollectData
    {
        public BaseItemData itemData;
        public int count;
    }

    public class SquareData
    {
        public BaseItemData item;
        /// <summary>
        /// No cover where its hp is 0.
        /// </summary>
        public BaseItemData cover;
        public bool exit;
    }

    /// <summary>
    /// A level from Resources/Levels/&lt;n&gt;.json; its board runs row by row from the top, width squares a row.
    /// </summary>
    public class LevelData
    {
        public int moves;
        public int colorLimit;
        public List<CollectData> targetList;
        public int width;
        public List<SquareData> board;
    }
}
