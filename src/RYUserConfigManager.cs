using System.Collections.Generic;
using System.Linq;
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
}
