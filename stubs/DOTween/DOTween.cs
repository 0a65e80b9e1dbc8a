// Small working replacement for DOTween (not DOTween's code). Tweens and sequences start playing
// unless paused or put into a sequence, and run at the next frame: each sets its end value, then
// calls its OnComplete. A sequence runs its steps in order. Ease, loops and durations are kept as
// settings only.
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

namespace DG.Tweening
{
    public enum Ease { Unset, Linear, InCubic, OutCubic, OutBack, OutBounce }
    public enum LoopType { Restart, Yoyo, Incremental }
    public enum RotateMode { Fast, FastBeyond360 }
    public delegate void TweenCallback();
    public delegate void DOSetter<T>(T pNewValue);

    public abstract class Tween
    {
        internal bool isPaused, inSequence, isRelative;
        internal TweenCallback onComplete;
        public float duration;
        public Ease ease;
        public int loops = 1;
        public LoopType loopType;
        public object id;

        protected Tween(float duration)
        {
            this.duration = duration;
            DOTween.pending.Add(this);
        }

        internal abstract void Apply();

        internal void Complete()
        {
            try
            {
                Apply();
                onComplete?.Invoke();
            }
            catch (Exception e) { Debug.LogException(e); }
        }
    }

    public class Tweener : Tween
    {
        readonly Action<bool> setEnd;
        /// <summary>setEnd sets the end value; its argument tells whether the tween is relative.</summary>
        internal Tweener(float duration, Action<bool> setEnd) : base(duration) { this.setEnd = setEnd; }
        internal override void Apply() => setEnd(isRelative);
    }

    public class Sequence : Tween
    {
        readonly List<object> steps = new List<object>();
        internal Sequence() : base(0) { }

        public Sequence Append(Tween t) { t.inSequence = true; steps.Add(t); return this; }
        /// <summary>Joined steps run with the step before; with no time passing, right after it.</summary>
        public Sequence Join(Tween t) => Append(t);
        public Sequence AppendCallback(TweenCallback callback) { steps.Add(callback); return this; }
        public Sequence AppendInterval(float interval) => this;

        internal override void Apply()
        {
            // As DOTween's safe mode: a step that throws is logged and the sequence goes on.
            foreach (var step in steps)
            {
                if (step is Tween t) t.Complete();
                else
                {
                    try { ((TweenCallback)step)(); }
                    catch (Exception e) { Debug.LogException(e); }
                }
            }
        }
    }

    public static class DOTween
    {
        internal static readonly List<Tween> pending = new List<Tween>();

        public static Sequence Sequence() => new Sequence();

        public static Tweener To(DOSetter<float> setter, float startValue, float endValue, float duration) =>
            new Tweener(duration, relative => setter(endValue));

        /// <summary>Runs every tween that is playing on its own; true when any ran.</summary>
        public static bool PlayPending()
        {
            var playing = pending.FindAll(t => !t.isPaused && !t.inSequence);
            pending.RemoveAll(t => playing.Contains(t) || t.inSequence);
            foreach (var t in playing) t.Complete();
            return playing.Count > 0;
        }

        public static void KillAll() => pending.Clear();
    }

    public static class TweenSettingsExtensions
    {
        public static T SetEase<T>(this T t, Ease ease) where T : Tween { t.ease = ease; return t; }
        public static T SetLoops<T>(this T t, int loops, LoopType loopType) where T : Tween { t.loops = loops; t.loopType = loopType; return t; }
        public static T SetId<T>(this T t, object id) where T : Tween { t.id = id; return t; }
        public static T SetRelative<T>(this T t, bool isRelative) where T : Tween { t.isRelative = isRelative; return t; }
        public static T OnComplete<T>(this T t, TweenCallback action) where T : Tween { t.onComplete = action; return t; }
        public static T Pause<T>(this T t) where T : Tween { t.isPaused = true; return t; }
        /// <summary>A paused tween is still pending; it plays at the next frame.</summary>
        public static T Play<T>(this T t) where T : Tween { t.isPaused = false; return t; }
    }

    public static class ShortcutExtensions
    {
        public static Tweener DOScale(this Transform target, float endValue, float duration) =>
            new Tweener(duration, relative => target.localScale = new Vector3(endValue, endValue, endValue));

        public static Tweener DOScale(this Transform target, Vector3 endValue, float duration) =>
            new Tweener(duration, relative => target.localScale = endValue);

        /// <summary>A punch ends where it began.</summary>
        public static Tweener DOPunchRotation(this Transform target, Vector3 punch, float duration, int vibrato = 10, float elasticity = 1) =>
            new Tweener(duration, relative => { });

        public static Tweener DOLocalRotate(this Transform target, Vector3 endValue, float duration, RotateMode mode = RotateMode.Fast) =>
            new Tweener(duration, relative => target.localEulerAngles = endValue);

        public static Tweener DOLocalMove(this Transform target, Vector3 endValue, float duration) =>
            new Tweener(duration, relative => target.localPosition = relative ? target.localPosition + endValue : endValue);

        public static Tweener DOMove(this Transform target, Vector3 endValue, float duration) =>
            new Tweener(duration, relative => target.position = relative ? target.position + endValue : endValue);

        public static Tweener DOAnchorPos(this RectTransform target, Vector2 endValue, float duration) =>
            new Tweener(duration, relative => target.anchoredPosition = relative ? target.anchoredPosition + endValue : endValue);

        public static Tweener DOFade(this Graphic target, float endValue, float duration) =>
            new Tweener(duration, relative => target.color = new Color(target.color.r, target.color.g, target.color.b, endValue));

        public static Tweener DOFade(this CanvasGroup target, float endValue, float duration) =>
            new Tweener(duration, relative => target.alpha = endValue);

        public static Tweener DOColor(this Graphic target, Color endValue, float duration) =>
            new Tweener(duration, relative => target.color = endValue);

        public static Tweener DOText(this Text target, string endValue, float duration) =>
            new Tweener(duration, relative => target.text = endValue);
    }
}
