/*
 * Serves the daily login cycle from the "Days" list of the DailyLoginConfig table, which is loaded
 * once when the shared instance is first built; each getter reads one key of a day's entry through
 * Day.
 */
using System;
using System.Collections.Generic;

/// <summary>
/// The daily login's cycle of days, from the DailyLoginConfig table in Resources: each day's box,
/// rewards and the way a missed streak is regained on it.
/// </summary>
public class RYDailyLoginConfig
{
    static RYDailyLoginConfig mGlobalRef;

    readonly List<object> mDays = (List<object>)RYUtilities.LoadTable("DailyLoginConfig")["Days"];

    public static RYDailyLoginConfig SharedInstance()
    {
        if (mGlobalRef == null)
        {
            mGlobalRef = new RYDailyLoginConfig();
        }
        return mGlobalRef;
    }

    public int GetMaxNumberOfDays()
    {
        return mDays.Count;
    }

    public DailyLoginRewardCategory GetRewardBoxTypeForDay(int day)
    {
        return (DailyLoginRewardCategory)Enum.Parse(typeof(DailyLoginRewardCategory), (string)Day(day)["BoxType"]);
    }

    public int GetBonusRewardCountForDay(int day, DailyLoginRewardType rewardType)
    {
        object count;
        // A reward type missing from the day's Rewards map counts as 0, so a day lists only the
        // rewards it gives.
        return ((Dictionary<string, object>)Day(day)["Rewards"]).TryGetValue(rewardType.ToString(), out count) ? Convert.ToInt32(count) : 0;
    }

    public DailyLoginStreakRegainType GetStreakRegainTypeForDay(int day)
    {
        return (DailyLoginStreakRegainType)Enum.Parse(typeof(DailyLoginStreakRegainType), (string)Day(day)["RegainType"]);
    }

    public string GetStreakRegainIapIdForDay(int day)
    {
        return (string)Day(day)["RegainIapId"];
    }

    public float GetStreakRegainIapLocalPriceForDay(int day)
    {
        // Convert.ToSingle reads the price whether the table holds it as a whole or a fractional
        // number.
        return Convert.ToSingle(Day(day)["RegainPrice"]);
    }

    /// <summary>
    /// day is a zero-based index into the Days list, so the valid days run from 0 to
    /// GetMaxNumberOfDays() - 1.
    /// </summary>
    Dictionary<string, object> Day(int day)
    {
        return (Dictionary<string, object>)mDays[day];
    }
}
