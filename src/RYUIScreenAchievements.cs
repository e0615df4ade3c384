/*
 * Builds the achievement list when the screen gets its data: it turns off the automatic opening
 * trigger, then adds one new RectTransform child for each achievement id, each with an
 * RYAchievementCell set up for that id.
 */
using Remy.UserInterface;
using UnityEngine;

/// <summary>
/// The achievements list: one RYAchievementCell for each achievement.
/// </summary>
public class RYUIScreenAchievements : RYUserInterface
{
    public override void UpdateDetails(object data)
    {
        RYAchievementFeatureManager.SharedInstance().TRIGGER_ACHIEVEMENTS_AUTO_OPEN = false;
        foreach (AchievementId achievementId in RYAchievementDetailManager.SharedInstance().GetAchievementIds())
        {
            GameObject cell = new GameObject("RYAchievementCell", typeof(RectTransform));
            cell.transform.SetParent(transform);
            cell.AddComponent<RYAchievementCell>().InitializeCell(achievementId);
        }
    }
}
