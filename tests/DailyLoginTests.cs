/*
 * Tests the daily login reward flow by seeding its PlayerPrefs keys inside a Restart callback and
 * reading gold, claim status and the day index back from RYUserConfigManager. ReturnAfter builds a
 * player whose last claim was a number of days ago at a given cycle index. Relaunch restarts while
 * carrying the daily login keys across, as if the app were quit before the claim. Screen looks up
 * the daily login UI on every read, so it gives null once the screen is closed.
 */
using System;
using System.Linq;
using Remy;
using Remy.UserInterface;
using UnityEngine;
using UnityEngine.StandIn;
using Xunit;

public class DailyLoginTests : GameTest
{
    static RYUIScreenDailyLogin Screen { get { return (RYUIScreenDailyLogin)RYUserInterfaceManager.SharedInstance().GetAnyUSerInterfaceInHierarchy(UserInterfaceStates.DailyLogin); } }

    static long Gold { get { return RYUserConfigManager.SharedInstance().GetUserBalance(CurrencyType.eGoldBars); } }

    /// <summary>A player whose last claim was that many days ago, on the given day of the cycle.</summary>
    static void ReturnAfter(int days, int lastClaimedDay)
    {
        Restart(() =>
        {
            PlayerPrefs.SetString("UserName", "Remy");
            PlayerPrefs.SetInt("DailyLogin_IntroDone", 1);
            // Both indexes hold the last claimed day's index, where 0 is day one; -1 is the index
            // left after a finished cycle, as the giant-day test shows.
            PlayerPrefs.SetInt("DailyLogin_CurrentIndex", lastClaimedDay);
            PlayerPrefs.SetInt("DailyLogin_PrevIndex", lastClaimedDay);
            // The claim date is stored as yyyy-MM-dd text; with days = 0 it is today.
            PlayerPrefs.SetString("DailyLogin_LastClaimDate", DateTime.Now.Date.AddDays(-days).ToString("yyyy-MM-dd"));
        });
        Runtime.Run(2f);
    }

    /// <summary>Quits before the claim and starts again, with the daily login's data kept.</summary>
    static void Relaunch()
    {
        // Only keys that exist are copied, so keys a fresh player lacks stay missing after the
        // restart instead of becoming 0.
        var kept = new[] { "DailyLogin_CurrentIndex", "DailyLogin_PrevIndex", "DailyLogin_IntroDone" }.Where(PlayerPrefs.HasKey).ToDictionary(key => key, key => PlayerPrefs.GetInt(key));
        // A null default tells a missing date apart from any stored one.
        string lastClaim = PlayerPrefs.GetString("DailyLogin_LastClaimDate", null);
        Restart(() =>
        {
            PlayerPrefs.SetString("UserName", "Remy");
            foreach (var pair in kept) PlayerPrefs.SetInt(pair.Key, pair.Value);
            if (lastClaim != null) PlayerPrefs.SetString("DailyLogin_LastClaimDate", lastClaim);
        });
        Runtime.Run(3f);
    }

    [Fact]
    public void StartsThatEndBeforeTheClaimOfferTheDayAfterTheLastClaimed()
    {
        // An empty setup gives a brand-new player with nothing seeded, who is shown the intro.
        Restart(() => { });
        Runtime.Run(3f);
        // Relaunching before the claim still offers day one, and claiming it gives 10 gold.
        Relaunch();
        Screen.OnClickIntroContinue();
        Runtime.Run(12f);
        Assert.Equal(10, Gold);

        // Day one was claimed yesterday; two relaunches without a claim still offer day two, whose
        // reward brings gold to 15.
        ReturnAfter(1, 0);
        Relaunch();
        Relaunch();
        Screen.OnClickSkipCellEffect();
        Assert.Equal(15, Gold);
    }

    [Fact]
    public void AFinishedCycleStartsTheNextAtDayOneWithoutTheMissedPanel()
    {
        // Index -1 with a three-day gap: the next cycle starts at day one and skips the missed-day
        // panel.
        ReturnAfter(3, -1);
        Assert.DoesNotContain("You missed a day!", Texts());
        Screen.OnClickSkipCellEffect();
        Assert.Equal(10, Gold);
    }

    [Fact]
    public void ANewPlayerSeesTheIntroThenClaimsDayOneAndTheChainGoesOn()
    {
        Restart(() => { });
        Runtime.Run(3f);
        Assert.NotNull(Screen);
        Assert.Contains("Log in every day of the week to fill the cauldron.", Texts());

        Screen.OnClickIntroContinue();
        Runtime.Run(12f);

        Assert.Equal(10, Gold);
        // Index 0 records day one as claimed, and the closed screen lets the start-up chain move
        // on to the referral rewards check.
        Assert.Equal(0, RYUserConfigManager.SharedInstance().GetCurrentDailyLoginIndex());
        Assert.Null(Screen);
        Assert.Contains("PrePointerChecks : eReferralRewards", Log);
    }

