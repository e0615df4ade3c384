/*
 * Records the game's analytics events through the deltaDNA SDK from one lazily created component.
 * SharedInstance builds that component on the persistent utility controller object, so it outlives
 * scene loads. Adding the component runs Awake at once, which starts the SDK before the first
 * caller gets the instance. Every public method comes down to one Record call: a fixed or
 * caller-given event name, then alternating parameter names and values, which Record pairs up,
 * copies onto a GameEvent and passes to the SDK.
 */
using System.Collections.Generic;
using DeltaDNA;
using UnityEngine;
using ZaldaLia.ClanSystem;

/// <summary>
/// The game's deltaDNA events: each member builds the event that its name and arguments describe
/// and records it through the SDK, which the manager starts when it is first used.
/// </summary>
public class RYdeltaDNAManager : MonoBehaviour
{
    /// <summary>
    /// Null until the first SharedInstance call. Unity's overloaded null check also treats a
    /// destroyed component as null, so a destroyed manager would be created again on the next call.
    /// </summary>
    static RYdeltaDNAManager mGlobalRef;

    public static RYdeltaDNAManager SharedInstance()
    {
        if (mGlobalRef == null)
        {
            // AddManager makes a GameObject named after this class under the DontDestroyOnLoad
            // controller and adds this component. Awake runs inside AddComponent, so the SDK has
            // already been started when the reference is stored here.
            mGlobalRef = RYUtilityManagerController.AddManager<RYdeltaDNAManager>();
        }
        return mGlobalRef;
    }

    void Awake()
    {
        // Runs once for each created component, and SharedInstance creates one only when it holds
        // none.
        DDNA.Instance.StartSDK();
    }

    /// <summary>
    /// The SDK's user id, or empty while the SDK has not started.
    /// </summary>
    public string GetDDNAUserID()
    {
        // Callers always get a non-null string, so they can compare or concatenate it without
        // checking for null.
        return DDNA.Instance.UserID ?? string.Empty;
    }

    /// <summary>
    /// The parameters must alternate name, value, name, value. ToParameters casts each
    /// even-position item to string, so a non-string name throws InvalidCastException, a trailing
    /// name with no value is dropped, and a repeated name keeps its last value. For example,
    /// Record("goldSink", "amount", 10, "fromLocation", "shop", "levelName", "L5") gives an event
    /// with three parameters, and Record("createCrew") gives one with none.
    /// </summary>
    void Record(string eventName, params object[] parameters)
    {
        GameEvent gameEvent = new GameEvent(eventName);
        // Parameters are added in the dictionary's enumeration order. Each value goes in as the
        // boxed object the caller gave, whether a number, bool, string or whole dictionary.
        foreach (KeyValuePair<string, object> parameter in RYUtilities.ToParameters(parameters))
        {
            gameEvent.AddParam(parameter.Key, parameter.Value);
        }
        DDNA.Instance.RecordEvent(gameEvent);
    }

