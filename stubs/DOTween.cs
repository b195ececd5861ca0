// Stand-in for DOTween (DG.Tweening): tweens and sequences that really run, advanced by DOTween.ManualUpdate,
// which the host calls each frame.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace DG.Tweening
{
    public delegate void TweenCallback();

    public enum Ease { Linear, OutBack, InBack }

    public abstract class Tween
    {
        internal float duration;
        internal float elapsed;
        internal bool playing = true;
        internal bool autoKill = true;
        internal TweenCallback onComplete;

        protected Tween() => DOTween.tweens.Add(this);

        internal abstract void Goto(float time);

        public void Play() => playing = true;

        public void Pause() => playing = false;

        public void Kill() => DOTween.tweens.Remove(this);

        public void Restart()
        {
            elapsed = 0;
            Goto(0);
            playing = true;
            if (!DOTween.tweens.Contains(this)) DOTween.tweens.Add(this);
        }

        internal void Update(float deltaTime)
        {
            if (!playing) return;
            elapsed = elapsed + deltaTime >= duration - 0.0001f ? duration : elapsed + deltaTime;
            Goto(elapsed);
            if (elapsed < duration) return;
            playing = false;
            if (autoKill) DOTween.tweens.Remove(this);
            onComplete?.Invoke();
        }
    }

    public class Tweener : Tween
    {
        readonly Func<Action<float>> start;
        Action<float> apply;
        /// <summary>
        /// A Tweener without SetEase moves linearly in this stub, unlike DOTween, whose default
        /// ease is OutQuad.
        /// </summary>
        internal Ease ease;

        /// <param name="start">Reads the start value when the tween first runs and gives the setter for a progress.</param>
        internal Tweener(float duration, Func<Action<float>> start)
        {
            this.duration = duration;
            this.start = start;
        }

        internal override void Goto(float time)
        {
            apply ??= start();
            float p = time < duration - 0.0001f ? time / duration : 1;
            const float s = 1.70158f;
            switch (ease)
            {
                case Ease.OutBack:
                    p -= 1;
                    p = p * p * ((s + 1) * p + s) + 1;
                    break;
                case Ease.InBack:
                    p = p * p * ((s + 1) * p - s);
                    break;
            }
            apply(p);
        }
    }

    public class Sequence : Tween
    {
        readonly List<(float at, Tween tween, TweenCallback callback)> items = new List<(float, Tween, TweenCallback)>();
        float lastStart;
        float reached = -1;

        public Sequence Append(Tween t)
        {
            lastStart = duration;
            return Insert(duration, t);
        }

        public Sequence Join(Tween t) => Insert(lastStart, t);

        Sequence Insert(float at, Tween t)
        {
            DOTween.tweens.Remove(t);
            items.Add((at, t, null));
            duration = Math.Max(duration, at + t.duration);
            return this;
        }

        public Sequence AppendInterval(float interval)
        {
            duration += interval;
            return this;
        }

        public Sequence AppendCallback(TweenCallback callback)
        {
            items.Add((duration, null, callback));
            return this;
        }

        internal override void Goto(float time)
        {
            foreach (var item in items)
            {
                if (time < item.at) continue;
                if (item.tween != null) item.tween.Goto(Math.Min(time - item.at, item.tween.duration));
                else if (item.at > reached) item.callback();
            }
            reached = time;
        }
    }

    public static class DOTween
    {
        internal static readonly List<Tween> tweens = new List<Tween>();

        public static Sequence Sequence() => new Sequence();

        public static void KillAll() => tweens.Clear();

        /// <summary>
        /// This stub advances every live tween and ignores unscaledDeltaTime, whereas DOTween's
        /// ManualUpdate updates only tweens set to UpdateType.Manual.
        /// </summary>
        public static void ManualUpdate(float deltaTime, float unscaledDeltaTime)
        {
            foreach (Tween t in tweens.ToArray()) t.Update(deltaTime);
        }
    }

    public static class TweenSettingsExtensions
    {
        public static T SetEase<T>(this T t, Ease ease) where T : Tweener
        {
            t.ease = ease;
            return t;
        }

        public static T OnComplete<T>(this T t, TweenCallback action) where T : Tween
        {
            t.onComplete = action;
            return t;
        }

        public static T SetAutoKill<T>(this T t, bool autoKill) where T : Tween
        {
            t.autoKill = autoKill;
            return t;
        }
    }

    public static class ShortcutExtensions
    {
        public static Tweener DOScale(this Transform target, float endValue, float duration) => target.DOScale(Vector3.one * endValue, duration);

        public static Tweener DOScale(this Transform target, Vector3 endValue, float duration)
        {
            return new Tweener(duration, () =>
            {
                Vector3 from = target.localScale;
                return p => target.localScale = new Vector3(from.x + (endValue.x - from.x) * p, from.y + (endValue.y - from.y) * p, from.z + (endValue.z - from.z) * p);
            });
        }

        public static Tweener DOAnchorPos(this RectTransform target, Vector2 endValue, float duration)
        {
            return new Tweener(duration, () =>
            {
                Vector2 from = target.anchoredPosition;
                return p => target.anchoredPosition = new Vector2(from.x + (endValue.x - from.x) * p, from.y + (endValue.y - from.y) * p);
            });
        }

        public static Tweener DOFade(this CanvasGroup target, float endValue, float duration)
        {
            return new Tweener(duration, () =>
            {
                float from = target.alpha;
                return p => target.alpha = from + (endValue - from) * p;
            });
        }

        public static Tweener DOFade(this SpriteRenderer target, float endValue, float duration)
        {
            return new Tweener(duration, () =>
            {
                float from = target.color.a;
                return p => target.color.a = from + (endValue - from) * p;
            });
        }
    }
}
