// Stand-in for DOTween (DG.Tweening): a tween moves its value from start to end over its duration
// on the simulated clock (every ease linear), after its delay, honouring From, relative ends and
// loops (an infinite loop never completes), and calls OnStart and OnComplete; a tween whose
// target is destroyed is dropped.
using System;
using System.Collections.Generic;
using System.Linq;
using TMPro;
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

    public enum Ease { Linear, OutElastic, OutBack, OutExpo, InExpo, InSine, InOutSine, InFlash }

    public enum LoopType { Restart, Yoyo }

    public enum RotateMode { Fast, FastBeyond360, LocalAxisAdd }

    public enum PathType { Linear, CatmullRom }

    public enum PathMode { Full3D }

    public class Tween
    {
        internal object mTarget;
        internal float mDuration;
        internal float mDelay;
        internal float mElapsed;
        internal int mLoops = 1;
        internal int mLoopsDone;
        internal LoopType mLoopType;
        internal bool mFrom;
        internal bool mRelative;
        internal bool mStarted;
        internal Func<Tween, Action<float>> mSetup;
        internal Action<float> mApply;
        internal Action mOnStart;
        internal TweenCallback mOnComplete;
        internal object mId;
        internal float mDistance;
        internal bool mSpeedBased;

        internal void Update(float deltaTime)
        {
            mElapsed += deltaTime;
            if (!mStarted)
            {
                if (mElapsed < mDelay) return;
                mApply = mSetup(this);
                mStarted = true;
                mElapsed -= mDelay;
                mOnStart?.Invoke();
                // Only the Vector3 To sets mDistance, so any other speed-based tween gets a zero
                // duration and ends at once, unlike DOTween, which divides that tween's own change
                // by the speed.
                if (mSpeedBased) mDuration = mDistance / Math.Max(mDuration, 0.0001f);
            }
            float t = mDuration <= 0f ? 1f : mElapsed / mDuration + 0.0001f;
            while (t >= 1f && mDuration > 0f && (mLoops < 0 || mLoopsDone + 1 < mLoops))
            {
                mLoopsDone++;
                mElapsed -= mDuration;
                t -= 1f;
            }
            float p = Math.Min(t, 1f);
            mApply(mLoopType == LoopType.Yoyo && mLoopsDone % 2 == 1 ? 1f - p : p);
            if (t < 1f) return;
            DOTween.sTweens.Remove(this);
            mOnComplete?.Invoke();
        }

        internal void Finish()
        {
            if (mApply == null) mApply = mSetup(this);
            mApply(1f);
            mOnComplete?.Invoke();
        }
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
                    if (t.mTarget is UnityEngine.Object o && o == null) sTweens.Remove(t);
                    else if (sTweens.Contains(t)) t.Update(Time.deltaTime);
                }
            };
            Runtime.Resetting += () => sTweens.Clear();
        }

        public static Tweener To(Core.DOSetter<float> setter, float startValue, float endValue, float duration)
        {
            // Ignores From and SetRelative, as do Punch, DOPath and DOColor below; DOTween honours
            // both on these tweens.
            return Add(setter.Target, duration, tween => t => setter(startValue + (endValue - startValue) * t));
        }

        internal static Tweener To(object target, Func<Vector3> getter, Action<Vector3> setter, Vector3 endValue, float duration)
        {
            return Add(target, duration, tween =>
            {
                Vector3 start = getter(), end = tween.mRelative ? start + endValue : endValue;
                if (tween.mFrom) { Vector3 swap = start; start = end; end = swap; }
                tween.mDistance = (float)Math.Sqrt((end.x - start.x) * (end.x - start.x) + (end.y - start.y) * (end.y - start.y) + (end.z - start.z) * (end.z - start.z));
                return t => setter(Vector3.LerpUnclamped(start, end, t));
            });
        }

        internal static Tweener To(object target, Func<float> getter, Action<float> setter, float endValue, float duration)
        {
            return Add(target, duration, tween =>
            {
                float start = getter(), end = endValue;
                if (tween.mFrom) { float swap = start; start = end; end = swap; }
                // Ignores SetRelative, unlike DOTween, where the end becomes the start plus
                // endValue.
                return t => setter(start + (end - start) * t);
            });
        }

        /// <summary>Kills the tweens with this id or target; with complete, they jump to their end first.</summary>
        public static int Kill(object targetOrId, bool complete = false)
        {
            return KillWhere(t => Equals(t.mId, targetOrId) || t.mTarget == targetOrId, complete);
        }

        internal static int KillWhere(Func<Tween, bool> match, bool complete)
        {
            List<Tween> tweens = sTweens.Where(match).ToList();
            foreach (Tween t in tweens)
            {
                sTweens.Remove(t);
                if (complete) t.Finish();
            }
            return tweens.Count;
        }

        internal static Tweener Add(object target, float duration, Func<Tween, Action<float>> setup)
        {
            Tweener tween = new Tweener { mTarget = target, mDuration = duration, mSetup = setup };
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

        public static Tweener DOLocalMoveZ(this Transform target, float endValue, float duration)
        {
            return DOTween.To(target, () => target.localPosition, v => target.localPosition = v,
                new Vector3(target.localPosition.x, target.localPosition.y, endValue), duration);
        }

        public static Tweener DOLocalMoveY(this Transform target, float endValue, float duration)
        {
            return DOTween.To(target, () => target.localPosition, v => target.localPosition = v,
                new Vector3(target.localPosition.x, endValue, target.localPosition.z), duration);
        }

        public static Tweener DORotate(this Transform target, Vector3 endValue, float duration, RotateMode mode)
        {
            // Sets localEulerAngles, ignores mode and lerps each angle straight, so 350 to 10
            // sweeps back through 180, unlike DOTween, whose DORotate turns the world rotation the
            // short way in Fast mode.
            return DOTween.To(target, () => target.localEulerAngles, v => target.localEulerAngles = v, endValue, duration);
        }

        public static Tweener DOLocalRotate(this Transform target, Vector3 endValue, float duration, RotateMode mode)
        {
            return DOTween.To(target, () => target.localEulerAngles, v => target.localEulerAngles = v, endValue, duration);
        }

        /// <summary>The scale swings out by punch and back to where it was.</summary>
        public static Tweener DOPunchScale(this Transform target, Vector3 punch, float duration, int vibrato, float elasticity = 1f)
        {
            return Punch(target, () => target.localScale, v => target.localScale = v, punch, duration);
        }

        public static Tweener DOPunchRotation(this Transform target, Vector3 punch, float duration, int vibrato, float elasticity = 1f)
        {
            return Punch(target, () => target.localEulerAngles, v => target.localEulerAngles = v, punch, duration);
        }

        static Tweener Punch(Transform target, Func<Vector3> getter, Action<Vector3> setter, Vector3 punch, float duration)
        {
            return DOTween.Add(target, duration, tween =>
            {
                Vector3 start = getter();
                // One sine swing: start + punch at t = 0.5, back to start at t = 1. Vibrato and
                // elasticity are ignored, unlike DOTween, which vibrates back and forth as they
                // set.
                return t => setter(start + punch * (float)Math.Sin(Math.PI * t));
            });
        }

        /// <summary>Moves through the waypoints in straight segments, in equal time each.</summary>
        public static Tweener DOPath(this Transform target, Vector3[] path, float duration, PathType pathType, PathMode pathMode, int resolution)
        {
            // pathType, pathMode and resolution are ignored, so a CatmullRom path stays straight;
            // DOTween curves it and moves at an even speed rather than equal time per segment.
            return DOTween.Add(target, duration, tween =>
            {
                Vector3 start = target.position;
                return t =>
                {
                    float along = t * path.Length;
                    int segment = Math.Min((int)along, path.Length - 1);
                    Vector3 from = segment == 0 ? start : path[segment - 1];
                    target.position = Vector3.LerpUnclamped(from, path[segment], Math.Min(along - segment, 1f));
                };
            });
        }

        public static Tweener DOColor(this UnityEngine.UI.Graphic target, Color endValue, float duration)
        {
            return DOTween.Add(target, duration, tween =>
            {
                Color start = target.color;
                return t => target.color = new Color(start.r + (endValue.r - start.r) * t, start.g + (endValue.g - start.g) * t, start.b + (endValue.b - start.b) * t, start.a + (endValue.a - start.a) * t);
            });
        }

        public static Tweener DOFillAmount(this UnityEngine.UI.Image target, float endValue, float duration)
        {
            return DOTween.To(target, () => target.fillAmount, v => target.fillAmount = v, endValue, duration);
        }

        public static Tweener DOFade(this CanvasGroup target, float endValue, float duration)
        {
            return DOTween.To(target, () => target.alpha, v => target.alpha = v, endValue, duration);
        }

        public static Tweener DOFade(this TextMeshProUGUI target, float endValue, float duration)
        {
            return DOTween.To(target, () => target.alpha, v => target.alpha = v, endValue, duration);
        }

        /// <summary>Kills the tweens of this target; with complete, they jump to their end first.</summary>
        public static int DOKill(this Component target, bool complete = false)
        {
            return DOTween.KillWhere(t => t.mTarget == (object)target, complete);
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
            tween.mOnStart = () => action();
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

        public static T SetEase<T>(this T tween, Ease ease, float amplitude, float period) where T : Tween
        {
            return tween;
        }

        public static T SetId<T>(this T tween, object id) where T : Tween
        {
            tween.mId = id;
            return tween;
        }

        /// <summary>The duration given is a speed, in units a second.</summary>
        public static T SetSpeedBased<T>(this T tween) where T : Tween
        {
            tween.mSpeedBased = true;
            return tween;
        }

        public static T OnPlay<T>(this T tween, TweenCallback action) where T : Tween
        {
            // Shares the OnStart slot, so each replaces the other, unlike DOTween, which keeps
            // separate OnPlay and OnStart callbacks.
            return tween.OnStart(action);
        }

        public static T SetLoops<T>(this T tween, int loops, LoopType loopType = LoopType.Restart) where T : Tween
        {
            tween.mLoops = loops;
            tween.mLoopType = loopType;
            return tween;
        }

        public static T SetRelative<T>(this T tween) where T : Tween
        {
            tween.mRelative = true;
            return tween;
        }

        /// <summary>The tween runs from the given end value back to the current one.</summary>
        public static T From<T>(this T tween) where T : Tween
        {
            tween.mFrom = true;
            return tween;
        }
    }
}
