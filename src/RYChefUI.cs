using System;
using Spine.Unity;
using UnityEngine;

/// <summary>
/// A chef's Spine skeleton on the UI, loaded by chef id, that plays the chef's animations.
/// </summary>
[RequireComponent(typeof(RYSpineAnimationUIModel))]
public class RYChefUI : MonoBehaviour
{
    int mChefId;

    /// <summary>
    /// The chef's booster, from the Chefs table.
    /// </summary>
    public BoosterItemTypes CHEF_BOOSTER
    {
        get { return (BoosterItemTypes)Convert.ToInt32(RYChefDetailManager.SharedInstance().GetChefDataFromParam(mChefId, ChefParam.eChefBooster)); }
    }

    /// <summary>
    /// The reach of the chef's booster, from 1: the player's upgrade level of the chef.
    /// </summary>
    public int BOOSTER_RANGE
    {
        get { return RYUserConfigManager.SharedInstance().GetChefUpgradeLevel((Remy.ChefType)mChefId); }
    }

    public void AssignChefProperties(int chefId)
    {
        GetComponent<RYSpineAnimationUIModel>().AnimationModel = Resources.Load<SkeletonDataAsset>("Chefs/" + chefId);
        mChefId = chefId;
    }

    /// <summary>
    /// Plays the animation; onComplete hears true when it first completes.
    /// </summary>
    public void PlayChefAnimation(ChefAnimationStatus animation, bool isLoop, float playSpeed = 1f, Action<bool> onComplete = null, bool isSetupPose = false)
    {
        GetComponent<RYSpineAnimationUIModel>().PlayAnimation(animation.ToString(), onComplete == null ? null : () => onComplete(true), isLoop, playSpeed, isSetupPose);
    }

    public void PlayIngredientAnimation(string animationName, bool isLoop, float playSpeed = 1f, Action onComplete = null, bool isRepeatEntry = false, bool isSetupPose = false)
    {
        GetComponent<RYSpineAnimationUIModel>().PlayAnimation(animationName, onComplete, isLoop, playSpeed, isSetupPose);
    }
}
