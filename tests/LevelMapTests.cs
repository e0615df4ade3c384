/*
 * Exercises the level map's start-up chain of dialogues, which is logged as "PrePointerChecks :
 * <step>", along with its HUD pop-in, city title, badge, subscription notice and tutorial
 * hand-off. Most tests rely on the base launch with today's login claimed, then read the log or
 * CURRENT_UI after letting simulated time pass. Tests that need PlayerPrefs in place before the
 * manager exists relaunch with Restart instead.
 */
using System.Collections.Generic;
using System.Linq;
using Remy.UserInterface;
using UnityEngine;
using UnityEngine.StandIn;
using Xunit;

public class LevelMapTests : GameTest
{
    static RYLevelMapScreen Map { get { return RYLevelMapScreen.SharedInstance(); } }

    static UserInterfaceStates Top { get { return RYUserInterfaceManager.SharedInstance().CURRENT_UI.UI_STATE; } }

    [Fact]
    public void TheChainStopsAtTheNameScreenForANewPlayerAndGoesOnWhenItCloses()
    {
        // The base launch stores no UserName, so the chain stops at the name screen after
        // eFriendBeaten and before eCrewLetsTeamUp.
        Runtime.Run(1f);
        Assert.Equal(UserInterfaceStates.NameScreen, Top);
        Assert.Contains("PrePointerChecks : eFriendBeaten", Log);
        Assert.DoesNotContain("PrePointerChecks : eCrewLetsTeamUp", Log);

        RYUserInterfaceManager.SharedInstance().CURRENT_UI.OnBackButtonClick();
        Runtime.Run(2f);

        Assert.Equal(UserInterfaceStates.LevelMap, Top);
        Assert.Contains("PrePointerChecks : eNone", Log);
        Assert.Contains("RYChunkManager--UpdateLevelPointer : level 1", Log);
    }

    [Fact]
    public void ThePromotionalStepJumpsTheQueueToItsLastSteps()
    {
        PlayerPrefs.SetString("UserName", "Remy");
        Runtime.Run(2f);
        // Remembering the log length lets the test read only what this single pass of the chain
        // wrote.
        int before = Log.Length;

        // After this call the pass is expected to show eInAppCreditItems, then reach eNone and the
        // pointer move, skipping eRateUs.
        Map.SetPrepointerNextDialogueToPromotionalIAP();
        Map.PrePointerChecks();
        Runtime.Run(0.5f);

        string pass = Log.Substring(before);
        Assert.Contains("eInAppCreditItems", pass);
        Assert.Contains("eNone", pass);
        Assert.DoesNotContain("eRateUs", pass);
        Assert.Contains("PointerMoveCompleted", pass);
    }

    [Fact]
    public void TheHudPopsInAndResetHidesIt()
    {
        Runtime.Run(2f);
        Assert.Equal(1f, Map.starButton.transform.localScale.x, 3);
        Assert.Equal(1f, Map.SupportButton.transform.localScale.x, 3);

        Map.ResetAnimation();
        // ResetAnimation takes effect at once, with no simulated time, scaling the star button to
        // zero and hiding the city title.
        Assert.Equal(0f, Map.starButton.transform.localScale.x);
        Assert.False(Map.m_CityTitleText.gameObject.activeSelf);
    }

    [Fact]
    public void TheCityTitleShowsThenHides()
    {
        Runtime.Run(0.5f);
        Assert.True(Map.m_CityTitleText.gameObject.activeSelf);
        Assert.Equal("Paris", Map.m_CityTitleText.text);

        // The title is shown at 0.5 s and hidden again by 2.7 s in all.
        Runtime.Run(2.2f);
        Assert.False(Map.m_CityTitleText.gameObject.activeSelf);
    }

    [Fact]
    public void TheMeButtonBadgeShowsForAChefNotYetShown()
    {
        Assert.True(Map.mExclamationMark.activeSelf);

        foreach (int chef in RYChefDetailManager.SharedInstance().GetAllChefIds())
        {
            PlayerPrefs.SetInt("ChefDisplayedOnce_" + chef, 1);
        }
        // Marking every chef as displayed and then replaying the entry animation makes the map
        // recompute the badge, which should then be hidden.
        Map.ResetAnimation();
        Map.OnDialogueEntryAnimationStarted();
        Assert.False(Map.mExclamationMark.activeSelf);
    }

    [Fact]
    public void AChangedTermsOfServiceDialogueHoldsTheChainUntilItCloses()
    {
        PlayerPrefs.SetString("UserName", "Remy");
        // A stored 0 is expected to raise the simple dialogue and hold the chain before
        // eInAppCreditItems until OK is clicked.
        PlayerPrefs.SetInt("TermsOfServiceAccepted", 0);
        Runtime.Run(2f);
        Assert.True(RYUserInterfaceManager.SharedInstance().mSimpleDialogue.gameObject.activeSelf);
        Assert.DoesNotContain("eInAppCreditItems", Log);

        RYUserInterfaceManager.SharedInstance().mSimpleDialogue.OnClickOk();
        Runtime.Run(0.5f);
        Assert.Contains("PrePointerChecks : eNone", Log);
    }

    [Fact]
    public void TheSubscriptionNoticeOpensWithItsPack()
    {
        RYSubscriptionManager.SharedInstance().CURRENT_SBCPTN_INFO = new SubscriptionInfo { PACK_TYPE = 2, PACK_NAME = "world_paris" };
        Map.DisplayAutorenewdUI();
        // The info is cleared straight after the call, so the assertion shows the screen was
        // opened during DisplayAutorenewdUI itself.
        RYSubscriptionManager.SharedInstance().CURRENT_SBCPTN_INFO = null;

        Assert.Equal(UserInterfaceStates.SubscriptionInfo, Top);
    }

    [Fact]
    public void ATappedMeMenuTutorialMovesOnToTheNextOne()
    {
        Restart(() =>
        {
            ClaimedToday();
            PlayerPrefs.SetString("UserName", "Remy");
            // SetLevel(41) stores forty entries of 0. Together with the booster unlock flag set
            // below, this is expected to bring tutorial 41 into view.
            SetLevel(41);
        });
        RYUserInterfaceManager.SharedInstance().BOOSTER_NEW_UNLOCK_DIALOGUE = true;
        Runtime.Run(4f);
        Assert.Equal(41, RYTutorialManager.SharedInstance().CURRENT_TUTORIAL.TUTORIAL_ID);
        Assert.True(RYTutorialManager.SharedInstance().TUTORIAL_IN_VIEW);

        // One tap on the overlay should record tutorial 41 as completed and move on to 42, whose
        // text and reparented Me button are checked.
        RYUserInterfaceManager.SharedInstance().mTutorials.OnClickOverlay();

        Assert.Equal(42, RYTutorialManager.SharedInstance().CURRENT_TUTORIAL.TUTORIAL_ID);
        Assert.Equal(1, PlayerPrefs.GetInt("TutorialCompleted_41"));
        Assert.Equal("Upgrade your chefs here.", RYUserInterfaceManager.SharedInstance().mTutorials.m_TutorialText.text);
        Assert.Same(RYUserInterfaceManager.SharedInstance().mTutorials.transform, Map.MeButton.transform.parent);
    }
}
