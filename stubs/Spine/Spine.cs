// Stand-in for the Spine runtime (Spine, Spine.Unity): nothing is drawn. A skeleton's
// AnimationState plays entries that each last one blank duration on the simulated clock and
// raises Start, Complete and End; a looping entry raises Complete each cycle and never ends.
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.StandIn;

namespace Spine
{
    public class TrackEntry
    {
        internal float mElapsed;

        public string AnimationName { get; internal set; }

        public bool Loop { get; internal set; }

        public float TimeScale { get; set; } = 1f;

        public event Action<TrackEntry> Start;
        public event Action<TrackEntry> Complete;
        public event Action<TrackEntry> End;

        internal void RaiseStart() { Start?.Invoke(this); }
        internal void RaiseComplete() { Complete?.Invoke(this); }
        internal void RaiseEnd() { End?.Invoke(this); }
    }

    public class AnimationState
    {
        /// <summary>How long every animation lasts, in seconds at time scale 1.</summary>
        public const float BlankDuration = 1f;

        readonly Queue<TrackEntry> mQueue = new Queue<TrackEntry>();
        TrackEntry mCurrent;

        public TrackEntry SetAnimation(int trackIndex, string animationName, bool loop)
        {
            mQueue.Clear();
            if (mCurrent != null) mCurrent.RaiseEnd();
            mCurrent = null;
            return AddAnimation(trackIndex, animationName, loop, 0f);
        }

        /// <summary>
        /// This stub ignores trackIndex and delay, unlike Spine, where AddAnimation queues the
        /// entry on the given track and starts it after the delay. Here every entry waits in one
        /// queue, each playing after the one before it ends.
        /// </summary>
        public TrackEntry AddAnimation(int trackIndex, string animationName, bool loop, float delay)
        {
            TrackEntry entry = new TrackEntry { AnimationName = animationName, Loop = loop };
            mQueue.Enqueue(entry);
            return entry;
        }

        internal void Update(float deltaTime)
        {
            if (mCurrent == null)
            {
                if (mQueue.Count == 0) return;
                mCurrent = mQueue.Dequeue();
                mCurrent.RaiseStart();
            }
            mCurrent.mElapsed += deltaTime * mCurrent.TimeScale;
            if (mCurrent.mElapsed < BlankDuration) return;
            mCurrent.mElapsed -= BlankDuration;
            TrackEntry done = mCurrent;
            done.RaiseComplete();
            if (done.Loop && mQueue.Count == 0) return;
            if (mCurrent == done) { mCurrent = null; done.RaiseEnd(); }
        }
    }
}

namespace Spine.Unity
{
    public class SkeletonData { }

    public class SkeletonDataAsset : UnityEngine.Object
    {
        public SkeletonData GetSkeletonData(bool quiet) { return new SkeletonData(); }
    }

    public class SkeletonGraphic : MonoBehaviour
    {
        public SkeletonDataAsset SkeletonDataAsset { get; set; }

        public string initialSkinName;

        public AnimationState AnimationState { get; } = new AnimationState();

        void Update() { AnimationState.Update(Time.deltaTime); }
    }
}