    /// <summary>
    /// The flag picks one of two event names instead of becoming a parameter, so the start and the
    /// end of loading are separate events.
    /// </summary>
    public void SplashLoadingOnce(bool isDoneLoading) { Record(isDoneLoading ? "splashLoadingDone" : "splashLoadingStarted"); }
    /// <summary>
    /// The argument is the event name itself, and the event carries no parameters.
    /// </summary>
    public void SendCurrentLanguageSelected(string eventName) { Record(eventName); }
    /// <summary>
    /// daysSinceInstall is sent as the caller's string, not as a number.
    /// </summary>
    public void TriggerSessionStartEvent(string daysSinceInstall) { Record("gameStarted", "daysSinceInstall", daysSinceInstall); }
    public void TriggerLaunchByNotification(int notificationId) { Record("notificationOpened", "notificationId", notificationId); }
    public void LastScreenBeforQuit(string screenName, string levelName, string daysSinceInstall) { Record("lastScreenBeforeQuit", "screenName", screenName, "levelName", levelName, "daysSinceInstall", daysSinceInstall); }
    /// <summary>
    /// amount is a long here, while the matching source event takes an int; each is boxed into the
    /// parameter dictionary as given.
    /// </summary>
    public void StarsSinkByLevel(long amount, string fromLocation, string levelName) { Record("starsSink", "amount", amount, "fromLocation", fromLocation, "levelName", levelName); }
    public void StarsSourceByLevel(int amount, string fromLocation, string levelName) { Record("starsSource", "amount", amount, "fromLocation", fromLocation, "levelName", levelName); }
    public void GoldSinkByLevel(int amount, string fromLocation, string levelName) { Record("goldSink", "amount", amount, "fromLocation", fromLocation, "levelName", levelName); }
    public void GoldSourceByLevel(int amount, string fromLocation, string levelName) { Record("goldSource", "amount", amount, "fromLocation", fromLocation, "levelName", levelName); }
    public void LivesSourceByLevel(int amount, string levelName, string fromSource) { Record("livesSource", "amount", amount, "levelName", levelName, "fromSource", fromSource); }
    public void BoosterSources(string levelName, string fromLocation, string boosterName, int count) { Record("boosterSource", "levelName", levelName, "fromLocation", fromLocation, "boosterName", boosterName, "count", count); }
    public void BoosterSinks(string levelName, string boosterName) { Record("boosterSink", "levelName", levelName, "boosterName", boosterName); }
    public void LevelBeginEvent(string levelName, int attempt) { Record("levelBegin", "levelName", levelName, "attempt", attempt); }
    public void LevelCompleteEvent(string levelName, int attempt, string daysSinceInstall, bool isCustomLimit, string boosterUsed, int maxAttempts, long score, bool isOutOfMovesPurchased, string journalTasks)
    {
        // Two parameter names differ from the argument names: isCustomLimit is sent as customLimit
        // and isOutOfMovesPurchased as outOfMovesPurchased.
        Record("levelComplete", "levelName", levelName, "attempt", attempt, "daysSinceInstall", daysSinceInstall, "customLimit", isCustomLimit, "boosterUsed", boosterUsed,
            "maxAttempts", maxAttempts, "score", score, "outOfMovesPurchased", isOutOfMovesPurchased, "journalTasks", journalTasks);
    }
    public void PushNotificationEvent(string levelName, string state) { Record("pushNotificationState", "levelName", levelName, "state", state); }
    public void DuckYouFactor(string levelName, int colorBombCount, int swapperCount, int smasherCount, int plusFiveMovesCount, float factor, float percentage)
    {
        Record("duckYouFactor", "levelName", levelName, "colorBombCount", colorBombCount, "swapperCount", swapperCount, "smasherCount", smasherCount,
            "plusFiveMovesCount", plusFiveMovesCount, "factor", factor, "percentage", percentage);
    }
    public void LevelOverEvent(bool isChefTeamChanged, int levelNumber, string levelName, bool isLevelComplete, string daysSinceInstall, string reason, string nearMiss, string boosterUsed, int attempt)
    {
        // isChefTeamChanged is sent as chefTeamChanged and isLevelComplete as levelComplete; the
        // other names match their arguments.
        Record("levelOver", "chefTeamChanged", isChefTeamChanged, "levelNumber", levelNumber, "levelName", levelName, "levelComplete", isLevelComplete, "daysSinceInstall", daysSinceInstall,
            "reason", reason, "nearMiss", nearMiss, "boosterUsed", boosterUsed, "attempt", attempt);
    }
    public void SkipLevel(string levelName, string skippedFrom, int attempt) { Record("skipLevel", "levelName", levelName, "skippedFrom", skippedFrom, "attempt", attempt); }
    public void ExtraMovesPurchased(string levelName, int totalExtraMoves, int attempt) { Record("extraMovesPurchased", "levelName", levelName, "totalExtraMoves", totalExtraMoves, "attempt", attempt); }
    public void OutOfLives(string levelName) { Record("outOfLives", "levelName", levelName); }
    public void CutSceneEvent(string levelName, string status) { Record("cutScene", "levelName", levelName, "status", status); }
    public void InitialCutSceneVideoStatus(string status) { Record("initialCutSceneVideo", "status", status); }
    public void TutorialEvent(string tutorialId) { Record("tutorial", "tutorialId", tutorialId); }
    public void NewWorldClosePress(string levelName, string worldName) { Record("newWorldClose", "levelName", levelName, "worldName", worldName); }
    public void PayGateEventsUnlock(string levelName, string unlockType) { Record("payGateUnlock", "levelName", levelName, "unlockType", unlockType); }
    /// <summary>
    /// The whole conditions dictionary becomes a single parameter value named conditions, added
    /// after levelName.
    /// </summary>
    public void PayGateEventsConditionCheck(Dictionary<string, bool> conditions, string levelName) { Record("payGateConditions", "levelName", levelName, "conditions", conditions); }
    public void SpecialEventStart(string eventName) { Record("specialEventStart", "eventName", eventName); }
    public void SpecialEventLevelRestart(string levelName, string stage, int tries) { Record("specialEventLevelRestart", "levelName", levelName, "stage", stage, "tries", tries); }
    public void SpecialEventRewardClaim(string rewardedItems) { Record("specialEventRewardClaim", "rewardedItems", rewardedItems); }
    public void InAppPurchased(string firstIAP, string productId, string productName, float price, string daysSinceInstall, int creditAmount, string productType, string productIAPName, string payerType, bool isCustomMaxAttemptsOn, string fromScreen)
    {
        // isCustomMaxAttemptsOn is sent under the name customMaxAttempts, and price stays a float.
        Record("inAppPurchased", "firstIAP", firstIAP, "productId", productId, "productName", productName, "price", price, "daysSinceInstall", daysSinceInstall, "creditAmount", creditAmount,
            "productType", productType, "productIAPName", productIAPName, "payerType", payerType, "customMaxAttempts", isCustomMaxAttemptsOn, "fromScreen", fromScreen);
    }
    public void PurchaseEvent(string levelName, string state, string packName, string storeId, string message) { Record("purchase", "levelName", levelName, "state", state, "packName", packName, "storeId", storeId, "message", message); }
    /// <summary>
    /// The caller supplies the event name, so this one method serves every subscription event that
    /// carries packName and levelName.
    /// </summary>
    public void SubscriptionEvents(string eventName, string packName, string levelName) { Record(eventName, "packName", packName, "levelName", levelName); }
    public void ChefUnlockedBySubscription(string chefName, string packName, string levelName) { Record("chefUnlockedBySubscription", "chefName", chefName, "packName", packName, "levelName", levelName); }
    public void ChefUnlocked(int chefId, string unlockMode, string levelName) { Record("chefUnlocked", "chefId", chefId, "unlockMode", unlockMode, "levelName", levelName); }
    public void ChefUpgraded(string chefName, string levelName) { Record("chefUpgraded", "chefName", chefName, "levelName", levelName); }
    public void FacebookLogin(string levelName) { Record("facebookLogin", "levelName", levelName); }
    public void FacebookShare(string levelName, string shareLocation) { Record("facebookShare", "levelName", levelName, "shareLocation", shareLocation); }
    public void FacebookInvite(string levelName) { Record("facebookInvite", "levelName", levelName); }
    public void FacebookGiftSent(string levelName) { Record("facebookGiftSent", "levelName", levelName); }
    public void UserInstalledByReferralLink() { Record("installedByReferralLink"); }
    public void ReferredUserReferralLink(int count) { Record("referredUsers", "count", count); }
    public void RateUSEvents(string levelName) { Record("rateUs", "levelName", levelName); }
    public void PushNotificationCustomEvent(string levelName, string click) { Record("pushNotificationDialogue", "levelName", levelName, "click", click); }
    public void AnnoucementsLike(int announcementId, string levelName) { Record("announcementLike", "announcementId", announcementId, "levelName", levelName); }
    public void AnnoucementsPostClick(int announcementId, string levelName) { Record("announcementPostClick", "announcementId", announcementId, "levelName", levelName); }
    public void AnnoucementsSocialClick(string socialName) { Record("announcementSocialClick", "socialName", socialName); }
    public void AppleWatchPlay(string levelName) { Record("appleWatchPlay", "levelName", levelName); }
    /// <summary>
    /// The rewards dictionary goes in as one parameter value, and isFromRobinhood is sent as
    /// fromRobinhood.
    /// </summary>
    public void RewardClaimed(string giftType, string levelName, Dictionary<string, object> rewards, bool isFromRobinhood) { Record("rewardClaimed", "giftType", giftType, "levelName", levelName, "rewards", rewards, "fromRobinhood", isFromRobinhood); }
    public void SpinWheelreward(string itemName, int count) { Record("spinWheelReward", "itemName", itemName, "count", count); }
    public void SpinWheelComboCreditEvent(string comboType, string comboCode) { Record("spinWheelCombo", "comboType", comboType, "comboCode", comboCode); }
    public void SpinWheelFunnelEvent(string funnelStep) { Record("spinWheelFunnel", "funnelStep", funnelStep); }
    public void DailyLoginDayCompleted(string levelName, int day, int goldCount, int cycle, DailyLoginDayCompleteType completeType)
    {
        // completeType is sent as the string name of its enum member, not as its number.
        Record("dailyLoginDayCompleted", "levelName", levelName, "day", day, "goldCount", goldCount, "cycle", cycle, "completeType", completeType.ToString());
    }
    public void ComicStripClickCount(string status) { Record("comicStrip", "status", status); }
    public void JournalButonClickCount(string status) { Record("journalButton", "status", status); }
    public void Ads_Interaction(string adName) { Record("adsInteraction", "adName", adName); }
    public void CreateCrew() { Record("createCrew"); }
    public void JoinCrew(int crewStrength) { Record("joinCrew", "crewStrength", crewStrength); }
    public void LeaveCrew(ClanInfoAdvanced clanDetails, string playerId) { Record("leaveCrew", "playerId", playerId); }
    public void RequestHeart() { Record("requestHeart"); }
    public void DonateHeart() { Record("donateHeart"); }
    public void KickPlayer() { Record("kickPlayer"); }
    public void ChatMsgSent() { Record("chatMessageSent"); }
    public void ChatReported(string playerId) { Record("chatReported", "playerId", playerId); }
    public void InterTournamentUpdateScore(long score) { Record("interTournamentScore", "score", score); }
    /// <summary>
    /// The reward type is sent as its enum member name; the intra-crew and individual variants
    /// below do the same, with playerRank in place of crewRank.
    /// </summary>
    public void InterTournamentForClaimReward(AppleWatchRewardType rewardType, int rewardCount, int crewRank) { Record("interTournamentReward", "rewardType", rewardType.ToString(), "rewardCount", rewardCount, "crewRank", crewRank); }
    public void IntraTournamentUpdateScore(long score) { Record("intraTournamentScore", "score", score); }
    public void IntraTournamentForClaimReward(AppleWatchRewardType rewardType, int rewardCount, int playerRank) { Record("intraTournamentReward", "rewardType", rewardType.ToString(), "rewardCount", rewardCount, "playerRank", playerRank); }
    public void IndividualTournamentForClaimReward(AppleWatchRewardType rewardType, int rewardCount, int playerRank, string playerUniqueId)
    {
        // playerUniqueId is sent under the shorter name playerId.
        Record("individualTournamentReward", "rewardType", rewardType.ToString(), "rewardCount", rewardCount, "playerRank", playerRank, "playerId", playerUniqueId);
    }
    /// <summary>
    /// The three counters are sent as separate ints, with no ratio worked out here.
    /// </summary>
    public void BadgeChestScoreUpdate(int count, int progress, int target) { Record("badgeChestScore", "count", count, "progress", progress, "target", target); }
}
