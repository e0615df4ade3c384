using System.Linq;
using Remy.UserInterface;
using UnityEngine;
using UnityEngine.StandIn;
using Xunit;

public class ChefScreenTests : GameTest
{
    RYChefDescriptionScreen Chefs { get { return (RYChefDescriptionScreen)RYUserInterfaceManager.SharedInstance().GetAnyUSerInterfaceInHierarchy(UserInterfaceStates.ChefDescriptionScreen); } }

    public ChefScreenTests()
    {
        Restart(() =>
        {
            ClaimedToday();
            PlayerPrefs.SetString("UserName", "Remy");
        });
        Runtime.Run(2f);
        RYUserInterfaceManager.SharedInstance().DisplayUserInterface(UserInterfaceStates.ChefDescriptionScreen);
        Runtime.Run(2f);
    }

    static string[] RingNames()
    {
        return Runtime.AllObjects().Where(go => go.activeInHierarchy && go.name == "mChefNameText").Select(go => go.GetComponent<TMPro.TextMeshProUGUI>().text)
            .Where(t => t != null && t != "Coming soon").ToArray();
    }

    static RYRingController Ring(string chefName)
    {
        return Runtime.AllObjects().Where(go => go.activeInHierarchy).Select(go => go.GetComponent<RYRingController>()).First(r => r != null && r.mChefNameText.text == chefName);
    }

    [Fact]
    public void TheScreenOpensOnVeggiesWithTheirChefsInUnlockOrder()
    {
        Assert.Equal("Chefs", Chefs.m_ChefsText.text);
        Assert.Equal(new[] { "Leo", "Carrot" }, RingNames());
    }

    [Fact]
    public void ACategoryButtonPagesToItsChefsAndASecondTapIsIgnored()
    {
        Chefs.OnClickRedButton();
        Runtime.Run(1f);
        Assert.Equal(new[] { "Bob", "Cherry", "Mango" }, RingNames());

        Chefs.OnClickRedButton();
        Chefs.OnClickBrownButton();
        Runtime.Run(1f);
        Assert.Equal(new[] { "Paprika", "Saffron" }, RingNames());
    }

    [Fact]
    public void ARingOpensItsChefAndBackStepsBackToThePage()
    {
        Ring("Leo").OnClickRing();
        Runtime.Run(1f);
        Assert.Equal("Leo", Chefs.m_ChefsText.text);
        Assert.True(Chefs.mChefUpgradeUI.gameObject.activeSelf);
        Assert.Equal(1, PlayerPrefs.GetInt("ChefDisplayedOnce_201"));

        Chefs.OnClickBackButton();
        Assert.False(Chefs.mChefUpgradeUI.gameObject.activeSelf);
        Assert.Equal(new[] { "Leo", "Carrot" }, RingNames());
    }

    [Fact]
    public void CloseReturnsToTheLevelMap()
    {
        Chefs.OnPressedCloseButton(false);
        Runtime.Run(1f);

        Assert.Null(Chefs);
        Assert.Equal(UserInterfaceStates.LevelMap, RYUserInterfaceManager.SharedInstance().CURRENT_UI.UI_STATE);
    }
}
