/// <summary>
/// Plain enums with no code acting on them. They name currencies and boosters, sink or source
/// direction, activity kinds, subscription steps, player segments, DDA factors and spin wheel
/// funnel steps, plus the level map's cut-scene states. No member has an explicit value, so each is
/// its position from zero, and inserting a member shifts every later int.
/// </summary>
public enum RobinhoodCurrencyType
{
    eStars,
    eGold,
    eColorBomb,
    ePicker,
    eSwaper,
    eMagicWand,
}

public enum RobinhoodSinksSorces
{
    eSinks,
    eSource,
}

public enum RobinHoodGameActivityType
{
    ePayer,
    eSocial,
    eCoreLoop,
}

public enum Analytics_Subscription
{
    ePackPurchased,
    eFreeTrialStarted,
    eFreeTrialExpired,
    ePackRenewd,
    ePackExpired,
}

public enum PlayerSkillLevel
{
    eLowSkilledPlayer,
    eHighSkilledPlayer,
}

public enum AddictionType
{
    eHeavilyAddicted,
    eFairlyAddicted,
}

public enum ChurnType
{
    eLowChurning,
    eModerateChurning,
    eHighChurning,
    eChurned,
}

public enum SpendingType
{
    eHeavySpender,
    eMediumSpender,
    eLowSpender,
}

public enum BoosterAccumulatorType
{
    eBoosterAccumulator,
}

/// <summary>
/// These values are separate from SpendingType, so ints do not carry across: DDAFactors.eLowSpender
/// is 3, while SpendingType.eLowSpender is 2.
/// </summary>
public enum DDAFactors
{
    eNonBoosterAccumulator,
    eNonChurning,
    eNonSpender,
    eLowSpender,
    eLessAddicted,
    eLowSkilled,
    eFairlyAddicted,
    eOptimalSkilled,
    eMediumSpender,
    eBoosterAccumulator,
    eHighSkilled,
    eHeavilyAddicted,
    eHeavySpender,
    eChurning,
    eInAppPurchase,
}

public enum SpinWheelFunnelTap
{
    eStartTap,
    eStopTap,
    eClaimTap,
}

public enum SpinWheelFunnelType
{
    eFreeSpin,
    eSubFreeSpin,
    eAdsSpin,
    eGoldSpin,
}

public enum AnaltcsSpinWheelCreditType
{
    eJackPot,
    eGiftBox,
}

/// <summary>
/// Holds the level map's cut-scene states.
/// </summary>
public static class LevelMapScreenController
{
    /// <summary>
    /// Nested in a static class, so callers write LevelMapScreenController.CutSceneStatus;
    /// eNotInitialized is 0, the value of an unset field.
    /// </summary>
    public enum CutSceneStatus
    {
        eNotInitialized,
        eWatched,
        eSkipped,
    }
}
