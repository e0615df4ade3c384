/*
 * Covers lives: losing one on a failed level, the out-of-lives pop-up with its heart count and
 * timer, buying lives with gold, a rewarded ad, asking friends, and the separate special event
 * lives. StartWith relaunches with a named player, a life count and a gold balance stored as a
 * string. OpenOutOfLives reaches the pop-up the way a player does, through Try again on the level
 * failed screen. Screens are looked up by state, so a null result means that screen has left the
 * hierarchy.
 */
using System.Linq;
using Remy;
using Remy.UserInterface;
using UnityEngine;
using UnityEngine.StandIn;
using Xunit;

public class LivesTests : GameTest
{
    static RYUserInterfaceManager Manager { get { return RYUserInterfaceManager.SharedInstance(); } }

    static int Lives { get { return RYEnergyController.SharedInstance().GetCurrentEnergy(); } }

    static long Gold { get { return RYUserConfigManager.SharedInstance().GetUserBalance(CurrencyType.eGoldBars); } }

    static T Screen<T>(UserInterfaceStates state) where T : RYUserInterface
    {
        // The cast throws if the screen under that state is of another type, which is why the
        // event test asks for RYUIScreenNoMoreLivesForSpecialEvents under the same
        // GetMoreLivesPopUp state.
        return (T)Manager.GetAnyUSerInterfaceInHierarchy(state);
    }

    static string Label(string name)
    {
        // Last picks the latest active object with that name in hierarchy order. It throws if none
        // is active.
        return Runtime.AllObjects().Last(go => go.name == name && go.activeInHierarchy).GetComponent<TMPro.TextMeshProUGUI>().text;
    }

    /// <summary>A named player with that many lives and that much gold, at the level map.</summary>
    static void StartWith(int lives, long gold)
    {
        Restart(() =>
        {
            ClaimedToday();
            PlayerPrefs.SetString("UserName", "Remy");
            PlayerPrefs.SetInt("Energy", lives);
            // Gold is stored as a decimal string under a key for each currency, not as an int
            // pref.
            PlayerPrefs.SetString("UserBalance_eGoldBars", gold.ToString());
        });
        Runtime.Run(2f);
    }

    static RYUIScreenNoMoreLives OpenOutOfLives()
    {
        Manager.DisplayUserInterface(UserInterfaceStates.LevelFail);
        Runtime.Run(1f);
        // With no lives, Try again is expected to open the out-of-lives pop-up instead of
        // restarting the level.
        Screen<RYUIScreenLevelFailed>(UserInterfaceStates.LevelFail).OnClickTryAgain();
        Runtime.Run(1.5f);
        return Screen<RYUIScreenNoMoreLives>(UserInterfaceStates.GetMoreLivesPopUp);
    }

    [Fact]
    public void ALevelFailedAfterAMoveTakesALifeAndTryAgainRestartsIt()
    {
        StartWith(5, 0);
        // A life is taken only with this flag set; NoLifeIsTakenWithoutAMove repeats these steps
        // without it and keeps 5.
        RYGamePlayer.SharedInstance().USER_MADE_MOVE = true;
        Manager.DisplayUserInterface(UserInterfaceStates.LevelFail);
        Runtime.Run(1f);

        Assert.Equal(4, Lives);
        Assert.Contains("Level 1|Level 1|Level failed|Your progress will be lost!|Try again", Texts());
        Screen<RYUIScreenLevelFailed>(UserInterfaceStates.LevelFail).OnClickTryAgain();

        Assert.Contains("RYGameSceneManager--ResetGameScene : restart level 1", Log);
        Assert.Equal(UserInterfaceStates.GameScene, Manager.CURRENT_UI.UI_STATE);
    }

    [Fact]
    public void NoLifeIsTakenWithoutAMove()
    {
        StartWith(5, 0);
        Manager.DisplayUserInterface(UserInterfaceStates.LevelFail);
        Runtime.Run(1f);

        Assert.Equal(5, Lives);
    }

    [Fact]
    public void WithoutLivesTryAgainOpensTheOutOfLivesPopUpWhoseTimerRuns()
    {
        StartWith(0, 0);
        Assert.NotNull(OpenOutOfLives());
        Assert.Equal("0", Label("m_currentHeartsCountText"));
        string timer = Label("m_timerText");
        // With no lives the timer starts just under 30 minutes, and the pattern allows for the
        // first seconds of the countdown having passed.
        Assert.Matches("^29:5[5-9]$", timer);

        Runtime.Run(5f);
        Assert.NotEqual(timer, Label("m_timerText"));
        Assert.StartsWith("29:5", Label("m_timerText"));
    }

