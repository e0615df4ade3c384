using System;
using Spine.Unity;
using UnityEngine;

/// <summary>
/// A Spine skeleton on the UI (the cat, the cauldron) that plays named animations.
/// </summary>
[RequireComponent(typeof(SkeletonGraphic))]
public class RYSpineAnimationUIModel : MonoBehaviour
{
    public SkeletonDataAsset AnimationModel
    {
        get { return GetComponent<SkeletonGraphic>().SkeletonDataAsset; }
        set { GetComponent<SkeletonGraphic>().SkeletonDataAsset = value; }
    }

    /// <summary>
    /// Plays the animation; onComplete runs once, when it first completes.
    /// </summary>
    public void PlayAnimation(string animationName, Action onComplete, bool inIsLoop, float timeScale, bool isSetupPose = true)
    {
        Spine.TrackEntry entry = GetComponent<SkeletonGraphic>().AnimationState.SetAnimation(0, animationName, inIsLoop);
        entry.TimeScale = timeScale;
        if (onComplete != null)
        {
            Action<Spine.TrackEntry> once = null;
            once = delegate
            {
                entry.Complete -= once;
                onComplete();
            };
            entry.Complete += once;
        }
    }
}
