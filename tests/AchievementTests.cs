/*
 * Tests the achievement flow by feeding a spin count to RYAchievementManager, running the
 * simulated clock, and reading the banners and list cells back out of the scene. Texts joins the
 * visible text of a root's rows with "|" so a whole row can be compared as one string.
 * OpenAchievements shows the auto-open achievements screen and gathers its cells, which the tests
 * then click through.
 */
using System.Linq;
using Remy;
using Remy.UserInterface;
using TMPro;
using UnityEngine;
using UnityEngine.StandIn;
using Xunit;

public class AchievementTests : GameTest
{
    /// <summary>
    /// Only the root's children and grandchildren count, and a text is skipped when it is null or
    /// its object is inactive; a spin-wheel row gives "Lucky Spinner|Spin the wheel ... 3/5
    /// times|10|Reward".
    /// </summary>
    static string Texts(Component root)
    {
        return string.Join("|", Runtime.AllObjects().Where(go => go.transform.parent == root.transform || go.transform.parent?.parent == root.transform)
            .Select(go => go.GetComponent<TextMeshProUGUI>()).Where(t => t != null && t.gameObject.activeInHierarchy && t.text != null).Select(t => t.text));
    }

    static RYAchievementCell[] OpenAchievements()
    {
        RYUserInterfaceManager.SharedInstance().DisplayUserInterface(UserInterfaceStates.AchievementsAutoOpen);
        // Cells come back in the order Runtime.AllObjects yields them, which the tests treat as
        // row order, with cells[0] being the spin-wheel row.
        return Runtime.AllObjects().Select(go => go.GetComponent<RYAchievementCell>()).Where(c => c != null).ToArray();
    }

    [Fact]
    public void ReachingStagesShowsOneBannerEachInTurn()
    {
        // 30 spins pass both the 5-spin first stage and the second stage at once, so two banners
        // are due and must appear one after the other rather than together.
        RYAchievementManager.SharedInstance().AchievementCheckForSpinnerSpinCount(30);
        Runtime.Run(0.3f);
        RYAchievementPanel first = Runtime.AllObjects().Select(go => go.GetComponent<RYAchievementPanel>()).Single(p => p != null);
        Assert.Contains("Lucky Spinner", Texts(first));

        // Each banner lasts about three seconds. The test uses first == null rather than
        // Assert.Null because it relies on the object equality operator reporting a destroyed
        // component as null while the reference itself stays set.
        Runtime.Run(3.1f);
        Assert.True(first == null);
        RYAchievementPanel second = Runtime.AllObjects().Select(go => go.GetComponent<RYAchievementPanel>()).Single(p => p != null);
        Assert.Contains("Wheel Master", Texts(second));
        Runtime.Run(3.3f);
        Assert.True(second == null);
        // Reading the achieved count back as 2 shows that both stages were recorded, not only
        // shown.
        Assert.Equal(2, RYAchievementManager.SharedInstance().GetAchievedAndClaimedCount(AchievementId.eSpinWheelSpinCount).AchievedCountPerAchievement);
    }

    [Fact]
    public void TheListShowsEachAchievementsStageProgressAndReward()
    {
        RYAchievementManager.SharedInstance().AchievementCheckForSpinnerSpinCount(3);
        RYAchievementCell[] cells = OpenAchievements();

        // 3 of 5 spins: the first row shows the current stage's goal with the progress count in
        // red, then the reward 10 and the Reward label, and it is not claimable yet.
        Assert.Equal(new[] { AchievementId.eSpinWheelSpinCount, AchievementId.eUnlockLevel_11 }, cells.Select(c => c.ACHIEVEMENT_ID));
        Assert.Equal("Lucky Spinner|Spin the wheel <color=#ff0000ff>3</color>/5 times|10|Reward", Texts(cells[0]));
        Assert.Equal("Rising Chef|Reach level 11|20|Reward", Texts(cells[1]));
        Assert.False(cells[0].IsReadyForClaim());
    }

    [Fact]
    public void ClaimingCreditsTheRewardOnceAndMovesToTheNextStage()
    {
        RYAchievementManager.SharedInstance().AchievementCheckForSpinnerSpinCount(5);
        RYAchievementCell cell = OpenAchievements()[0];
        Assert.True(cell.IsReadyForClaim());

        // The second click must do nothing: the balance stays 10 rather than 20, because the row
        // has already moved on to its next stage.
        cell.OnClickClaim();
        cell.OnClickClaim();

        Assert.Equal(10, RYUserConfigManager.SharedInstance().GetUserBalance(CurrencyType.eGoldBars));
        // The fromLocation value is matched exactly as the game writes it.
        Assert.Contains("[deltaDNA] goldSource {amount: 10, fromLocation: achievemnets", Log);
        Assert.StartsWith("Wheel Master|", Texts(cell));
    }

    [Fact]
    public void ARowWithEveryStageClaimedShowsItCompleted()
    {
        RYAchievementManager.SharedInstance().AchievementCheckForSpinnerSpinCount(100);
        // Stage index 1 is marked claimed directly, so a single click leaves nothing to claim, and
        // the row shows only the last stage's name and Completed.
        RYAchievementManager.SharedInstance().SetClaimStatus(AchievementId.eSpinWheelSpinCount, 1, true);
        RYAchievementCell cell = OpenAchievements()[0];

        cell.OnClickClaim();

        Assert.False(cell.IsReadyForClaim());
        Assert.Equal("Spin Legend|Completed", Texts(cell));
    }

    [Fact]
    public void AReachedStageOpensTheListOnceInTheMapsChainAndItsCloseLetsTheChainGoOn()
    {
        PlayerPrefs.SetString("UserName", "Remy");
        Runtime.Run(2f);
        RYAchievementManager.SharedInstance().AchievementCheckForSpinnerSpinCount(5);
        // Only the log written after this point is checked, so start-up output can neither satisfy
        // nor break the assertions below.
        int before = Log.Length;

        RYUserInterfaceManager.SharedInstance().DisplayUserInterface(UserInterfaceStates.LevelMap);
        Runtime.Run(2f);
        // Opening the map with a newly reached stage shows the achievements list in its place, and
        // no eNone pointer check is logged while the list is open.
        Assert.Equal(UserInterfaceStates.AchievementsAutoOpen, RYUserInterfaceManager.SharedInstance().CURRENT_UI.UI_STATE);
        Assert.DoesNotContain("eNone", Log.Substring(before));

        // Closing the list lets the map's chain resume, and the chain logs its next pointer check
        // as eNone.
        RYUserInterfaceManager.SharedInstance().CURRENT_UI.OnBackButtonClick();
        Runtime.Run(1f);
        Assert.Contains("PrePointerChecks : eNone", Log.Substring(before));

        // A second visit stays on the map, so the list opens only once for a reached stage.
        RYUserInterfaceManager.SharedInstance().DisplayUserInterface(UserInterfaceStates.LevelMap);
        Runtime.Run(2f);
        Assert.Equal(UserInterfaceStates.LevelMap, RYUserInterfaceManager.SharedInstance().CURRENT_UI.UI_STATE);
    }
}
