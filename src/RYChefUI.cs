using System;
using Spine.Unity;
using UnityEngine;

/// <summary>
/// A chef's Spine skeleton on the UI, loaded by chef id, that plays the chef's animations.
/// </summary>
[RequireComponent(typeof(RYSpineAnimationUIModel))]
public class RYChefUI : MonoBehaviour
{
    public void AssignChefProperties(int chefId)
    {
        GetComponent<RYSpineAnimationUIModel>().AnimationModel = Resources.Load<SkeletonDataAsset>("Chefs/" + chefId);
    }

    public void PlayChefAnimation(ChefAnimationStatus animation, bool isLoop, float playSpeed = 1f, Action onComplete = null, bool isSetupPose = false)
    {
        GetComponent<RYSpineAnimationUIModel>().PlayAnimation(animation.ToString(), onComplete, isLoop, playSpeed, isSetupPose);
    }

    public void PlayIngredientAnimation(string animationName, bool isLoop, float playSpeed = 1f, Action onComplete = null, bool isRepeatEntry = false, bool isSetupPose = false)
    {
        GetComponent<RYSpineAnimationUIModel>().PlayAnimation(animationName, onComplete, isLoop, playSpeed, isSetupPose);
    }
}
