// Stand-in for DOTween (DG.Tweening): a tween moves its value from start to end over its duration
// on the simulated clock (every ease linear), after its delay, and then calls OnComplete; a tween whose target is destroyed
// is dropped.
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.StandIn;

namespace DG.Tweening.Core
{
    public delegate void DOSetter<in T>(T pNewValue);
}

namespace DG.Tweening
{
    public delegate void TweenCallback();

    public delegate void TweenCallback<in T>(T value);

    public enum Ease { Linear, OutElastic }

    public class Tween
    {
        internal object mTarget;
        internal float mDuration;
        internal float mDelay;
        internal float mElapsed;
        internal System.Action<float> mApply;
        internal TweenCallback mOnComplete;
        internal bool mStarted;
        internal System.Action mOnStart;

        internal void Update(float deltaTime)
        {
            mElapsed += deltaTime;
            if (!mStarted)
            {
                if (mElapsed < mDelay) return;
                mStarted = true;
                mElapsed -= mDelay;
                mOnStart?.Invoke();
            }
            float t = mDuration <= 0f ? 1f : Mathf01(mElapsed / mDuration);
            mApply(t);
            if (t < 1f) return;
            DOTween.sTweens.Remove(this);
            mOnComplete?.Invoke();
        }

        static float Mathf01(float t) { return t < 0f ? 0f : t > 1f ? 1f : t; }
    }

    public class Tweener : Tween { }

    public static class DOTween
    {
        internal static readonly List<Tween> sTweens = new List<Tween>();

        static DOTween()
        {
            Runtime.FrameUpdate += () =>
            {
                foreach (Tween t in sTweens.ToList())
                {
                    if (t.mTarget is Object o && o == null) sTweens.Remove(t);
                    else if (sTweens.Contains(t)) t.Update(Time.deltaTime);
                }
            };
            Runtime.Resetting += () => sTweens.Clear();
        }

        public static Tweener To(Core.DOSetter<float> setter, float startValue, float endValue, float duration)
        {
            return Add(setter.Target, () => { }, t => setter(startValue + (endValue - startValue) * t), duration);
        }

        internal static Tweener To(object target, System.Func<Vector3> getter, System.Action<Vector3> setter, Vector3 endValue, float duration)
        {
            Vector3 start = default(Vector3);
            return Add(target, () => start = getter(), t => setter(Vector3.LerpUnclamped(start, endValue, t)), duration);
        }

        static Tweener Add(object target, System.Action onStart, System.Action<float> apply, float duration)
        {
            Tweener tween = new Tweener { mTarget = target, mDuration = duration, mOnStart = onStart, mApply = apply };
            sTweens.Add(tween);
            return tween;
        }
    }

    public static class DOVirtual
    {
        public static Tweener Float(float from, float to, float duration, TweenCallback<float> onVirtualUpdate)
        {
            return DOTween.To(v => onVirtualUpdate(v), from, to, duration);
        }
    }

    public static class ShortcutExtensions
    {
        public static Tweener DOScale(this Transform target, Vector3 endValue, float duration)
        {
            return DOTween.To(target, () => target.localScale, v => target.localScale = v, endValue, duration);
        }

        public static Tweener DOMove(this Transform target, Vector3 endValue, float duration)
        {
            return DOTween.To(target, () => target.position, v => target.position = v, endValue, duration);
        }

        /// <summary>Kills the tweens of this target; with complete, they jump to their end first.</summary>
        public static int DOKill(this Component target, bool complete = false)
        {
            List<Tween> tweens = DOTween.sTweens.Where(t => t.mTarget == (object)target).ToList();
            foreach (Tween t in tweens)
            {
                DOTween.sTweens.Remove(t);
                if (complete) { t.mApply(1f); t.mOnComplete?.Invoke(); }
            }
            return tweens.Count;
        }

        public static Tweener DOLocalMoveY(this Transform target, float endValue, float duration)
        {
            return DOTween.To(target, () => target.localPosition, v => target.localPosition = v,
                new Vector3(target.localPosition.x, endValue, target.localPosition.z), duration);
        }
    }

    public static class TweenSettingsExtensions
    {
        public static T OnComplete<T>(this T tween, TweenCallback action) where T : Tween
        {
            tween.mOnComplete = action;
            return tween;
        }

        public static T OnStart<T>(this T tween, TweenCallback action) where T : Tween
        {
            System.Action capture = tween.mOnStart;
            tween.mOnStart = () => { capture?.Invoke(); action(); };
            return tween;
        }

        public static T SetDelay<T>(this T tween, float delay) where T : Tween
        {
            tween.mDelay = delay;
            return tween;
        }

        /// <summary>Every ease runs linearly in the stand-in.</summary>
        public static T SetEase<T>(this T tween, Ease ease) where T : Tween
        {
            return tween;
        }
    }
}
