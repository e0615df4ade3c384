using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

/// <summary>
/// The chefs, from the Chefs table in Resources, keyed by chef id: the level that unlocks each and
/// the game levels from which each of its upgrades is available.
/// </summary>
public class RYChefDetailManager
{
    static RYChefDetailManager mGlobalRef;

    readonly Dictionary<string, object> mChefs = RYUtilities.LoadTable("Chefs");

    public static RYChefDetailManager SharedInstance()
    {
        if (mGlobalRef == null)
        {
            mGlobalRef = new RYChefDetailManager();
        }
        return mGlobalRef;
    }

    public List<int> GetAllChefIds()
    {
        return mChefs.Keys.Select(int.Parse).ToList();
    }

    /// <summary>
    /// A chef shows once the player has reached the level that unlocks it.
    /// </summary>
    public bool CanDisplayChef(int chefId)
    {
        return RYUserConfigManager.SharedInstance().LevelProgress.Count + 1 >= GetChefData(chefId, "UnlockLevel");
    }

    public bool IsCharacterUnlocked(int chefId)
    {
        return CanDisplayChef(chefId) || PlayerPrefs.GetInt("ChefUnlocked_" + chefId, 0) == 1;
    }

    /// <summary>
    /// The game level from which the chef's upgrade to nextLevel is available (past the last
    /// upgrade, int.MaxValue).
    /// </summary>
    public int GetChefUpgradeAvailableLevel(int chefId, int nextToFutureLevel, int nextLevel)
    {
        List<object> levels = (List<object>)Chef(chefId)["UpgradeAvailableLevels"];
        return nextLevel - 1 < levels.Count ? Convert.ToInt32(levels[nextLevel - 1]) : int.MaxValue;
    }

    public object GetChefDataFromParam(int chefId, ChefParam param)
    {
        switch (param)
        {
            case ChefParam.eIngredientType:
                return Chef(chefId)["IngredientType"];
            case ChefParam.eChefSpecialType:
                return Chef(chefId)["SpecialType"];
            case ChefParam.eChefUnlockLevel:
                return Chef(chefId)["UnlockLevel"];
            case ChefParam.eChefName:
                return Chef(chefId)["Name"];
            case ChefParam.eChefBooster:
                return Chef(chefId)["Booster"];
        }
        return null;
    }

    /// <summary>
    /// The stars that the chef's upgrade from upgradeLevel costs (or, for eChefHitPoint, its hit
    /// points at that upgrade), multiplied by its evolve level.
    /// </summary>
    public object GetChefUpgradeData(int chefId, ChefParam param, int upgradeLevel, int evolveLevel)
    {
        List<object> values = (List<object>)Chef(chefId)[param == ChefParam.eChefHitPoint ? "HitPoints" : "UpgradeCosts"];
        return Convert.ToInt32(values[Math.Min(Math.Max(upgradeLevel, 0), values.Count - 1)]) * Math.Max(evolveLevel, 1);
    }

    /// <summary>
    /// The booster's localised name, or its description at the range (from 0).
    /// </summary>
    public string GetBoosterDetails(BoosterItemTypes booster, BoosterParam param, int rangeIndex)
    {
        return string.Format(RYLocalizationManager.SharedInstance().getLocalizedString(booster + "_" + param), rangeIndex + 1);
    }

    int GetChefData(int chefId, string key)
    {
        return Convert.ToInt32(Chef(chefId)[key]);
    }

    Dictionary<string, object> Chef(int chefId)
    {
        return (Dictionary<string, object>)mChefs[chefId.ToString()];
    }
}
