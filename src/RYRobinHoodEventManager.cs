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
}