    [Fact]
    public void BuyingLivesFillsThemForTheirPriceOrOpensTheGoldShop()
    {
        StartWith(0, 100);
        // From 100 gold, refilling to 5 lives costs 50 and leaves 50. With only 40 gold, the same
        // click opens the gold shop and spends nothing.
        OpenOutOfLives().OnClickBuyLives();
        Assert.Equal(5, Lives);
        Assert.Equal(50, Gold);

        StartWith(0, 40);
        OpenOutOfLives().OnClickBuyLives();
        Assert.Equal(UserInterfaceStates.ShopGoldbarUIScreen, Manager.CURRENT_UI.UI_STATE);
        Assert.Equal(40, Gold);
    }

    [Fact]
    public void ARewardedAdAddsOneLife()
    {
        StartWith(0, 0);
        // The ad is logged under the Out_of_Lives placement, and its single life is credited
        // within the next simulated second.
        OpenOutOfLives().OnClickWatchAds();
        Runtime.Run(1f);

        Assert.Contains("[IronSource] showRewardedVideo Out_of_Lives", Log);
        Assert.Equal(1, Lives);
    }

    [Fact]
    public void AskingFriendsClosesThePopUpAndOpensTheInbox()
    {
        StartWith(0, 0);
        OpenOutOfLives().OnClickAskFriends();
        Runtime.Run(0.5f);

        Assert.Null(Screen<RYUIScreenNoMoreLives>(UserInterfaceStates.GetMoreLivesPopUp));
        Assert.Equal(UserInterfaceStates.NewInboxScreen, Manager.CURRENT_UI.UI_STATE);
    }

    [Fact]
    public void InASpecialEventItsOwnPopUpRefillsTheEventsLives()
    {
        StartWith(0, 100);
        PlayerPrefs.SetInt("SpecialEventEnergy", 0);
        RYSpecialEventManager.SharedInstance().IS_SPECIAL_EVENT_SCREEN = true;
        Manager.DisplayUserInterface(UserInterfaceStates.GetMoreLivesPopUp);
        Runtime.Run(1f);

        Screen<RYUIScreenNoMoreLivesForSpecialEvents>(UserInterfaceStates.GetMoreLivesPopUp).OnClickBuyLives();

        // Only the event's own energy is refilled to 5. Normal lives stay at 0, while the same 50
        // gold is spent.
        Assert.Equal(5, RYSpecialEventEnergyController.SharedInstance().GetCurrentEnergy());
        Assert.Equal(0, Lives);
        Assert.Equal(50, Gold);
    }

    [Fact]
    public void AFailedEventLevelAfterAMoveTakesAnEventLifeFromTheStart()
    {
        StartWith(5, 0);
        PlayerPrefs.SetInt("SpecialEventEnergy", 3);
        RYSpecialEventManager.SharedInstance().IS_SPECIAL_EVENT_SCREEN = true;
        RYGamePlayer.SharedInstance().USER_MADE_MOVE = true;
        Manager.DisplayUserInterface(UserInterfaceStates.LevelFail);
        Runtime.Run(1f);

        // From 3 event lives the failure leaves 2, and the normal 5 lives are untouched.
        Assert.Equal(2, RYSpecialEventEnergyController.SharedInstance().GetCurrentEnergy());
        Assert.Equal(5, Lives);
        Assert.Contains("Failing an event level costs one of the event's lives.", Texts());
    }

    [Fact]
    public void TheLevelMapAndTheGameReplaceTheOpenScreens()
    {
        StartWith(5, 0);
        Manager.DisplayUserInterface(UserInterfaceStates.LevelFail);
        Runtime.Run(1f);
        Screen<RYUIScreenLevelFailed>(UserInterfaceStates.LevelFail).OnClickTryAgain();
        Runtime.Run(1f);
        Manager.DisplayUserInterface(UserInterfaceStates.LevelFail);
        Runtime.Run(1f);
        int before = Log.Length;

        Screen<RYUIScreenLevelFailed>(UserInterfaceStates.LevelFail).OnBackButtonClick();
        Runtime.Run(2f);

        // After Back from the second level failed screen, the level map is the only
        // RYUserInterface left in the scene, and the chain runs again to eNone.
        Assert.Equal(new[] { UserInterfaceStates.LevelMap }, Runtime.AllObjects().Select(go => go.GetComponent<RYUserInterface>()).Where(ui => ui != null).Select(ui => ui.UI_STATE));
        Assert.Contains("PrePointerChecks : eNone", Log.Substring(before));
    }
}
