/// <summary>
/// The once-only notices about the player's subscription: each is due while subscribed and not yet
/// shown.
/// </summary>
public class RYLocalSubscriptionFeatureManager
{
    static RYLocalSubscriptionFeatureManager mGlobalRef;

    public static RYLocalSubscriptionFeatureManager SharedInstance()
    {
        if (mGlobalRef == null)
        {
            mGlobalRef = new RYLocalSubscriptionFeatureManager();
        }
        return mGlobalRef;
    }

    /// <summary>
    /// True only when the stored value is exactly 1. A missing key reads as 0, so it gives false.
    /// </summary>
    public bool IS_FREETRIAL_COMPLETED
    {
        get { return UnityEngine.PlayerPrefs.GetInt("Subscription_FreeTrialCompleted", 0) == 1; }
    }

    /// <summary>
    /// Due while a subscription is available and the shown flag is still 0. Any nonzero stored
    /// value counts as shown.
    /// </summary>
    public bool IS_DWInfo_UNSHOWN()
    {
        return IsUnshown("DWInfo");
    }

    public void SET_DWInfo_SHOWN()
    {
        UnityEngine.PlayerPrefs.SetInt("Subscription_DWInfo_Shown", 1);
    }

    public bool IS_UNStoppedInfo_UNSHOWN()
    {
        return IsUnshown("UNStoppedInfo");
    }

    public void SET_UNStoppedInfo_SHOWN()
    {
        UnityEngine.PlayerPrefs.SetInt("Subscription_UNStoppedInfo_Shown", 1);
    }

    /// <summary>
    /// Unlike the other notices, this one ignores subscription availability and depends on a stored
    /// expired flag of exactly 1 instead.
    /// </summary>
    public bool IS_SUBEXPIRED_UNSHOWN()
    {
        return UnityEngine.PlayerPrefs.GetInt("Subscription_Expired", 0) == 1 && UnityEngine.PlayerPrefs.GetInt("Subscription_SubExpired_Shown", 0) == 0;
    }

    public void SET_SUBEXPIRED_SHOWN()
    {
        UnityEngine.PlayerPrefs.SetInt("Subscription_SubExpired_Shown", 1);
    }

    /// <summary>
    /// Builds the key as "Subscription_" + notice + "_Shown". IsUnshown("DWInfo") therefore reads
    /// the same key that SET_DWInfo_SHOWN writes.
    /// </summary>
    bool IsUnshown(string notice)
    {
        return RYSubscriptionManager.SharedInstance().IS_SUSBCRIPTION_AVAILABLE() && UnityEngine.PlayerPrefs.GetInt("Subscription_" + notice + "_Shown", 0) == 0;
    }
}
