/*
 * Builds a board piece from level data. A new GameObject gets the Item subclass that its id picks,
 * plus the data's kinds, colour and hp and a sprite array loaded from Resources. The piece is then
 * refreshed so its look matches. LevelManager.LoadLevel calls this for each square's piece and
 * cover.
 */
using UnityEngine;

namespace FruitGarden
{
    public class ItemFactory
    {
        public static readonly ItemFactory Instance = new ItemFactory();

        /// <summary>
        /// Ids 3, 4, 10, 14 and 18 are obstacles and id 5 a cover; the others match. A matching piece has a
        /// sprite for each colour, the others one for each life.
        /// </summary>
        public Item CreateItem(BaseItemData data)
        {
            GameObject go = new GameObject("Item" + data.id, typeof(SpriteRenderer), typeof(Animator));
            Item item;
            switch (data.id)
            {
                case 3:
                case 4:
                case 10:
                case 14:
                case 18:
                    item = go.AddComponent<Obstacle>();
                    break;
                case 5:
                    item = go.AddComponent<Overlay>();
                    break;
                default:
                    item = go.AddComponent<MatchItem>();
                    break;
            }
            item.baseData = data;
            item.kinds = data.kinds;
            item.color = data.color;
            item.life = data.hp;
            item.itemRender = go.GetComponent<SpriteRenderer>();
            // A MatchItem reads LevelManager.Instance.data, so a level must already be loaded or
            // loading. With colorLimit 5, sprites Items/<id>_0 to Items/<id>_4 are loaded.
            item.itemSprites = new Sprite[item is MatchItem ? LevelManager.Instance.data.colorLimit : data.hp];
            for (int i = 0; i < item.itemSprites.Length; i++)
                item.itemSprites[i] = GetItemSprite(data.id, i);
            // Runs only after every sprite is in place, so Refresh can pick by colour or life.
            item.Refresh();
            return item;
        }

        public Sprite GetItemSprite(int id, int index = 0)
        {
            // A missing sprite comes back as null and stays null in the array.
            return Resources.Load<Sprite>("Items/" + id + "_" + index);
        }
    }
}
