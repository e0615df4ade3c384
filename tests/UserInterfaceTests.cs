/*
 * Checks the manager's screen stack: the level map is on top after start-up, and Back on a shown
 * screen destroys it and leaves another screen on top.
 */
using Remy.UserInterface;
using UnityEngine.StandIn;
using Xunit;

public class UserInterfaceTests : GameTest
{
    [Fact]
    public void TheStartShowsTheLevelMap()
    {
        Assert.Equal(UserInterfaceStates.LevelMap, RYUserInterfaceManager.SharedInstance().CURRENT_UI.UI_STATE);
    }

    [Fact]
    public void BackClosesTheTopScreenAndTheOneBelowIsOnTopAgain()
    {
        RYUserInterfaceManager manager = RYUserInterfaceManager.SharedInstance();
        manager.DisplayUserInterface(UserInterfaceStates.SpinWheel);
        RYUserInterface wheel = manager.CURRENT_UI;
        Assert.Same(wheel, manager.GetAnyUSerInterfaceInHierarchy(UserInterfaceStates.SpinWheel));

        wheel.OnBackButtonClick();
        Runtime.Run(0.5f);

        // Unity's overloaded == reports a destroyed object as null, which Assert.Null would miss
        // because the reference itself is still held.
        Assert.True(wheel == null);
        Assert.NotEqual(UserInterfaceStates.SpinWheel, manager.CURRENT_UI.UI_STATE);
        Assert.Null(manager.GetAnyUSerInterfaceInHierarchy(UserInterfaceStates.SpinWheel));
    }
}
