/// <summary>
/// The achievements; the int value is the achievement's key in the Achievements table.
/// </summary>
public enum AchievementId
{
    eSpinWheelSpinCount = 1,
    eUpgrade_x_chefsTo_lvl_y = 2,
    eUnlockLevel_11 = 11,
    eUnlockLevel_21 = 21,
    eUnlockLevel_41 = 41,
    eUnlockLevel_61 = 61,
    eUnlockLevel_81 = 81,
    eUnlockLevel_101 = 101,
    eUnlockLevel_121 = 121,
    eUnlockLevel_141 = 141,
    eUnlockLevel_161 = 161,
    eUnlockLevel_181 = 181,
    eUnlockLevel_201 = 201,
    eUnlockLevel_221 = 221,
    eUnlockLevel_241 = 241,
    eUnlockLevel_261 = 261,
    eUnlockLevel_281 = 281,
    eUnlockLevel_301 = 301,
    eUnlockLevel_321 = 321,
    eUnlockLevel_341 = 341,
}

public enum AchivementParam
{
    eAchivementMainDesc,
    eAchivementRewardType,
    eAchivementTotalStages,
}

public enum AchivementStageParam
{
    eAchivementName,
    eAchivementRewardCount,
    eAchivementTargetCount,
    eAchivementOtherTargetCount,
}

/// <summary>
/// How many stages of an achievement are reached, and how many of them are claimed.
/// </summary>
public struct AchievedAndClaimedStruct
{
    public int AchievedCountPerAchievement;
    public int ClaimedCountPerAchievement;
}

/// <summary>
/// What the achievement banner shows: the achievement's goal image and the reached stage's name.
/// </summary>
public struct AchievedPanelDataStruct
{
    public AchievementId achievementId;
    public string TitleKey;
}
