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

    int GetChefData(int chefId, string key)
    {
        return Convert.ToInt32(Chef(chefId)[key]);
    }

    Dictionary<string, object> Chef(int chefId)
    {
        return (Dictionary<string, object>)mChefs[chefId.ToString()];
    }
}
