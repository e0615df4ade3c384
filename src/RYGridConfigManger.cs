using System;
using System.Collections.Generic;

/// <summary>
/// The grid configuration of the level in play: its themed goal and its ingredient set, from the
/// LevelGrids section of the Config table (a level without an entry has the default's).
/// </summary>
public class RYGridConfigManger
{
    static RYGridConfigManger mGlobalRef;

    public static RYGridConfigManger Instance()
    {
        if (mGlobalRef == null)
        {
            mGlobalRef = new RYGridConfigManger();
        }
        return mGlobalRef;
    }

    public ContextGoalType GetContextGoalType()
    {
        return (ContextGoalType)Enum.Parse(typeof(ContextGoalType), (string)CurrentLevel()["ContextGoal"]);
    }

    public int getCurrentLevelIngredientSet()
    {
        return Convert.ToInt32(CurrentLevel()["IngredientSet"]);
    }

    Dictionary<string, object> CurrentLevel()
    {
        return (Dictionary<string, object>)(RYConfigManager.SharedInstance().GetEntry("LevelGrids", RYGamePlayer.SharedInstance().CURRENT_LEVEL.ToString())
            ?? RYConfigManager.SharedInstance().GetEntry("LevelGrids", "Default"));
    }
}
