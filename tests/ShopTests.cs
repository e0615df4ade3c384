/*
 * Tests the gold shop and the offers screen opened as RobinHoodDialogue. They cover which cells
 * are listed, their prices and labels, what is credited once BillingStandIn.Paid is true, the
 * offer countdown, and the purchase failed and successful dialogues. Cells collects the active
 * RYUIScreenIAPCells in hierarchy order, so indexes follow their order on screen.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Remy;
using Remy.UserInterface;
using UnityEngine;
using UnityEngine.StandIn;
using Xunit;

public class ShopTests : GameTest
{
    static RYUserConfigManager Config { get { return RYUserConfigManager.SharedInstance(); } }

    static List<RYUIScreenIAPCells> Cells()
    {
        return Runtime.AllObjects().Where(go => go.activeInHierarchy).Select(go => go.GetComponent<RYUIScreenIAPCells>()).Where(c => c != null).ToList();
    }

    static void Open(UserInterfaceStates state)
    {
        RYUserInterfaceManager.SharedInstance().DisplayUserInterface(state);
        Runtime.Run(1f);
    }

    [Fact]
    public void TheGoldShopShowsItsPacksAndTheFirstPurchaseBonusUntilThePackIsBought()
    {
        Open(UserInterfaceStates.ShopGoldbarUIScreen);
        Assert.Equal(3, Cells().Count);
        Assert.Contains("|50|6 元|", Texts());
        // Pack 2 shows its 100 gold first purchase bonus until its IAP id is recorded; the
        // relaunch below checks that the bonus is then gone.
        Assert.Contains("|300|30 元|+100 gold|First purchase bonus|", Texts());
        Assert.Contains("Gold combo|500|68 元|Popular|2|2|1H", Texts());

        // AddIAPID runs in the prepare step, before the new RYUserInterfaceManager is created, so
        // the shop sees the purchase when it first builds its cells.
        Restart(() => { ClaimedToday(); Config.AddIAPID("gold_pack_2"); });
        Open(UserInterfaceStates.ShopGoldbarUIScreen);
        Assert.DoesNotContain("+100 gold", Texts());
    }

    [Fact]
    public void APackIsCreditedOnlyWhenTheStoreReportsItPaid()
    {
        Open(UserInterfaceStates.ShopGoldbarUIScreen);
        Cells()[1].OnClickIAP();
        Runtime.Run(0.1f);
        // Unpaid, the store call for hms_gold_pack_2 is logged and no gold is credited.
        Assert.Contains("[Billing] payNew {productId: hms_gold_pack_2, paid: False}", Log);
        Assert.Equal(0, Config.GetUserBalance(CurrencyType.eGoldBars));

        BillingStandIn.Paid = true;
        Cells()[1].OnClickIAP();
        Runtime.Run(0.1f);
        // The first paid purchase of pack 2 credits 300 plus the 100 bonus, giving 400. A second
        // purchase credits only 300, giving 700.
        Assert.Equal(400, Config.GetUserBalance(CurrencyType.eGoldBars));
        Cells()[1].OnClickIAP();
        Runtime.Run(0.1f);
        Assert.Equal(700, Config.GetUserBalance(CurrencyType.eGoldBars));

        Cells()[2].OnClickIAP();
        Runtime.Run(0.1f);
        // The combo at index 2 adds 500 gold (700 to 1200), two color bombs, two swappers and
        // unlimited lives.
        Assert.Equal(1200, Config.GetUserBalance(CurrencyType.eGoldBars));
        Assert.Equal(2, Config.GetUserInGameBoosterCount(VirtualPurchaseItems.eColorBomb));
        Assert.Equal(2, Config.GetUserInGameBoosterCount(VirtualPurchaseItems.eSwapper));
        Assert.True(RYUnlimitedLivesManager.SharedInstance().IsUnlimitedLivesEnabled());
    }

    [Fact]
    public void TheOffersCountDownAndAnOfferThatIsOverIsNotListed()
    {
        Restart(() =>
        {
            ClaimedToday();
            // Offer 72 is stored as started one second short of 72 hours ago, and offer 73 as
            // started 25 hours ago, both as DateTime.ToBinary strings.
            PlayerPrefs.SetString("OfferStart_72", DateTime.Now.AddHours(-72).AddSeconds(1).ToBinary().ToString());
            PlayerPrefs.SetString("OfferStart_73", DateTime.Now.AddHours(-25).ToBinary().ToString());
        });
        Open(UserInterfaceStates.RobinHoodDialogue);
        Assert.Equal(2, Cells().Count);
        Assert.Matches(@"\|Offer ends in\|47:59:5\d\|", Texts());

        // The countdown is measured against the system clock, so real time has to pass before a
        // frame is run.
        System.Threading.Thread.Sleep(1100);
        Runtime.Run(0.1f);
        Assert.Contains("|Offer ends in|Time is up|", Texts());
    }

    [Fact]
    public void BuyingAnOfferUnpaidOrOfflineEndsInThePurchaseFailedDialogue()
    {
        Open(UserInterfaceStates.RobinHoodDialogue);
        Cells()[0].OnClickRobinhoodIAPIAP();
        Runtime.Run(0.5f);
        Assert.Contains("[Billing] payNew {productId: offer_gold_boosters, paid: False}", Log);
        Assert.Contains("Purchase failed", Texts());
        Assert.Equal(0, Config.GetUserBalance(CurrencyType.eGoldBars));

        Restart(ClaimedToday);
        // With Runtime.Offline set, the purchase fails before any store call, so offer_stars never
        // reaches the log.
        Runtime.Offline = true;
        Open(UserInterfaceStates.RobinHoodDialogue);
        Cells()[2].OnClickRobinhoodIAPIAP();
        Runtime.Run(0.5f);
        Assert.Contains("Purchase failed", Texts());
        Assert.DoesNotContain("offer_stars", Log);
    }

    [Fact]
    public void APaidOfferCreditsItsRewardsAndLeavesTheOffers()
    {
        Open(UserInterfaceStates.RobinHoodDialogue);
        BillingStandIn.Paid = true;
        Cells()[0].OnClickRobinhoodIAPIAP();
        Runtime.Run(0.5f);
        // Offer 0 credits 300 gold, two color bombs, one smasher and unlimited lives. Buying
        // whichever offer is first after that adds 100 gold, 20 stars and chef 203, and leaves a
        // single offer.
        Assert.Equal(300, Config.GetUserBalance(CurrencyType.eGoldBars));
        Assert.Equal(2, Config.GetUserInGameBoosterCount(VirtualPurchaseItems.eColorBomb));
        Assert.Equal(1, Config.GetUserInGameBoosterCount(VirtualPurchaseItems.eSmasher));
        Assert.True(RYUnlimitedLivesManager.SharedInstance().IsUnlimitedLivesEnabled());
        Assert.Contains("Purchase successful", Texts());

        Cells()[0].OnClickRobinhoodIAPIAP();
        Runtime.Run(0.5f);
        Assert.Equal(400, Config.GetUserBalance(CurrencyType.eGoldBars));
        Assert.Equal(20, Config.GetUserBalance(CurrencyType.eStars));
        Assert.True(RYChefDetailManager.SharedInstance().IsCharacterUnlocked(203));
        Assert.True(RYSpecialOfferManagerBundle.SharedInstance().IS_CHEF_BUNDLE_PURCHASED_LAST);
        Assert.Single(RYSpecialOfferManagerBundle.SharedInstance().GetCurrentOffers());
    }

    [Fact]
    public void ABoosterOfferWithoutRewardsShowsItsStars()
    {
        // The cell is built directly from an OFFER_DETAILS with no screen around it. Its labels
        // still count in Texts because the new object is active.
        var offer = new RYSpecialOfferManagerBundle.OFFER_DETAILS
        {
            mOfferType = RYSpecialOfferManagerBundle.OfferType.eStarPackWithBoosters, mOfferName = "offer_stars", mStarCount = 50,
            m_OfferEndTime = DateTime.Now.AddHours(1),
        };
        GameObject cell = new GameObject("RYUIScreenIAPCells", typeof(RectTransform));
        cell.AddComponent<RYUIScreenIAPCells>().InitializeRobinhoodCells(offer);

        Assert.Contains("50|Star sale", Texts());
    }

    [Fact]
    public void APayersChainShowsTheOffersAndGoesOnWhenTheyClose()
    {
        // A stored IAP total is expected to send the start-up chain to the offers screen. Closing
        // that screen and the next one lets the chain reach eAchievementsAutoOpen.
        Restart(() => { ClaimedToday(); PlayerPrefs.SetFloat("Analytics_IAPTotalCost", 5f); });
        Runtime.Run(3f);
        RYUserInterface offers = RYUserInterfaceManager.SharedInstance().CURRENT_UI;
        Assert.IsType<RYUIScreenRobinHoodOffers>(offers);
        Assert.Equal(3, Cells().Count);

        offers.OnBackButtonClick();
        Runtime.Run(2f);
        RYUserInterfaceManager.SharedInstance().CURRENT_UI.OnBackButtonClick();
        Runtime.Run(2f);
        Assert.Contains("PrePointerChecks : eAchievementsAutoOpen", Log);
    }
}
