using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// What the wheel's prefab holds and the blank prefab cannot: the angle at which each slot stops
/// under the pointer (one slot every 360 / slots degrees), the finish effect's fade and the prize
/// image.
/// </summary>
public partial class RYUISpinWheel
{
    void Awake()
    {
        mFinishEffect.AddComponent<CanvasGroup>();
        mEmptyGameObject.AddComponent<Image>();
        if (mSpinRotaionAngles == null)
        {
            mSpinRotaionAngles = new List<float>();
            for (int i = 0; i < mSpinRewardItems.Count; i++)
            {
                mSpinRotaionAngles.Add(-360f * i / mSpinRewardItems.Count);
            }
        }
    }
}
