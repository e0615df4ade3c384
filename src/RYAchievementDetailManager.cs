using System;
using System.Collections.Generic;
using System.Linq;

/// <summary>
/// The achievements and their stages, from the Achievements table in Resources, keyed by the
/// achievement's int id.
/// </summary>
public class RYAchievementDetailManager
{
    static RYAchievementDetailManager mGlobalRef;

    readonly Dictionary<string, object> mAchievements;

    RYAchievementDetailManager()
    {
        mAchievements = RYUtilities.LoadTable("Achievements");
    }

    public static RYAchievementDetailManager SharedInstance()
    {
        if (mGlobalRef == null)
        {
            mGlobalRef = new RYAchievementDetailManager();
        }
        return mGlobalRef;
    }

    /// <summary>
    /// The achievements of the table, in its order.
    /// </summary>
    public List<AchievementId> GetAchievementIds()
    {
        return mAchievements.Keys.Select(id => (AchievementId)Convert.ToInt32(id)).ToList();
    }

    public int GetTotalStageCount(int achievementId)
    {
        return ((List<object>)GetServerData(achievementId, AchivementParam.eAchivementTotalStages)).Count;
    }

    /// <summary>
    /// For eAchivementTotalStages, the list of stage dictionaries; for the others, their value.
    /// </summary>
    public object GetServerData(int achievementId, AchivementParam param)
    {
        return ((Dictionary<string, object>)mAchievements[achievementId.ToString()])[param.ToString()];
    }

    public object GetServerStageData(Dictionary<string, object> stage, AchivementStageParam param)
    {
        return stage[param.ToString()];
    }
}
