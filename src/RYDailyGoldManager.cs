/// <summary>
/// The subscribers' daily gold gift.
/// </summary>
public class RYDailyGoldManager
{
    static RYDailyGoldManager mGlobalRef;

    public static RYDailyGoldManager SharedInstance()
    {
        if (mGlobalRef == null)
        {
            mGlobalRef = new RYDailyGoldManager();
        }
        return mGlobalRef;
    }

    public bool IsHavingGiftItem()
    {
        // True only while a subscription is available and the date stored under
        // DailyGoldClaimedDate is not today's date as DateTime.Date.ToBinary text. A missing entry
        // counts as unclaimed.
        return RYSubscriptionManager.SharedInstance().IS_SUSBCRIPTION_AVAILABLE() && UnityEngine.PlayerPrefs.GetString("DailyGoldClaimedDate", "") != System.DateTime.Now.Date.ToBinary().ToString();
    }
}
