public enum DailyLoginRewardCategory
{
    eNormal,
    eGiant,
}

public enum RewardClaimStatus
{
    eCannotClaimYet,
    eClaimed,
    eMissed,
}

/// <summary>
/// The kinds of daily login reward; the value indexes the screen's reward sprite lists.
/// </summary>
public enum DailyLoginRewardType
{
    eGold,
}

public enum DailyLoginStreakRegainType
{
    eWatchAd,
    eInApp,
}

public enum SimpleAlertTypes
{
    eCommonSlideInPanel,
    eNoNetwork,
    eCommonIAPSuccessDialogue,
}
