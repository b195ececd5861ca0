using UnityEngine;

namespace FruitGarden
{
    /// <summary>
    /// A piece on a square; ItemFactory sets it up from its baseData.
    /// </summary>
    public class Item : MonoBehaviour
    {
        public BaseItemData baseData;
        public Square square;
        public int kinds;
        public int color;
        public int life;
        public SpriteRenderer itemRender;
        public Sprite[] itemSprites;
        public bool tweening;
        public bool destroying;
        /// <summary>
        /// A spreading piece spreads only with it set (Obstacle.UpdateVirus); a new one starts without it.
        /// </summary>
        public bool updateFlag = true;

        public virtual void OnUpdate()
        {
        }

        public virtual void Refresh()
        {
        }

        public virtual void OnMoveFinished()
        {
        }

        /// <summary>
        /// Crushed on its own square: the piece goes.
        /// </summary>
        public virtual bool OnInternalCrush(CrashType type, Item crushItem = null, bool es = true)
        {
            Destroy(es);
            return true;
        }

        public virtual bool OnExternalCrush(CrashType type, Item crushItem = null)
        {
            return false;
        }

        public virtual void Destroy(bool es = true)
        {
            destroying = true;
            if (square.MiddleItem == this) square.MiddleItem = null;
            if (square.CoverItem == this) square.CoverItem = null;
            Object.Destroy(gameObject);
        }

        public void PlayAnimation(string name)
        {
            GetComponent<Animator>().Play(name);
        }
    }
}
