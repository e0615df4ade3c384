using System;
using System.Collections.Generic;
using System.Linq;
using Remy;
using UnityEngine;

/// <summary>
/// Each achievement's progress and how many of its stages are achieved and claimed, kept in
/// PlayerPrefs. Reaching a stage announces it with the achievement banner.
/// </summary>
public class RYAchievementManager
{
    static RYAchievementManager mGlobalRef;

    public static RYAchievementManager SharedInstance()
    {
        if (mGlobalRef == null)
        {
            mGlobalRef = new RYAchievementManager();
        }
        return mGlobalRef;
    }

    public Sprite GetAchievementGoalSprite(AchievementId achievementId)
    {
        return Resources.Load<Sprite>("Achievements/" + achievementId);
    }

    public AchievedAndClaimedStruct GetAchievedAndClaimedCount(AchievementId achievementId)
    {
        return new AchievedAndClaimedStruct
        {
            AchievedCountPerAchievement = PlayerPrefs.GetInt("AchievementAchieved_" + (int)achievementId, 0),
            ClaimedCountPerAchievement = PlayerPrefs.GetInt("AchievementClaimed_" + (int)achievementId, 0),
        };
    }

    public int GetAchievementCurrentProgress(AchievementId achievementId)
    {
        return PlayerPrefs.GetInt("AchievementProgress_" + (int)achievementId, 0);
    }

    /// <summary>
    /// How many chefs are upgraded to chefLevel or above.
    /// </summary>
    public int getChefUpgradeCurrentProgress(int targetCount, int chefLevel)
    {
        return Enum.GetValues(typeof(ChefType)).Cast<ChefType>().Count(chef => RYUserConfigManager.SharedInstance().GetChefUpgradeLevel(chef) >= chefLevel);
    }

    /// <summary>
    /// Marks the stage at stageIndex claimed (or not): the claimed count becomes the stages up to it.
    /// </summary>
    public void SetClaimStatus(AchievementId achievementId, int stageIndex, bool isClaimed)
    {
        PlayerPrefs.SetInt("AchievementClaimed_" + (int)achievementId, isClaimed ? stageIndex + 1 : stageIndex);
    }

    public void AchievementCheckForSpinnerSpinCount(int spinCount)
    {
        CheckStages(AchievementId.eSpinWheelSpinCount, (target, otherTarget) => spinCount);
    }

    public void AchievementCheckAfterChefUpgrade()
    {
        CheckStages(AchievementId.eUpgrade_x_chefsTo_lvl_y, getChefUpgradeCurrentProgress);
    }

    /// <summary>
    /// Stores the progress towards the next stage to achieve and achieves each stage it reaches.
    /// progressFor gives the progress for a stage's target and other target.
    /// </summary>
    void CheckStages(AchievementId achievementId, Func<int, int, int> progressFor)
    {
        RYAchievementDetailManager details = RYAchievementDetailManager.SharedInstance();
        List<object> stages = (List<object>)details.GetServerData((int)achievementId, AchivementParam.eAchivementTotalStages);
        int achieved = GetAchievedAndClaimedCount(achievementId).AchievedCountPerAchievement;
        while (achieved < stages.Count)
        {
            Dictionary<string, object> stage = (Dictionary<string, object>)stages[achieved];
            int target = Convert.ToInt32(details.GetServerStageData(stage, AchivementStageParam.eAchivementTargetCount));
            int progress = progressFor(target, Convert.ToInt32(details.GetServerStageData(stage, AchivementStageParam.eAchivementOtherTargetCount)));
            PlayerPrefs.SetInt("AchievementProgress_" + (int)achievementId, progress);
            if (progress < target)
            {
                break;
            }
            achieved++;
            PlayerPrefs.SetInt("AchievementAchieved_" + (int)achievementId, achieved);
            RYAchievementFeatureManager.SharedInstance().TRIGGER_ACHIEVEMENTS_AUTO_OPEN = true;
            RYUserInterfaceManager.SharedInstance().ShowAchievementPanel(new AchievedPanelDataStruct
            {
                achievementId = achievementId,
                TitleKey = details.GetServerStageData(stage, AchivementStageParam.eAchivementName).ToString(),
            });
        }
    }
}
