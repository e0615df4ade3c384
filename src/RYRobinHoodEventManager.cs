using UnityEngine;

/// <summary>
/// The player-behaviour profile ("RobinHood"): the totals of each currency and booster that flows
/// in and out, and the weight of each kind of activity, kept in PlayerPrefs.
/// </summary>
public class RYRobinHoodEventManager
{
    static RYRobinHoodEventManager mGlobalRef;

    public static RYRobinHoodEventManager SharedInstance()
    {
        if (mGlobalRef == null)
        {
            mGlobalRef = new RYRobinHoodEventManager();
        }
        return mGlobalRef;
    }

    public void SinksSorcesEvent(RobinhoodCurrencyType currencyType, RobinhoodSinksSorces flow, long amount)
    {
        string key = "RobinHood_" + currencyType + "_" + flow;
        PlayerPrefs.SetString(key, (long.Parse(PlayerPrefs.GetString(key, "0")) + amount).ToString());
    }

    public void GameLearningEvent(string activity, RobinHoodGameActivityType activityType, int weight)
    {
        string key = "RobinHood_Weight_" + activityType;
        PlayerPrefs.SetInt(key, PlayerPrefs.GetInt(key, 0) + weight);
    }

    /// <summary>
    /// After a purchase the player's next level is marked to be made easier.
    /// </summary>
    public void CheckForEasyLevelOnIAP()
    {
        PlayerPrefs.SetInt("RobinHood_EasyLevel", RYUserConfigManager.SharedInstance().LevelProgress.Count + 1);
    }

    public void SendInAppEvent(string analyticsName, string storeId, float price)
    {
        GameLearningEvent(analyticsName, RobinHoodGameActivityType.ePayer, 1);
    }

    public void OfferPurchased(int campaignId)
    {
        PlayerPrefs.SetInt("RobinHood_OffersPurchased", PlayerPrefs.GetInt("RobinHood_OffersPurchased", 0) + 1);
    }
}
