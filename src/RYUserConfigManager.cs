using System;
using System.Collections.Generic;
using System.Linq;
using Remy;
using UnityEngine;

/// <summary>
/// The player's saved data, kept in PlayerPrefs.
/// </summary>
public class RYUserConfigManager
{
    static RYUserConfigManager mGlobalRef;

    public static RYUserConfigManager SharedInstance()
    {
        if (mGlobalRef == null)
        {
            mGlobalRef = new RYUserConfigManager();
        }
        return mGlobalRef;
    }

    /// <summary>
    /// One entry a completed level, its stars, kept as "3,2,3"; the current level is Count + 1.
    /// </summary>
    public List<int> LevelProgress
    {
        get
        {
            string progress = PlayerPrefs.GetString("LevelProgress", "");
            return progress.Length == 0 ? new List<int>() : progress.Split(',').Select(int.Parse).ToList();
        }
    }

    public long GetUserBalance(CurrencyType currencyType)
    {
        return long.Parse(PlayerPrefs.GetString("UserBalance_" + currencyType, "0"));
    }

    public void SetUserBalance(CurrencyType currencyType, long balance, bool isUpdateUI)
    {
        PlayerPrefs.SetString("UserBalance_" + currencyType, balance.ToString());
    }

    public float GetIAPCostStatus()
    {
        return PlayerPrefs.GetFloat("IAPCostStatus", 0f);
    }

    public void SetIAPCostStatus(float totalCost)
    {
        PlayerPrefs.SetFloat("IAPCostStatus", totalCost);
    }

    public int GetIAPCount()
    {
        return PlayerPrefs.GetInt("IAPCount", 0);
    }

    public void SetIAPCount(int count)
    {
        PlayerPrefs.SetInt("IAPCount", count);
    }

    public void SetPayerStatus(string payerStatus)
    {
        PlayerPrefs.SetString("PayerStatus", payerStatus);
    }

    public int getFailedAttemptCountForLevel(int level)
    {
        return PlayerPrefs.GetInt("FailedAttempts_" + level, 0);
    }

    public int getReplayCount(int level)
    {
        return PlayerPrefs.GetInt("ReplayCount_" + level, 0);
    }

    public float DuckYouFactorForLevel(int level)
    {
        return PlayerPrefs.GetFloat("DuckYouFactor_" + level, 0f);
    }

    public float DuckYouPercentage(int level)
    {
        return PlayerPrefs.GetFloat("DuckYouPercentage_" + level, 0f);
    }

    /// <summary>
    /// The A/B test group the player is in, or -1 for none.
    /// </summary>
    public int GetABTestingConfig()
    {
        return PlayerPrefs.GetInt("ABTestingConfig", -1);
    }

    public int GetChefUpgradeLevel(ChefType chef)
    {
        return PlayerPrefs.GetInt("ChefUpgradeLevel_" + chef, 1);
    }
}