    [Fact]
    public void ThePlayerBackOnTheNextDayIsOfferedTheNextDay()
    {
        ReturnAfter(1, 0);
        Screen.OnClickSkipCellEffect();

        Assert.Equal(15, Gold);
        Assert.Equal(RewardClaimStatus.eClaimed, RYUserConfigManager.SharedInstance().GetLoginRewardClaimStatusForDay(1));
    }

    [Fact]
    public void NothingIsDueOnTheDayOfTheLastClaim()
    {
        // The last claim was today, so the screen never opens.
        ReturnAfter(0, 0);

        Assert.Null(Screen);
    }

    [Fact]
    public void AMissedDayShowsTheMissedPanelAndStartingOverGoesBackToDayOne()
    {
        // Day two (index 1) was claimed three days ago, so the panel offers to keep the streak on
        // day three; Continue gives up the streak and claims day one's 10 gold.
        ReturnAfter(3, 1);
        Assert.Contains("You missed a day! Keep your streak and claim day 3.", Texts());

        Screen.OnClickContinue();
        Runtime.Run(12f);

        Assert.Equal(10, Gold);
        Assert.Equal(0, RYUserConfigManager.SharedInstance().GetCurrentDailyLoginIndex());
    }

    [Fact]
    public void ARewardedAdRegainsTheStreak()
    {
        ReturnAfter(3, 1);
        // The ad regains the streak: the index moves to 2 and the completion type is recorded as
        // WatchAd.
        Screen.OnClickRegainWatchAd();
        Runtime.Run(1f);

        Assert.Contains("[IronSource] showRewardedVideo Weekly_Bonus", Log);
        // The board is built anew for the regained day, in place of the missed day's board.
        Assert.Equal(7, Runtime.AllObjects().Count(go => go.activeInHierarchy && go.GetComponent<RYDailyLoginCell>() != null));
        Assert.Equal(2, RYUserConfigManager.SharedInstance().GetCurrentDailyLoginIndex());
        Assert.Equal(RewardClaimStatus.eClaimed, RYUserConfigManager.SharedInstance().GetLoginRewardClaimStatusForDay(1));
        Assert.Equal(DailyLoginDayCompleteType.WatchAd, RYUserConfigManager.SharedInstance().GetDayCompleteType());
    }

    [Fact]
    public void AnUnpaidRegainEndsInThePurchaseFailedDialogueAndAPaidOneRegains()
    {
        ReturnAfter(3, 1);
        // Until BillingStandIn.Paid is set the purchase fails, the dialogue shows, and the index
        // stays at 1.
        Screen.OnClickRegainPerformIAP();
        Runtime.Run(0.5f);
        Assert.Equal("Purchase failed", RYUserInterfaceManager.SharedInstance().mSimpleDialogue.m_TitleText.text);
        Assert.Equal(1, RYUserConfigManager.SharedInstance().GetCurrentDailyLoginIndex());

        BillingStandIn.Paid = true;
        Screen.OnClickRegainPerformIAP();
        Runtime.Run(0.5f);
        Assert.Equal(2, RYUserConfigManager.SharedInstance().GetCurrentDailyLoginIndex());
        Assert.Equal(DailyLoginDayCompleteType.InApp, RYUserConfigManager.SharedInstance().GetDayCompleteType());
    }

    [Fact]
    public void OfflineTheRegainEndsInTheFailedDialogue()
    {
        ReturnAfter(3, 1);
        // Offline, the ad is never requested and the "No video" dialogue is shown instead.
        Runtime.Offline = true;
        Screen.OnClickRegainWatchAd();
        Runtime.Run(0.5f);

        Assert.Equal("No video", RYUserInterfaceManager.SharedInstance().mSimpleDialogue.m_TitleText.text);
        Assert.DoesNotContain("showRewardedVideo", Log);
    }

    [Fact]
    public void TheGiantDayPaysItsRewardAndStartsANewCycle()
    {
        // Index 5 claimed yesterday makes the giant day due. Its reward brings gold to 100, the
        // cycle counter goes to 2 and the index returns to -1.
        ReturnAfter(1, 5);
        Screen.OnClickSkipCellEffect();
        Runtime.Run(1f);
        Screen.OnClickAnyWhere();
        Runtime.Run(6f);

        Assert.Equal(100, Gold);
        Assert.Equal(2, RYUserConfigManager.SharedInstance().GetDailyLoginCycle());
        Assert.Equal(-1, RYUserConfigManager.SharedInstance().GetCurrentDailyLoginIndex());
    }
}
