/*
 * Drives the spin wheel through a free spin, spins priced in rising amounts of gold, the gold shop
 * when gold runs short, the spin achievement, the booster pile, forced gift boxes, ad spins and
 * the timed free spin. The constructor relaunches with a named player, and Open sets the gold
 * balance before showing the wheel. Spin clicks the spin button twice, one simulated second apart,
 * then waits three more. Results are read from the spinWheelReward and goldSink log lines and from
 * the config manager's counters.
 */
using System.Linq;
using System.Text.RegularExpressions;
using Remy;
using Remy.UserInterface;
using UnityEngine;
using UnityEngine.StandIn;
using Xunit;

public class SpinWheelTests : GameTest
{
    static RYUISpinWheel Wheel { get { return (RYUISpinWheel)RYUserInterfaceManager.SharedInstance().GetAnyUSerInterfaceInHierarchy(UserInterfaceStates.SpinWheel); } }

    static long Gold { get { return RYUserConfigManager.SharedInstance().GetUserBalance(CurrencyType.eGoldBars); } }

    public SpinWheelTests()
    {
        // This runs after the base constructor's launch and replaces it, so every test here starts
        // from a named player's fresh launch.
        Restart(() =>
        {
            ClaimedToday();
            PlayerPrefs.SetString("UserName", "Remy");
        });
        Runtime.Run(2f);
    }

    static RYUISpinWheel Open(long gold)
    {
        RYUserConfigManager.SharedInstance().SetUserBalance(CurrencyType.eGoldBars, gold);
        RYUserInterfaceManager.SharedInstance().DisplayUserInterface(UserInterfaceStates.SpinWheel);
        Runtime.Run(1f);
        return Wheel;
    }

    void Spin()
    {
        Wheel.OnClickSpinButton();
        Runtime.Run(1f);
        Wheel.OnClickSpinButton();
        Runtime.Run(3f);
    }

    [Fact]
    public void AFreeSpinLandsOnAPrizeAndCreditsIt()
    {
        Open(0);
        Assert.Contains("Spin", Texts());
        Spin();

        // The prize is random, so the test reads the logged item and checks the balance it should
        // change. Lives are expected to be full at 5, and any other item name is checked against
        // the sum of the four booster counts.
        Match reward = Regex.Match(Log, @"spinWheelReward \{itemName: (\w+), count: (\d+)\}");
        Assert.True(reward.Success);
        int count = int.Parse(reward.Groups[2].Value);
        switch (reward.Groups[1].Value)
        {
            case "gold": Assert.Equal(count, Gold); break;
            case "star": Assert.Equal(count, RYUserConfigManager.SharedInstance().GetUserBalance(CurrencyType.eStars)); break;
            case "lives": Assert.Equal(5, RYEnergyController.SharedInstance().GetCurrentEnergy()); break;
            case "jackpot": Assert.Contains("spinWheelCombo", Log); break;
            default: Assert.Equal(count, new[] { VirtualPurchaseItems.eSmasher, VirtualPurchaseItems.eSwapper, VirtualPurchaseItems.eColorBomb, VirtualPurchaseItems.eMagicWand }
                .Sum(b => RYUserConfigManager.SharedInstance().GetUserInGameBoosterCount(b))); break;
        }
        Assert.Equal(1, RYUserConfigManager.SharedInstance().GetTotalSpinButtonCount());
    }

    [Fact]
    public void AfterTheFreeSpinASpinCostsItsRisingGoldPrice()
    {
        Open(1000);
        Spin();
        Wheel.OnClickEmptyObject();
        Runtime.Run(1.5f);
        // After the free spin the next spin is priced at 20 gold; once that spin is paid, the
        // shown price becomes 30.
        Assert.Contains("20", Texts());
        long before = Gold;

        Spin();

        Assert.Contains("[deltaDNA] goldSink {amount: 20, fromLocation: Spin wheel", Log);
        Assert.Equal(1, RYUserConfigManager.SharedInstance().GetGoldStopButtonCount());
        Wheel.OnClickEmptyObject();
        Runtime.Run(1.5f);
        Assert.Contains("30", Texts());
        // The prize may itself be gold, so the test checks only that the balance fell by no more
        // than the 20 spent.
        Assert.True(Gold >= before - 20);
    }

    [Fact]
    public void WithTooLittleGoldTheSpinButtonOpensTheGoldShop()
    {
        // Stop and free spin counts of 1 mark the free spin as used, so with 5 gold the spin
        // button opens the gold shop and leaves the 5 untouched.
        RYUserConfigManager.SharedInstance().SetStopButtonCount(1);
        RYUserConfigManager.SharedInstance().SetFreeSpinCount(1);
        Open(5);

        Wheel.OnClickSpinButton();

        Assert.Equal(UserInterfaceStates.ShopGoldbarUIScreen, RYUserInterfaceManager.SharedInstance().CURRENT_UI.UI_STATE);
        Assert.Equal(5, Gold);
    }

