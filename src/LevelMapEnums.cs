public enum FirebaseEvents
{
    eFreeTrialCancelled,
    eSubscriptionExpired,
    eWorldUnlock,
}

public static class FirebaseParameters
{
    public const string eTUTORIAL_NAME = "tutorial_name";
    public const string eTUTORIAL_STEP = "tutorial_step";
}

public static class AnalyticParameters
{
    public const string eFREE_TRIAL_CANCELLED = "free_trial_cancelled";
}

/// <summary>
/// The level map's simple dialogues; the dialogue hands its type back when it closes.
/// </summary>
public enum AlertTypes
{
    ePreviousLevelToggle,
    eBoosterAvailable,
    eSocialInvitation,
    eUpgradeToFirebaseVersion,
    eAssetBundleErrorSpecialEvent,
    eMoreLevels,
    eSpecialBundleChefUnlock,
    eTOSChangeAlert,
    eInfo,
}

public enum NewInboxItemType
{
    eHearts,
}

public enum BoosterItemTypes
{
    eCookie,
    eFrosting,
    eCurry,
    eEnvelope,
    eCandyOrb,
    eMelting,
}

public enum EnvtCamStates
{
    eLandedOnLevelPointer,
}

public enum JoinCrew
{
    eJoin,
    eAlone,
}

/// <summary>
/// The tutorials that the code names; the value is the tutorial's id in the Tutorials table.
/// </summary>
public enum TutorialIds
{
    eLevelFortyOneMeMenuTut = 41,
    eLevelFortyTwoTutorialFtue = 42,
    eLevelFortyThreeLobTut = 43,
    eLevelFortyFourSplBoosterPopUpTut = 44,
    eLevelFourtyThreeStartFreeGameTut = 143,
    eLevelFourtyFourStartFreeGameTut = 144,
    eLevelFourtyFiveStartFreeGameTut = 145,
}

/// <summary>
/// What the tutorial hand points at.
/// </summary>
public enum TutorialHandAnimElements
{
    eNone,
    eLevelMapMeButton,
    eJournalButton,
    eChefEvolvChangeBtnTeamSelection,
    eChefEvolvChangeBtnChefUpgrade,
    eChefUpgradeScreenLeo,
    ChefUpgradeButton,
}

namespace Remy.CandyBlastCore
{
    public static class CandyBlastGlobal
    {
        /// <summary>
        /// Whether the player is the automated test bot.
        /// </summary>
        public static bool IS_SWEDISH_CHEF_BOT { get; set; }
    }
}
