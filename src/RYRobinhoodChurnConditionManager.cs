using UnityEngine;

/// <summary>
/// Which prize the spin wheel forces when the churn model opens it for a player about to leave.
/// The churn model keeps its choice in PlayerPrefs; a player it has not picked gets none.
/// </summary>
public class RYRobinhoodChurnConditionManager
{
    public enum SpinnerAutoOpenType
    {
        eNone,
        eJackPot,
        eGiftBox,
        eGoldBar,
    }

    static RYRobinhoodChurnConditionManager mGlobalRef;

    public static RYRobinhoodChurnConditionManager SharedInstance()
    {
        if (mGlobalRef == null)
        {
            mGlobalRef = new RYRobinhoodChurnConditionManager();
        }
        return mGlobalRef;
    }

    public SpinnerAutoOpenType GetAutoOpenSpinnerType()
    {
        return (SpinnerAutoOpenType)PlayerPrefs.GetInt("SpinnerAutoOpenType", 0);
    }
}
