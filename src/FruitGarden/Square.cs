using System.Collections.Generic;
using UnityEngine;

namespace FruitGarden
{
    public class Square
    {
        public int row;
        public int col;
        public bool isExit;
        public MiddleItem MiddleItem;
        public CoverItem CoverItem;

        /// <summary>
        /// Puts the item on this square in place of the one in its layer.
        /// </summary>
        public void AddItem(Item item)
        {
            Item old = item is CoverItem ? CoverItem : MiddleItem;
            if (old) Object.Destroy(old.gameObject);
            if (item is CoverItem cover)
                CoverItem = cover;
            else
                MiddleItem = (MiddleItem)item;
            item.square = this;
            item.transform.position = new Vector3(col, -row, 0);
        }

        /// <summary>
        /// The pieces of this square's colour in the runs of at least count through it, this square's own included.
        /// </summary>
        public List<Item> FindMatchAround(FindSeparating separating, int count)
        {
            List<Item> found = new List<Item>();
            if (separating != FindSeparating.VERTICAL) AddRun(found, 0, 1, count);
            if (separating != FindSeparating.HORIZONTAL) AddRun(found, 1, 0, count);
            if (found.Count > 0) found.Add(MiddleItem);
            return found;
        }

        void AddRun(List<Item> found, int rowStep, int colStep, int count)
        {
            List<Item> run = new List<Item>();
            for (int sign = -1; sign <= 1; sign += 2)
            {
                for (int i = 1; ; i++)
                {
                    Square s = LevelManager.Instance.GetSquare(row + sign * i * rowStep, col + sign * i * colStep);
                    if (s == null || !(s.MiddleItem is MatchItem) || s.MiddleItem.color != MiddleItem.color) break;
                    run.Add(s.MiddleItem);
                }
            }
            if (run.Count + 1 >= count) found.AddRange(run);
        }
    }
}
