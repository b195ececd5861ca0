using DG.Tweening;
using UnityEngine;

namespace TinyTeam.UI
{
    public class GamePage : TTUIPage
    {
        public GamePage(UIType type, UIMode mode, UICollider collider) : base(type, mode, collider)
        {
        }

        /// <summary>
        /// Shrinks the page away, then calls onComplete; the page is whole again when it next shows.
        /// </summary>
        protected void onHide(RectTransform rect, TweenCallback onComplete)
        {
            rect.DOScale(0, 0.3f).SetEase(Ease.InBack).OnComplete(() =>
            {
                onComplete();
                rect.localScale = Vector3.one;
            });
        }
    }
}
