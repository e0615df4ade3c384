/*
 * Drives the chef description screen. The constructor restarts with today's claim done and a user
 * name set, then runs the clock on both sides of opening the screen, so each test starts on the
 * open screen. Chefs looks the screen up in the UI hierarchy on every read, so it gives null once
 * the screen is closed. RingNames lists the visible chef names, leaving out "Coming soon"
 * placeholders, and Ring finds an active ring by its chef name.
 */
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
        // The first tap pages to the red category's three chefs once the 1 s run lets the page
        // settle.
        Chefs.OnClickRedButton();
        Runtime.Run(1f);
        Assert.Equal(new[] { "Bob", "Cherry", "Mango" }, RingNames());

        // A repeat tap on the category already shown is ignored, and brown then pages to its own
        // chefs.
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
        // Opening a chef stores ChefDisplayedOnce_ plus the chef's id, 201 here, set to 1.
        Assert.Equal(1, PlayerPrefs.GetInt("ChefDisplayedOnce_201"));

        // Back hides the upgrade panel at once, with no run needed, and restores the page that was
        // shown before.
        Chefs.OnClickBackButton();
        Assert.False(Chefs.mChefUpgradeUI.gameObject.activeSelf);
        Assert.Equal(new[] { "Leo", "Carrot" }, RingNames());
    }

    [Fact]
    public void CloseReturnsToTheLevelMap()
    {
        Chefs.OnPressedCloseButton(false);
        Runtime.Run(1f);

        // Chefs is null because the screen is no longer in the hierarchy.
        Assert.Null(Chefs);
        Assert.Equal(UserInterfaceStates.LevelMap, RYUserInterfaceManager.SharedInstance().CURRENT_UI.UI_STATE);
    }

    static long Stars { get { return RYUserConfigManager.SharedInstance().GetUserBalance(Remy.CurrencyType.eStars); } }

    [Fact]
    public void AtItsLevelTheChefTutorialGuidesTheUpgradeToItsEndAndCloses()
    {
        // Restarting at level 7 makes the chef tutorial start when the screen opens.
        Restart(() =>
        {
            ClaimedToday();
            PlayerPrefs.SetString("UserName", "Remy");
            SetLevel(7);
        });
        Runtime.Run(2f);
        RYUserInterfaceManager.SharedInstance().DisplayUserInterface(UserInterfaceStates.ChefDescriptionScreen);
        Runtime.Run(2f);
        Assert.Equal("Tap your chef to see what it can do!", RYUserInterfaceManager.SharedInstance().mTutorials.m_TutorialText.text);

        Ring("Leo").OnClickRing();
        Runtime.Run(1f);
        // Each overlay tap advances the tutorial one step, first to the upgrade hint and finally
        // to its close.
        RYUserInterfaceManager.SharedInstance().mTutorials.OnClickOverlay();
        Assert.Equal("Tap Upgrade to raise your chef's level with stars.", RYUserInterfaceManager.SharedInstance().mTutorials.m_TutorialText.text);
        Chefs.mChefUpgradeUI.OnClickUpgradeButton();
        Runtime.Run(1.5f);
        RYUserInterfaceManager.SharedInstance().mTutorials.OnClickOverlay();
        Runtime.Run(1f);

        Assert.Null(Chefs);
        // The guided upgrade raises Leo to level 2 and leaves zero stars, and the tutorial's end
        // both closes the screen and clears the current tutorial.
        Assert.Equal(2, RYUserConfigManager.SharedInstance().GetChefUpgradeLevel(Remy.ChefType.eLeo));
        Assert.Equal(0, Stars);
        Assert.Null(RYTutorialManager.SharedInstance().CURRENT_TUTORIAL);
    }

    [Fact]
    public void TheUpgradeButtonUpgradesForTheShownStarsOrOpensTheStarShop()
    {
        // 30 stars are short of the cost, so the button opens the star shop and spends nothing.
        // With 100 stars the upgrade costs 40 (100 - 60 = 40), and the next one shows a cost of
        // 80.
        RYUserConfigManager.SharedInstance().SetUserBalance(Remy.CurrencyType.eStars, 30);
        Ring("Leo").OnClickRing();
        Runtime.Run(1f);
        Chefs.mChefUpgradeUI.OnClickUpgradeButton();
        Assert.Equal(UserInterfaceStates.ShopStarUIScreen, RYUserInterfaceManager.SharedInstance().CURRENT_UI.UI_STATE);
        Assert.Equal(30, Stars);

        RYUserConfigManager.SharedInstance().SetUserBalance(Remy.CurrencyType.eStars, 100);
        Chefs.mChefUpgradeUI.OnClickUpgradeButton();
        Assert.Equal(60, Stars);
        Assert.Equal("Level 2", Chefs.mChefUpgradeUI.mChefLevelText.text);
        Assert.Equal("Upgrade for 80", Chefs.mChefUpgradeUI.mUpgradeCostText.text);
    }
}
