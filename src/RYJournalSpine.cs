using System;
using Spine.Unity;
using UnityEngine;

/// <summary>
/// The journal's Spine animations: the book cover and the reward star.
/// </summary>
[RequireComponent(typeof(SkeletonGraphic))]
public class RYJournalSpine : MonoBehaviour
{
    public void AssignJournalSpineProperties()
    {
        GetComponent<SkeletonGraphic>().SkeletonDataAsset = Resources.Load<SkeletonDataAsset>(RYAssetBundleManager.SharedInstance().GetPathForAssetBundle(RemyAssetBundleType.eJournalAssetBundle) + "/journal");
    }

    /// <summary>
    /// Plays the animation; onComplete hears true when it first completes.
    /// </summary>
    public void PlaySpineAnimation(string animationName, bool isLoop, Action<bool> onComplete)
    {
        Spine.TrackEntry entry = GetComponent<SkeletonGraphic>().AnimationState.SetAnimation(0, animationName, isLoop);
        if (onComplete != null)
        {
            Action<Spine.TrackEntry> once = null;
            once = delegate
            {
                entry.Complete -= once;
                onComplete(true);
            };
            entry.Complete += once;
        }
    }
}
