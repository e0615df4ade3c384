using System;
using Remy;

/// <summary>
/// The screens' entry to ads: it hands each request to RYAdsIronSourceMediationManager, and keeps
/// the spin wheel's ad flags.
/// </summary>
public class RYAdsManager
{
    static RYAdsManager mGlobalRef;

    public bool IS_SPINWHEEL_ADS_NOT_SHOWN { get; set; }

    public bool IS_FREE_TRAIL_OVER { get; set; }

    public bool IS_SPINWHEEL_ADS_TAP { get; set; }

    public static RYAdsManager SharedInstance()
    {
        if (mGlobalRef == null)
        {
            mGlobalRef = new RYAdsManager();
        }
        return mGlobalRef;
    }

    public bool IsAdsAvailable(AdsType adsType, AdsDisplayArea adsDisplayArea)
    {
        switch (adsType)
        {
            case AdsType.eRewardedVideo:
                return RYAdsIronSourceMediationManager.SharedInstance().isAdsAvailable(adsDisplayArea);
            case AdsType.eInterstitial:
                return RYAdsIronSourceMediationManager.SharedInstance().isInterestitialAdsAvailable(adsDisplayArea);
        }
        return false;
    }

    /// <summary>
    /// The handler hears (response, value): response true when the ad was watched to its reward,
    /// value true when it could not be shown.
    /// </summary>
    public void ShowAdsForType(AdsType adsType, Action<bool, bool> onCompletionHandler, AdsDisplayArea adsDisplayArea, string placementName)
    {
        if (adsType == AdsType.eRewardedVideo)
        {
            RYAdsIronSourceMediationManager.SharedInstance().ShowRewaredVideoAd(onCompletionHandler, adsDisplayArea, OnAdsDisplayOver, placementName);
        }
        else if (adsType == AdsType.eInterstitial)
        {
            RYAdsIronSourceMediationManager.SharedInstance().ShowInterestitialVideoAd(onCompletionHandler, adsDisplayArea, OnAdsDisplayOver, placementName);
        }
    }

    void OnAdsDisplayOver(bool isDisplayed)
    {
        RYUtilities.LogText("RYAdsManager--ads display over : " + isDisplayed);
    }
}