    [Fact]
    public void EachSpinCountsForTheSpinAchievement()
    {
        // Five earlier spins are recorded before the wheel opens, and after one more the
        // achievement reports one level reached and a progress of 5.
        RYUserConfigManager.SharedInstance().SetTotalSpinButtonCount(5);
        Open(0);
        Spin();

        Assert.Equal(5, RYAchievementManager.SharedInstance().GetAchievementCurrentProgress(AchievementId.eSpinWheelSpinCount));
        Assert.Equal(1, RYAchievementManager.SharedInstance().GetAchievedAndClaimedCount(AchievementId.eSpinWheelSpinCount).AchievedCountPerAchievement);
    }

    [Fact]
    public void TheBoosterPileGivesNoneOfTheOnlyBoosterThePlayerHolds()
    {
        RYUserConfigManager.SharedInstance().SetUserInGameBoosterCount(VirtualPurchaseItems.eSmasher, 10, true);
        RYUISpinWheel wheel = Open(0);
        // The private draw is invoked through reflection 40 times. With smashers the only booster
        // held, no draw may return ePicker.
        var draw = typeof(RYUISpinWheel).GetMethod("GetBoosterToCreditFromBoosterPile", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic);

        for (int i = 0; i < 40; i++)
        {
            Assert.NotEqual(SpinRewards.ePicker, (SpinRewards)draw.Invoke(wheel, null));
        }
    }

    [Fact]
    public void BackClosesTheWheel()
    {
        Open(0).OnBackButtonClick();
        Runtime.Run(0.5f);

        Assert.Null(Wheel);
    }

    [Fact]
    public void TheChurnRulesForceTheGiftBoxAndItsComboIsCredited()
    {
        // Five stored levels plus SpinnerAutoOpenType 2 are expected to force the gift box, whose
        // combo credits 20 gold.
        SetLevel(6);
        PlayerPrefs.SetInt("SpinnerAutoOpenType", 2);
        Open(0);
        Spin();

        Assert.Contains("spinWheelReward {itemName: giftbox", Log);
        Assert.Equal(20, Gold);
        Assert.Equal(1, RYUserConfigManager.SharedInstance().GetStopButtonCount());
    }

    [Fact]
    public void AGiftBoxWonWithNoLivesLeftGivesUnlimitedLives()
    {
        SetLevel(6);
        PlayerPrefs.SetInt("SpinnerAutoOpenType", 2);
        // With 0 lives the same forced gift box is expected to grant unlimited lives.
        PlayerPrefs.SetInt("Energy", 0);
        Open(0);
        Spin();

        Assert.True(RYUnlimitedLivesManager.SharedInstance().IsUnlimitedLivesEnabled());
    }

    [Fact]
    public void PastTheAdLevelWithTheFreeSpinUsedTheWheelOffersAnAdSpinThatTakesNoGold()
    {
        // At level 12 with the free spin used, the first click is expected to play a rewarded ad
        // instead of charging, so the following spin logs no goldSink.
        SetLevel(12);
        RYUserConfigManager.SharedInstance().SetStopButtonCount(1);
        RYUserConfigManager.SharedInstance().SetFreeSpinCount(1);
        Open(100);
        Assert.Contains("Watch an ad for a free spin", Texts());

        Wheel.OnClickSpinButton();
        Runtime.Run(2f);
        Assert.Contains("[IronSource] showRewardedVideo", Log);
        Spin();

        Assert.Contains("spinWheelReward {itemName: giftbox", Log);
        Assert.Equal(1, RYUserConfigManager.SharedInstance().GetStopButtonCount());
        Assert.DoesNotContain("goldSink", Log);
    }

    [Fact]
    public void OnceTheTargetTimeHasPassedTheNextStartOffersAFreeSpinAtTheFirstPrice()
    {
        Restart(() =>
        {
            ClaimedToday();
            PlayerPrefs.SetString("UserName", "Remy");
            // These values are written before the launch, so start-up sees a target time one
            // minute past. It is expected to offer a free spin, after which the price returns to
            // 20.
            PlayerPrefs.SetInt("timer_Completed", 1);
            RYUserConfigManager.SharedInstance().SetStopButtonCount(3);
            RYUserConfigManager.SharedInstance().SetFreeSpinCount(1);
            RYUserConfigManager.SharedInstance().SetGoldStopButtonCount(2);
            PlayerPrefs.SetString("SpinWheelTargetTime", System.DateTime.Now.AddMinutes(-1).ToBinary().ToString());
        });
        Runtime.Run(2f);
        Assert.True(RYDailySpinManager.SharedInstance().IsSpinAvailableToday());
        Open(1000);
        Spin();

        Assert.DoesNotContain("goldSink", Log);
        Assert.False(RYDailySpinManager.SharedInstance().IsSpinAvailableToday());
        Wheel.OnClickEmptyObject();
        Runtime.Run(1.5f);
        Assert.Contains("20", Texts());
    }
}
