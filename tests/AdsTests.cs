/*
 * Checks ad availability and the show flow through RYAdsManager and the IronSource mediation
 * manager. Daily caps and last-shown times are seeded directly in PlayerPrefs, and each timestamp
 * is a DateTime.ToBinary value stored as text.
 */
using System;
using Remy;
using UnityEngine;
using UnityEngine.StandIn;
using Xunit;

public class AdsTests : GameTest
{
    static bool Available(AdsType type, AdsDisplayArea area)
    {
        return RYAdsManager.SharedInstance().IsAdsAvailable(type, area);
    }

    [Fact]
    public void ARewardedAdNeedsTheBandTheDailyCapAndTheTimeGap()
    {
        // A fresh player at the starting level can be offered a spin-wheel rewarded video.
        Assert.True(Available(AdsType.eRewardedVideo, AdsDisplayArea.eSpinWheel));

        // Three views today reach the cap for the current band; at level 51 the same count is
        // allowed again, so the cap depends on the level band.
        PlayerPrefs.SetInt("Ads_PerDayViewCount", 3);
        Assert.False(Available(AdsType.eRewardedVideo, AdsDisplayArea.eSpinWheel));
        SetLevel(51);
        Assert.True(Available(AdsType.eRewardedVideo, AdsDisplayArea.eSpinWheel));

        // A show one minute ago falls inside the required gap and one three minutes ago falls
        // outside it, so the gap lies between the two.
        PlayerPrefs.SetString("Ads_LastShownTime_inSpinWheel", DateTime.Now.AddMinutes(-1).ToBinary().ToString());
        Assert.False(Available(AdsType.eRewardedVideo, AdsDisplayArea.eSpinWheel));
        PlayerPrefs.SetString("Ads_LastShownTime_inSpinWheel", DateTime.Now.AddMinutes(-3).ToBinary().ToString());
        Assert.True(Available(AdsType.eRewardedVideo, AdsDisplayArea.eSpinWheel));
    }

    [Fact]
    public void DailyLoginAdsSkipTheCaps()
    {
        PlayerPrefs.SetInt("Ads_PerDayViewCount", 3);

        // The daily login area is still offered with the day's count at its cap.
        Assert.False(Available(AdsType.eRewardedVideo, AdsDisplayArea.eSpinWheel));
        Assert.True(Available(AdsType.eRewardedVideo, AdsDisplayArea.eDailyLogin));
    }

    [Fact]
    public void InterstitialsWaitForTheirLevelBand()
    {
        // Interstitials are refused at the starting level and allowed at level 10.
        Assert.False(Available(AdsType.eInterstitial, AdsDisplayArea.eInterestitialInIAPScreen));
        SetLevel(10);
        Assert.True(Available(AdsType.eInterstitial, AdsDisplayArea.eInterestitialInIAPScreen));
    }

    [Fact]
    public void ARewardedVideoIsShownAndRewardsOnce()
    {
        int calls = 0;
        bool rewarded = false, failed = true;
        RYAdsManager.SharedInstance().ShowAdsForType(AdsType.eRewardedVideo, (response, value) =>
        {
            calls++;
            rewarded = response;
            failed = value;
        }, AdsDisplayArea.eSpinWheel, "Spin_Wheel");
        // The callback has not run straight after the request; the SDK's reply only arrives while
        // simulated time runs below.
        Assert.Equal(0, calls);

        Runtime.Run(2f);

        Assert.Contains("[IronSource] showRewardedVideo Spin_Wheel", Log);
        // The SDK's messages reach the object named IronSourceEvents; the manager stays on the kept controller.
        Assert.NotNull(GameObject.Find("IronSourceEvents").GetComponent<IronSourceEvents>());
        Assert.Same(RYUtilityManagerController.GetController().transform, RYAdsIronSourceMediationManager.SharedInstance().transform.parent);
        // The callback fires exactly once, with response true and the second flag false.
        Assert.Equal(1, calls);
        Assert.True(rewarded);
        Assert.False(failed);
    }

    [Fact]
    public void AnInterstitialCountsAgainstItsCapAndReportsWhenClosed()
    {
        SetLevel(10);
        bool? rewarded = null;
        RYAdsManager.SharedInstance().ShowAdsForType(AdsType.eInterstitial, (response, value) => rewarded = response,
            AdsDisplayArea.eInterestitialInIAPScreen, "IAP");

        // The day's count rises when the ad is requested, so at level 10 this area's cap of one is
        // used up before the ad even closes, and the close reports no reward.
        Assert.Equal(1, PlayerPrefs.GetInt("Ads_PerDayViewCountFor_INTER_AdsInIap"));
        Assert.False(Available(AdsType.eInterstitial, AdsDisplayArea.eInterestitialInIAPScreen));
        Runtime.Run(0.1f);
        Assert.False(rewarded);
    }

    [Fact]
    public void DayCountsResetOnlyAtTheStartOfABand()
    {
        // A count of 3 and a last-shown time are seeded. At level 2 ResetDayCounts keeps both,
        // while at level 1, the start of a band, it zeroes the count and deletes the timestamp
        // key.
        PlayerPrefs.SetInt("Ads_PerDayViewCountForAskLife", 3);
        PlayerPrefs.SetString("Ads_LastShownTime_inAskLife", DateTime.Now.ToBinary().ToString());
        SetLevel(2);
        RYAdsIronSourceMediationManager.SharedInstance().ResetDayCounts();
        Assert.Equal(3, PlayerPrefs.GetInt("Ads_PerDayViewCountForAskLife"));

        SetLevel(1);
        RYAdsIronSourceMediationManager.SharedInstance().ResetDayCounts();
        Assert.Equal(0, PlayerPrefs.GetInt("Ads_PerDayViewCountForAskLife"));
        Assert.False(PlayerPrefs.HasKey("Ads_LastShownTime_inAskLife"));
    }

    [Fact]
    public void InterstitialsLoadFromTheRequiredLevel()
    {
        // At the starting level no load request reaches the SDK, and at level 10 one does.
        RYAdsIronSourceMediationManager.SharedInstance().loadInterestitialAds();
        Assert.DoesNotContain("loadInterstitial", Log);

        SetLevel(10);
        RYAdsIronSourceMediationManager.SharedInstance().loadInterestitialAds();
        Assert.Contains("[IronSource] loadInterstitial", Log);
    }
}
