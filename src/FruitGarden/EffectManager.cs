using DG.Tweening;
using UnityEngine;

namespace FruitGarden
{
    public class EffectManager
    {
        public static readonly EffectManager Instance = new EffectManager();

        /// <summary>
        /// Plays a piece's crush particle, chosen by its id and hp, for a second.
        /// </summary>
        public void PlayParticle(BaseItemData data, Vector3 position)
        {
            GameObject particle = new GameObject("Particle" + data.id + "_" + data.hp);
            particle.transform.position = position;
            DOTween.Sequence().AppendInterval(1f).OnComplete(() => Object.Destroy(particle));
        }
    }
}
