/*
 * Drives the chef journal through RYUserInterfaceManager. StartWith relaunches the game with a
 * named player, a journal day and progress for each task stored in PlayerPrefs, then lets four
 * seconds pass so the start-up chain can open or skip the journal by itself. Tests then open,
 * close, collect and back out of the journal, checking labels, star balance, journal day and log
 * lines.
 */
using System.Linq;
using Remy;
using Remy.UserInterface;
using UnityEngine;
using UnityEngine.StandIn;
using Xunit;

public class JournalTests : GameTest
{
    /// <summary>
    /// Null whenever no journal is in the hierarchy, which is how the tests detect that it closed
    /// or never opened.
    /// </summary>
    static RYUIJournal Journal { get { return (RYUIJournal)RYUserInterfaceManager.SharedInstance().GetAnyUSerInterfaceInHierarchy(UserInterfaceStates.ChefJournal); } }

    /// <summary>A player whose journal is on that day, with that progress on its tasks.</summary>
    static void StartWith(int day, params int[] progress)
    {
        Restart(() =>
        {
            ClaimedToday();
            PlayerPrefs.SetString("UserName", "Remy");
            PlayerPrefs.SetInt("Journal_Day", day);
            for (int i = 0; i < progress.Length; i++)
            {
                // Task keys are indexed from 0 in the order given, so StartWith(1, 3, 1) sets task
                // 0 to 3 and task 1 to 1.
                PlayerPrefs.SetInt("Journal_TaskProgress_" + i, progress[i]);
            }
        });
        Runtime.Run(4f);
    }

    [Fact]
    public void TheJournalShowsTheDaysTasksWithTheirProgressAndCloses()
    {
        StartWith(1, 2);
        // With task 0 at 2 of 3 the day is incomplete, and the test expects the start-up chain not
        // to open the journal.
        Assert.Null(Journal);
        RYUserInterfaceManager.SharedInstance().DisplayUserInterface(UserInterfaceStates.ChefJournal);
        Runtime.Run(4f);

        Assert.Contains("Day 1|", Texts());
        Assert.Contains("Cook a new recipe|<color=\"red\">2</color>/3", Texts());
        Assert.Contains("Upgrade a chef|<color=\"red\">0</color>/1", Texts());

        Journal.CloseJournal();
        Runtime.Run(2f);
        Assert.Null(Journal);
    }

    [Fact]
    public void ACompletedDayOpensTheJournalWhichPaysItsStarsAndGoesToTheNextDay()
    {
        StartWith(1, 3, 1);
        Assert.NotNull(Journal);
        // The chain has not reached eNone while the completed day's journal is open; that line
        // appears only after the journal closes at the end of the test.
        Assert.DoesNotContain("PrePointerChecks : eNone", Log);

        Journal.OnNavigateButtonClick();
        Runtime.Run(2f);
        Assert.Contains("Day completed!|+10|Day 1|Tap to start a new day", Texts());
        Journal.StartNewDay();
        Runtime.Run(5f);

        Assert.Equal(10, RYUserConfigManager.SharedInstance().GetUserBalance(CurrencyType.eStars));
        Assert.Equal(2, RYJournalManager.SharedInstance().JOURNAL_DAY);
        Assert.Contains("Discover a new chef|<color=\"red\">0</color>/1", Texts());
        Assert.Contains("journalButton {status: journal_completed_day_1}", Log);

        Journal.OnNavigateButtonClick();
        Runtime.Run(2f);
        Assert.Null(Journal);
        Assert.Contains("PrePointerChecks : eNone", Log);
    }

    [Fact]
    public void TheLastDayClosesTheJournalOnceItsStarsArePaid()
    {
        StartWith(2, 1, 1, 5);
        Journal.OnNavigateButtonClick();
        Runtime.Run(2f);
        Assert.Contains("Tap to continue", Texts());

        Journal.StartNewDay();
        Runtime.Run(6f);

        Assert.Equal(15, RYUserConfigManager.SharedInstance().GetUserBalance(CurrencyType.eStars));
        Assert.Null(Journal);
    }

    [Fact]
    public void BackOnAnUncollectedDayAsksToQuitInstead()
    {
        StartWith(1, 3, 1);
        Journal.OnBackButtonClick();

        Assert.Equal("Quit?", RYUserInterfaceManager.SharedInstance().mSimpleDialogue.m_TitleText.text);
        Assert.NotNull(Journal);
    }
}
