// Stand-in for the IronSource ads SDK (legacy Unity plugin API): no network and no real ads. After
// init, rewarded videos and interstitials are available; a show prints what it records and raises
// the SDK's events in order, one a frame, over the next frames.
using System;
using UnityEngine;
using UnityEngine.StandIn;

public class IronSource
{
    static IronSource sAgent;
    bool mInitialized;

    static IronSource() { Runtime.Resetting += () => sAgent = null; }

    public static IronSource Agent { get { return sAgent ?? (sAgent = new IronSource()); } }

    public void reportAppStarted() { }

    /// <summary>
    /// Gives an empty string, unlike the SDK, which returns the device's advertising id.
    /// </summary>
    public string getAdvertiserId() { return ""; }

    public void validateIntegration() { }

    public void init(string appKey, params string[] adUnits)
    {
        mInitialized = true;
        Record("init " + string.Join(",", adUnits));
    }

    public void setAdaptersDebug(bool enabled) { }

    public void onApplicationPause(bool isPaused) { }

    /// <summary>
    /// True from init on with nothing loaded, unlike the SDK, which reports a rewarded video only
    /// once one has loaded.
    /// </summary>
    public bool isRewardedVideoAvailable() { return mInitialized; }

    /// <summary>
    /// True from init on, even before loadInterstitial, unlike the SDK, where an interstitial is
    /// ready only after one has loaded.
    /// </summary>
    public bool isInterstitialReady() { return mInitialized; }

    public void loadInterstitial()
    {
        Record("loadInterstitial");
        Raise(IronSourceEvents.RaiseInterstitialAdReady);
    }

    public void showRewardedVideo(string placementName)
    {
        Record("showRewardedVideo " + placementName);
        Raise(IronSourceEvents.RaiseRewardedVideoAdOpened, IronSourceEvents.RaiseRewardedVideoAdStarted,
            IronSourceEvents.RaiseRewardedVideoAdEnded, () => IronSourceEvents.RaiseRewardedVideoAdRewarded(new IronSourcePlacement()),
            IronSourceEvents.RaiseRewardedVideoAdClosed);
    }

    public void showInterstitial(string placementName)
    {
        Record("showInterstitial " + placementName);
        Raise(IronSourceEvents.RaiseInterstitialAdOpened, IronSourceEvents.RaiseInterstitialAdShowSucceeded,
            IronSourceEvents.RaiseInterstitialAdClosed);
    }

    static void Record(string call) { Console.WriteLine("[IronSource] " + call); }

    static void Raise(params Action[] events)
    {
        for (int i = 0; i < events.Length; i++) Runtime.After(i + 1, events[i]);
    }
}

public class IronSourceConfig
{
    public static IronSourceConfig Instance { get; } = new IronSourceConfig();

    public void setClientSideCallbacks(bool status) { }
}

public static class IronSourceAdUnits
{
    public static string REWARDED_VIDEO { get { return "rewardedvideo"; } }

    public static string INTERSTITIAL { get { return "interstitial"; } }
}

public class IronSourceError
{
    readonly int mCode;
    readonly string mDescription;

    public IronSourceError(int code, string description) { mCode = code; mDescription = description; }

    public int getCode() { return mCode; }

    public string getDescription() { return mDescription; }
}

public class IronSourcePlacement { }

public class IronSourceEvents : MonoBehaviour
{
    public static event Action onRewardedVideoAdOpenedEvent;
    public static event Action onRewardedVideoAdClosedEvent;
    public static event Action<bool> onRewardedVideoAvailabilityChangedEvent;
    public static event Action onRewardedVideoAdStartedEvent;
    public static event Action onRewardedVideoAdEndedEvent;
    public static event Action<IronSourcePlacement> onRewardedVideoAdRewardedEvent;
    public static event Action<IronSourceError> onRewardedVideoAdShowFailedEvent;
    public static event Action onInterstitialAdReadyEvent;
    public static event Action<IronSourceError> onInterstitialAdLoadFailedEvent;
    public static event Action onInterstitialAdShowSucceededEvent;
    public static event Action<IronSourceError> onInterstitialAdShowFailedEvent;
    public static event Action onInterstitialAdClickedEvent;
    public static event Action onInterstitialAdOpenedEvent;
    public static event Action onInterstitialAdClosedEvent;

    internal static void RaiseRewardedVideoAdOpened() { onRewardedVideoAdOpenedEvent?.Invoke(); }
    internal static void RaiseRewardedVideoAdStarted() { onRewardedVideoAdStartedEvent?.Invoke(); }
    internal static void RaiseRewardedVideoAdEnded() { onRewardedVideoAdEndedEvent?.Invoke(); }
    internal static void RaiseRewardedVideoAdRewarded(IronSourcePlacement placement) { onRewardedVideoAdRewardedEvent?.Invoke(placement); }
    internal static void RaiseRewardedVideoAdClosed() { onRewardedVideoAdClosedEvent?.Invoke(); }
    internal static void RaiseInterstitialAdReady() { onInterstitialAdReadyEvent?.Invoke(); }
    internal static void RaiseInterstitialAdOpened() { onInterstitialAdOpenedEvent?.Invoke(); }
    internal static void RaiseInterstitialAdShowSucceeded() { onInterstitialAdShowSucceededEvent?.Invoke(); }
    internal static void RaiseInterstitialAdClosed() { onInterstitialAdClosedEvent?.Invoke(); }
}
