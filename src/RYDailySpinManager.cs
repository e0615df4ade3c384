using System;
using UnityEngine;

/// <summary>
/// The daily free spin of the spin wheel.
/// </summary>
public class RYDailySpinManager
{
    static RYDailySpinManager mGlobalRef;

    public static RYDailySpinManager SharedInstance()
    {
        if (mGlobalRef == null)
        {
            mGlobalRef = new RYDailySpinManager();
        }
        return mGlobalRef;
    }

    /// <summary>
    /// The free spin waits until it is used, which sets the target time (RYLevelMapScreen.SetTargetTime),
    /// and again once that time has passed. Then the wheel's new day starts: its setup runs again
    /// (timer_Completed) and the day's stop counts, which price the gold spins, start from 0.
    /// </summary>
    public bool IsSpinAvailableToday()
    {
        string targetTime = PlayerPrefs.GetString("SpinWheelTargetTime", "");
        if (targetTime == "")
        {
            return true;
        }
        if (DateTime.Now < DateTime.FromBinary(Convert.ToInt64(targetTime)))
        {
            return false;
        }
        PlayerPrefs.DeleteKey("SpinWheelTargetTime");
        PlayerPrefs.SetInt("timer_Completed", 0);
        RYUserConfigManager.SharedInstance().SetStopButtonCount(0);
        RYUserConfigManager.SharedInstance().SetFreeSpinCount(0);
        RYUserConfigManager.SharedInstance().SetGoldStopButtonCount(0);
        return true;
    }
}
