namespace Remy
{
    public enum AdsType
    {
        eRewardedVideo,
        eInterstitial,
        eNativeAds,
        ePromotionGames,
    }

    /// <summary>
    /// Where an ad is shown; picks its config entry and its PlayerPrefs counters.
    /// </summary>
    public enum AdsDisplayArea
    {
        eSpinWheel,
        eAskLife,
        eDailyLogin,
        eOutOfLife,
        eInterestitialInChefScreen,
        eInterestitialInIAPScreen,
        eInterestitialInLevelCompleteScreen,
    }

    /// <summary>
    /// The keys of the ads config (RYConfigManager.GetAdsDisplayDetails).
    /// </summary>
    public enum AdsDisplayInfo
    {
        eLevelRangeForSpinWheel,
        eLevelRangeForAskLife,
        eLevelRangeForChefScreenAds,
        eLevelRangeForIapAds,
        eLevelRangeForLevelCompleteAds,
        eRewardedAdsRequiredInOutOflifeDialogue,
        eRewardedAdsRequiredInSpinWheel,
        eRewardedAdsRequiredLevelInSpinWheel,
    }
}
