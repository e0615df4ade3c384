/*
 * Checks analytics calls by matching the lines that deltaDNA, Apsalar and the game server write to
 * the test log, and by reading the PlayerPrefs counters these calls keep.
 */
using Remy;
using UnityEngine;
using UnityEngine.StandIn;
using Xunit;

public class AnalyticsTests : GameTest
{
    [Fact]
    public void TheStartRecordsTheSessionAndAFirstLaunch()
    {
        Assert.Contains("[deltaDNA] gameStarted {daysSinceInstall: 000}", Log);
        Assert.Equal(1, PlayerPrefs.GetInt("Analytics_FirstLaunch"));
        Assert.Equal("Non_Payer", PlayerPrefs.GetString("PayerStatus"));
    }

    [Fact]
    public void AttributionReachesApsalarAndTheServerOnce()
    {
        Runtime.Run(2.1f);

        string userId = RYdeltaDNAManager.SharedInstance().GetDDNAUserID();
        Assert.Contains("[Apsalar] attribution {ddna_user_id: " + userId + "}", Log);
        Assert.Contains("[GameServer] user/ddnaid {ddnaUserID: " + userId + ", attempt: 1}", Log);
        // After a successful send the flag reads 12, whereas an offline failure leaves it at 11,
        // as the next test shows.
        Assert.Equal(12, PlayerPrefs.GetInt("Analytics_AttributionDataSent"));
    }

    [Fact]
    public void AttributionThatFailsOfflineIsResentWhenOnline()
    {
        Runtime.Offline = true;
        Runtime.Run(2.1f);
        Assert.Equal(11, PlayerPrefs.GetInt("Analytics_AttributionDataSent"));

        Runtime.Offline = false;
        // Coming back online does not retry on its own: SetAttributionDataWhenOnline must be
        // called, and the log then shows the send as attempt 2.
        RYAnalyticsEventManager.SharedInstance().SetAttributionDataWhenOnline();
        Runtime.Run(2.1f);

        Assert.Contains("attempt: 2}", Log);
        Assert.Equal(12, PlayerPrefs.GetInt("Analytics_AttributionDataSent"));
    }

    [Fact]
    public void AGoldSinkIsWeighedByWhatItBought()
    {
        RYAnalyticsEventManager.SharedInstance().GoldSinkByLevel(30, "skip_level_12");
        RYAnalyticsEventManager.SharedInstance().GoldSinkByLevel(5, "InGameBooster_Purchase_swapper");

        Assert.Contains("[deltaDNA] goldSink {amount: 30, fromLocation: skip_level_12, levelName: Level_001}", Log);
        // After sinks of 30 and 5 the sinks total is their sum, 35, kept as a string, while the
        // ePayer weight comes to 25.
        Assert.Equal(25, PlayerPrefs.GetInt("RobinHood_Weight_ePayer"));
        Assert.Equal("35", PlayerPrefs.GetString("RobinHood_eGold_eSinks"));
    }

    [Fact]
    public void AnAdInteractionIsNamedByItsArea()
    {
        RYAnalyticsEventManager.SharedInstance().Ads_Interaction(AdsType.eRewardedVideo, AdsDisplayArea.eSpinWheel);
        RYAnalyticsEventManager.SharedInstance().Ads_Interaction(AdsType.eRewardedVideo, AdsDisplayArea.eAskLife);

        // The spin wheel has a fixed ad name, while ask-life gets a name built from a prefix, the
        // area and the ad type.
        Assert.Contains("[deltaDNA] adsInteraction {adName: rewarded_videos_spin_wheel}", Log);
        Assert.Contains("[deltaDNA] adsInteraction {adName: devuser_eAskLife_eRewardedVideo}", Log);
    }
}
