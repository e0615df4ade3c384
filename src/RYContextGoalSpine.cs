using Spine.Unity;
using UnityEngine;

/// <summary>
/// The Spine skeleton that shows a level's themed goal.
/// </summary>
[RequireComponent(typeof(SkeletonGraphic))]
public class RYContextGoalSpine : MonoBehaviour
{
    /// <summary>
    /// Loads the named skeleton; false when there is none.
    /// </summary>
    public bool AssignContextGoalUIProperties(string skeletonName)
    {
        SkeletonDataAsset skeleton = Resources.Load<SkeletonDataAsset>("ContextGoals/" + skeletonName);
        GetComponent<SkeletonGraphic>().SkeletonDataAsset = skeleton;
        return skeleton != null;
    }

    public void PlayAnimation(string animationName)
    {
        GetComponent<SkeletonGraphic>().AnimationState.SetAnimation(0, animationName, true);
    }
}
