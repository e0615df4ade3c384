using System;
using System.Collections.Generic;
using System.Linq;
using Remy;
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

    public long GetUserBalance(CurrencyType currencyType)
    {
        return long.Parse(PlayerPrefs.GetString("UserBalance_" + currencyType, "0"));
    }

    /// <summary>
    /// Stores the balance; with isUpdateUI, a gold balance is told to the screens.
    /// </summary>
    public void SetUserBalance(CurrencyType currencyType, long balance, bool isUpdateUI = true)
    {
        PlayerPrefs.SetString("UserBalance_" + currencyType, balance.ToString());
        if (isUpdateUI && currencyType == CurrencyType.eGoldBars)
        {
            GameEventManager.Instance.onEventUpdateGoldCurrency(balance);
        }
    }

    public float GetIAPCostStatus()
    {
        return PlayerPrefs.GetFloat("IAPCostStatus", 0f);
    }

    public void SetIAPCostStatus(float totalCost)
    {
        PlayerPrefs.SetFloat("IAPCostStatus", totalCost);
    }

    public int GetIAPCount()
    {
        return PlayerPrefs.GetInt("IAPCount", 0);
    }

    public void SetIAPCount(int count)
    {
        PlayerPrefs.SetInt("IAPCount", count);
    }

    /// <summary>
    /// Whether the store product has been bought before (the first-purchase bonus is then gone).
    /// </summary>
    public bool IsIAPIDPresent(string storeId)
    {
        return PlayerPrefs.GetString("IAPIDs", "").Split(',').Contains(storeId);
    }

    public void AddIAPID(string storeId)
    {
        string ids = PlayerPrefs.GetString("IAPIDs", "");
        PlayerPrefs.SetString("IAPIDs", ids.Length == 0 ? storeId : ids + "," + storeId);
    }

    /// <summary>
    /// Whether the player has ever paid for something.
    /// </summary>
    public bool IN_APP_PURCHASE
    {
        get { return PlayerPrefs.GetInt("InAppPurchase", 0) == 1; }
        set { PlayerPrefs.SetInt("InAppPurchase", value ? 1 : 0); }
    }

    public float getTotalSpendByUser()
    {
        return PlayerPrefs.GetFloat("TotalSpendByUser", 0f);
    }

    public void setTotalSpendByUser(float totalSpend)
    {
        PlayerPrefs.SetFloat("TotalSpendByUser", totalSpend);
    }

    /// <summary>
    /// Unlocks a bought chef, from the level at which it was bought.
    /// </summary>
    public void SaveChefPurchasedLevel(int chefId, int level, string source, SpecialChefPurchaseLocation location, bool isSave)
    {
        PlayerPrefs.SetInt("ChefUnlocked_" + chefId, 1);
        PlayerPrefs.SetInt("ChefPurchasedLevel_" + chefId, level);
    }

    public void SetPayerStatus(string payerStatus)
    {
        PlayerPrefs.SetString("PayerStatus", payerStatus);
    }

    public int getFailedAttemptCountForLevel(int level)
    {
        return PlayerPrefs.GetInt("FailedAttempts_" + level, 0);
    }

    public int getReplayCount(int level)
    {
        return PlayerPrefs.GetInt("ReplayCount_" + level, 0);
    }

    public float DuckYouFactorForLevel(int level)
    {
        return PlayerPrefs.GetFloat("DuckYouFactor_" + level, 0f);
    }

    public float DuckYouPercentage(int level)
    {
        return PlayerPrefs.GetFloat("DuckYouPercentage_" + level, 0f);
    }

    /// <summary>
    /// The A/B test group the player is in, or -1 for none.
    /// </summary>
    public int GetABTestingConfig()
    {
        return PlayerPrefs.GetInt("ABTestingConfig", -1);
    }

    public int GetChefUpgradeLevel(ChefType chef)
    {
        return PlayerPrefs.GetInt("ChefUpgradeLevel_" + chef, 1);
    }

    public void SetChefUpgradeLevel(ChefType chef, int level)
    {
        PlayerPrefs.SetInt("ChefUpgradeLevel_" + chef, level);
    }

    public int GetChefEvolveLevel(ChefType chef)
    {
        return PlayerPrefs.GetInt("ChefEvolveLevel_" + chef, 1);
    }

    /// <summary>
    /// The chef's next two upgrade levels.
    /// </summary>
    public List<int> GetChefNextUpgradeLevel(ChefType chef)
    {
        return new List<int> { GetChefUpgradeLevel(chef) + 1, GetChefUpgradeLevel(chef) + 2 };
    }

    /// <summary>
    /// Whether the chef was shown to the player once.
    /// </summary>
    public bool GetChefDisplayForOneTime(int chefId)
    {
        return PlayerPrefs.GetInt("ChefDisplayedOnce_" + chefId, 0) == 1;
    }

    /// <summary>
    /// The chef box (the HUD's bottom panel) shows once the player has a chef.
    /// </summary>
    public bool CanShowChefBox()
    {
        return RYChefDetailManager.SharedInstance().GetAllChefIds().Exists(RYChefDetailManager.SharedInstance().IsCharacterUnlocked);
    }

    /// <summary>
    /// The chefs that are launched and still to be presented to the player, kept as "3,4".
    /// </summary>
    public List<object> GetChefForLaunchDisplay()
    {
        string chefs = PlayerPrefs.GetString("ChefForLaunchDisplay", "");
        return chefs.Length == 0 ? new List<object>() : chefs.Split(',').Select(id => (object)int.Parse(id)).ToList();
    }

    /// <summary>
    /// Takes a presented chef off the launch list.
    /// </summary>
    public void SaveChefForLaunchDisplay(int chefId, bool isDisplayed)
    {
        List<object> chefs = GetChefForLaunchDisplay();
        if (isDisplayed)
        {
            chefs.Remove(chefId);
        }
        PlayerPrefs.SetString("ChefForLaunchDisplay", string.Join(",", chefs));
    }

    public int GetTotalInboxItemCount(NewInboxItemType itemType)
    {
        return PlayerPrefs.GetInt("InboxItemCount_" + itemType, 0);
    }

    public bool PlayerPrefs_HasKey(string key)
    {
        return PlayerPrefs.HasKey(key);
    }

    public int getRandomSeed()
    {
        return PlayerPrefs.GetInt("RandomSeed", 0);
    }

    public int getReplaySeed()
    {
        return PlayerPrefs.GetInt("ReplaySeed", 0);
    }

    /// <summary>
    /// Keeps the join-crew snapshot (level count, random seed, replay seed), or forgets it for null.
    /// </summary>
    public void SaveJoinCrewScreenDisplayDetails(List<object> details)
    {
        if (details == null)
        {
            PlayerPrefs.DeleteKey("JoinCrew_NextDisplayLevel");
        }
        else
        {
            PlayerPrefs.SetString("JoinCrew_NextDisplayLevel", string.Join(",", details));
        }
    }

    /// <summary>
    /// Whether the player is back at the level count and seeds of the join-crew snapshot.
    /// </summary>
    public bool IsCurrentLevelMatchSavedDisplayDetails()
    {
        return PlayerPrefs.GetString("JoinCrew_NextDisplayLevel", "") == string.Join(",", LevelProgress.Count, getRandomSeed(), getReplaySeed());
    }

    public bool IsAppleWatchRewarded()
    {
        return PlayerPrefs.GetInt("AppleWatchRewarded", 0) == 1;
    }

    public enum ForgotPasswordUserSatisfaction
    {
        eNotAnsweredYet,
        eSatisfied,
        eNotSatisfied,
    }

    public ForgotPasswordUserSatisfaction Satisfaction
    {
        get { return (ForgotPasswordUserSatisfaction)PlayerPrefs.GetInt("UserSatisfaction", 0); }
    }

    public string NAME
    {
        get { return PlayerPrefs.GetString("UserName", ""); }
    }

    /// <summary>
    /// A player who has completed a level is not new.
    /// </summary>
    public bool IS_NOT_A_NEW_USER
    {
        get { return LevelProgress.Count > 0; }
    }

    public int NUM_TIMES_ROUND_DONE
    {
        get { return PlayerPrefs.GetInt("NumTimesRoundDone", 0); }
    }

    public bool IS_VERSION_UPGRADED
    {
        get { return PlayerPrefs.GetInt("IsVersionUpgraded", 0) == 1; }
        set { PlayerPrefs.SetInt("IsVersionUpgraded", value ? 1 : 0); }
    }

    public bool IS_CREW_TEAM_UP_SEEN
    {
        get { return PlayerPrefs.GetInt("CrewTeamUpSeen", 0) == 1; }
    }

    public bool ASKED_LOGIN_AT_SWEDISH_UNLOCK
    {
        get { return PlayerPrefs.GetInt("AskedLoginAtSwedishUnlock", 0) == 1; }
        set { PlayerPrefs.SetInt("AskedLoginAtSwedishUnlock", value ? 1 : 0); }
    }

    public int NEWWORLD_UNLOCK_DIALOGUE_STATUS
    {
        get { return PlayerPrefs.GetInt("NewWorldUnlockDialogueStatus", 0); }
        set { PlayerPrefs.SetInt("NewWorldUnlockDialogueStatus", value); }
    }

    /// <summary>
    /// The world whose levels were launched while the player was in it, or null.
    /// </summary>
    public string WORLD_LAUNCHED_WITHIN
    {
        get { return PlayerPrefs.HasKey("WorldLaunchedWithin") ? PlayerPrefs.GetString("WorldLaunchedWithin") : null; }
    }

    /// <summary>
    /// The booster whose unlock screen shows next.
    /// </summary>
    public BoosterItemTypes UNLOCK_BOOSTERTYPE
    {
        get { return (BoosterItemTypes)PlayerPrefs.GetInt("UnlockBoosterType", 0); }
        set { PlayerPrefs.SetInt("UnlockBoosterType", (int)value); }
    }

    public bool WON_LEVEL_OBJECTIVE_CUPCAKE
    {
        get { return PlayerPrefs.GetInt("WonLevelObjective_Cupcake", 0) == 1; }
    }

    public bool WON_LEVEL_OBJECTIVE_FROSTING
    {
        get { return PlayerPrefs.GetInt("WonLevelObjective_Frosting", 0) == 1; }
    }

    public bool WON_LEVEL_OBJECTIVE_CURRY
    {
        get { return PlayerPrefs.GetInt("WonLevelObjective_Curry", 0) == 1; }
    }

    public bool WON_LEVEL_OBJECTIVE_CURRENT
    {
        get { return PlayerPrefs.GetInt("WonLevelObjective_Current", 0) == 1; }
    }

    public RewardClaimStatus GetLoginRewardClaimStatusForDay(int day)
    {
        return (RewardClaimStatus)PlayerPrefs.GetInt("DailyLogin_ClaimStatus_" + day, 0);
    }

    public void SetLoginRewardClaimStatusForDay(int day, RewardClaimStatus status)
    {
        PlayerPrefs.SetInt("DailyLogin_ClaimStatus_" + day, (int)status);
    }

    public bool IsDailyLoginIntroDone()
    {
        return PlayerPrefs.GetInt("DailyLogin_IntroDone", 0) == 1;
    }

    public void SetDailyLoginIntroDone(bool inIntroDone)
    {
        PlayerPrefs.SetInt("DailyLogin_IntroDone", inIntroDone ? 1 : 0);
    }

    /// <summary>
    /// How the days before today were completed, when a missed streak was regained.
    /// </summary>
    public DailyLoginDayCompleteType GetDayCompleteType()
    {
        return (DailyLoginDayCompleteType)PlayerPrefs.GetInt("DailyLogin_DayCompleteType", 0);
    }

    public void SetDayCompleteType(DailyLoginDayCompleteType completeType)
    {
        PlayerPrefs.SetInt("DailyLogin_DayCompleteType", (int)completeType);
    }

    public void ClearDayCompleteType()
    {
        PlayerPrefs.DeleteKey("DailyLogin_DayCompleteType");
    }

    public int GetDailyLoginCycle()
    {
        return PlayerPrefs.GetInt("DailyLogin_Cycle", 1);
    }

    public void SetDailyLoginCycle(int cycle)
    {
        PlayerPrefs.SetInt("DailyLogin_Cycle", cycle);
    }

    /// <summary>
    /// The day of the cycle on offer or last claimed, -1 once a cycle is finished and before the first.
    /// </summary>
    public int GetCurrentDailyLoginIndex()
    {
        return PlayerPrefs.GetInt("DailyLogin_CurrentIndex", -1);
    }

    public void SetCurrentDailyLoginIndex(int index)
    {
        PlayerPrefs.SetInt("DailyLogin_CurrentIndex", index);
    }

    /// <summary>
    /// The day of the cycle last claimed while the cycle goes on, -1 before any claim.
    /// </summary>
    public int GetPrevDailyLoginIndex()
    {
        return PlayerPrefs.GetInt("DailyLogin_PrevIndex", -1);
    }

    public void SetPrevDailyLoginIndex(int index)
    {
        PlayerPrefs.SetInt("DailyLogin_PrevIndex", index);
    }

    /// <summary>
    /// The date the current streak started from.
    /// </summary>
    public void SetDailyLoginSavedDate(string date)
    {
        PlayerPrefs.SetString("DailyLogin_SavedDate", date);
    }

    /// <summary>
    /// Records today as the day of the last claim (yyyy-MM-dd), or forgets it.
    /// </summary>
    public void SetDailyLoginClaimedForToday(bool inIsClaimed)
    {
        if (inIsClaimed)
        {
            PlayerPrefs.SetString("DailyLogin_LastClaimDate", DateTime.Now.ToString("yyyy-MM-dd", System.Globalization.CultureInfo.InvariantCulture));
        }
        else
        {
            PlayerPrefs.DeleteKey("DailyLogin_LastClaimDate");
        }
    }

    /// <summary>
    /// The day of the last daily login claim, or null before the first.
    /// </summary>
    public DateTime? GetDailyLoginLastClaimDate()
    {
        DateTime date;
        return DateTime.TryParseExact(PlayerPrefs.GetString("DailyLogin_LastClaimDate", ""), "yyyy-MM-dd", System.Globalization.CultureInfo.InvariantCulture,
            System.Globalization.DateTimeStyles.None, out date) ? date : (DateTime?)null;
    }

    public int GetUserInGameBoosterCount(VirtualPurchaseItems booster)
    {
        return PlayerPrefs.GetInt("BoosterCount_" + booster, 0);
    }

    public void SetUserInGameBoosterCount(VirtualPurchaseItems booster, int count, bool isUpdateUI = true)
    {
        PlayerPrefs.SetInt("BoosterCount_" + booster, count);
    }

    /// <summary>
    /// Spins stopped on the wheel (free and paid); GetTotalSpinButtonCount also counts ad spins.
    /// </summary>
    public int GetStopButtonCount() { return PlayerPrefs.GetInt("SpinWheel_StopCount", 0); }

    public void SetStopButtonCount(int count) { PlayerPrefs.SetInt("SpinWheel_StopCount", count); }

    public int GetTotalSpinButtonCount() { return PlayerPrefs.GetInt("SpinWheel_TotalCount", 0); }

    public void SetTotalSpinButtonCount(int count) { PlayerPrefs.SetInt("SpinWheel_TotalCount", count); }

    public int GetFreeSpinCount() { return PlayerPrefs.GetInt("SpinWheel_FreeCount", 0); }

    public void SetFreeSpinCount(int count) { PlayerPrefs.SetInt("SpinWheel_FreeCount", count); }

    public int GetGoldStopButtonCount() { return PlayerPrefs.GetInt("SpinWheel_GoldCount", 0); }

    public void SetGoldStopButtonCount(int count) { PlayerPrefs.SetInt("SpinWheel_GoldCount", count); }

    /// <summary>
    /// Whether the churned player's one jackpot was given.
    /// </summary>
    public bool GetJackpotFlag() { return PlayerPrefs.GetInt("SpinWheel_JackpotFlag", 0) == 1; }

    public void SetJackpotFlag(bool isGiven) { PlayerPrefs.SetInt("SpinWheel_JackpotFlag", isGiven ? 1 : 0); }

    /// <summary>
    /// The prize of the previous spin, so that the wheel does not give it twice in a row.
    /// </summary>
    public int GetPreviousItemValue() { return PlayerPrefs.GetInt("SpinWheel_PreviousItem", 0); }

    public void SetPreviousItemValue(int itemNumber) { PlayerPrefs.SetInt("SpinWheel_PreviousItem", itemNumber); }

    public int GetIgnoreBoosterPileTillTurn() { return PlayerPrefs.GetInt("SpinWheel_IgnoreBoosterPileTill", 0); }

    public void SetIgnoreBoosterPileTillTurn(int turn) { PlayerPrefs.SetInt("SpinWheel_IgnoreBoosterPileTill", turn); }

    public int GetTotalItemsCollectedSoFarFromSpinWheel(SpinRewards reward) { return PlayerPrefs.GetInt("SpinWheel_Collected_" + reward, 0); }

    public void SetTotalItemsCollectedSoFarFromSpinWheel(SpinRewards reward, int count) { PlayerPrefs.SetInt("SpinWheel_Collected_" + reward, count); }

    /// <summary>
    /// How often the player has spent gold there.
    /// </summary>
    public void SetGoldSinkTimesAtLocation(GoldSinkLocation location)
    {
        PlayerPrefs.SetInt("GoldSinkTimes_" + location, PlayerPrefs.GetInt("GoldSinkTimes_" + location, 0) + 1);
    }

    /// <summary>
    /// The date (in ticks) from which the spin wheel's timer runs.
    /// </summary>
    public void SetFirstTappedDate(long ticks)
    {
        PlayerPrefs.SetString("SpinWheel_FirstTappedDate", ticks.ToString());
    }

    /// <summary>
    /// The churn class that the churn model gave the player.
    /// </summary>
    public RYUserChurnType GetUserChurType(bool isCurrent)
    {
        return (RYUserChurnType)PlayerPrefs.GetInt("UserChurnType", 0);
    }

    /// <summary>
    /// The stars that the journal's cleared day pays: those kept, or else the day's configured stars.
    /// </summary>
    public int GetChefJournalStar()
    {
        return PlayerPrefs.HasKey("ChefJournalStar") ? PlayerPrefs.GetInt("ChefJournalStar") : RYJournalConfigManager.SharedInstance().GetDayStars(RYJournalManager.SharedInstance().JOURNAL_DAY);
    }

    public void SetChefJournalStar(int stars)
    {
        PlayerPrefs.SetInt("ChefJournalStar", stars);
    }

    /// <summary>
    /// Writes the player's data to disk.
    /// </summary>
    public void SaveUpdatedUserData()
    {
        PlayerPrefs.Save();
    }

    public void SetWinStreakCount(int count)
    {
        PlayerPrefs.SetInt("WinStreakCount", count);
    }

    /// <summary>
    /// Records a step of the player's way through the game, by its code.
    /// </summary>
    public void AddGamePlayThrough(string code)
    {
        string playThrough = PlayerPrefs.GetString("GamePlayThrough", "");
        PlayerPrefs.SetString("GamePlayThrough", playThrough.Length == 0 ? code : playThrough + "," + code);
    }

    public int GetNoMoreLivesPurchasedCount()
    {
        return PlayerPrefs.GetInt("NoMoreLivesPurchasedCount", 0);
    }

    public void SetNoMoreLivesPurchasedCount(int count)
    {
        PlayerPrefs.SetInt("NoMoreLivesPurchasedCount", count);
    }

    public void SetChefDisplayForOneTime(int chefId)
    {
        PlayerPrefs.SetInt("ChefDisplayedOnce_" + chefId, 1);
    }

    /// <summary>
    /// The step of the chef's skill-card tutorial that the player completed (0 for none).
    /// </summary>
    public int GetSkillcardTutorialProgress(ChefType chef)
    {
        return PlayerPrefs.GetInt("SkillcardTutorial_" + chef, 0);
    }

    public void SaveSkillcardTutorialCompleted(ChefType chef, int step)
    {
        PlayerPrefs.SetInt("SkillcardTutorial_" + chef, step);
    }
}
