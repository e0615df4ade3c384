using System;
using Spine.Unity;
using UnityEngine;

/// <summary>
/// A Spine skeleton on the UI whose skin is chosen when it is set up (a shop cell's gold or star
/// pile), and that plays named animations.
/// </summary>
[RequireComponent(typeof(RYSpineAnimationUIModel))]
public class RYGenericUISpineAnimation : MonoBehaviour
{
    public void AssignUISpineProperties(SkeletonDataAsset skeletonData, string skinName)
    {
        GetComponent<RYSpineAnimationUIModel>().AnimationModel = skeletonData;
        GetComponent<SkeletonGraphic>().initialSkinName = skinName;
    }

    public void PlayAnimation(string animationName, Action onComplete = null)
    {
        GetComponent<RYSpineAnimationUIModel>().PlayAnimation(animationName, onComplete, false, 1f);
    }
}
