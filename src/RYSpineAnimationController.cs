/*
 * Loads a chef's Spine skeleton data from Resources through a lazily created shared instance.
 */
using Spine.Unity;
using UnityEngine;

namespace Remy.SpineController
{
    /// <summary>
    /// The chefs' Spine assets, loaded from Resources (blank placeholders here).
    /// </summary>
    public class RYSpineAnimationController
    {
        static RYSpineAnimationController mGlobalRef;

        public static RYSpineAnimationController SharedInstance()
        {
            if (mGlobalRef == null)
            {
                mGlobalRef = new RYSpineAnimationController();
            }
            return mGlobalRef;
        }

        public SkeletonDataAsset GetChefSpineAnimationAsset(ChefType chef)
        {
            // The path uses the chef's enum number, so chef 3 loads Chefs/3, and Resources.Load
            // returns null when no such asset exists.
            return Resources.Load<SkeletonDataAsset>("Chefs/" + (int)chef);
        }
    }
}
