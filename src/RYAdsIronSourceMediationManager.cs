/*
 * Gates and shows IronSource rewarded-video and interstitial ads using per-area rules read from
 * RYConfigManager. The rules are a level band that holds the player's next level
 * (LevelProgress.Count + 1), a view count kept in PlayerPrefs, and a minimum number of minutes
 * since that area's last ad. The availability methods run levelRangeCheck first, which loads the
 * band's limits into shared fields. CheckPerDayLimitReached and CheckTimeGapBetweenAds then
 * compare those fields with the PlayerPrefs keys that ShowInterestitialVideoAd and ResetDayCounts
 * write. SharedInstance lazily builds the single component, attaches IronSourceEvents and starts
 * the SDK, and each Show call stores two handlers that the SDK event callbacks invoke and then
 * clear.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using Remy;
using System;

public class RYAdsIronSourceMediationManager:MonoBehaviour {

	/// <summary>
	/// Key passed to IronSource.Agent.init in Initialize.
	/// </summary>
	string APP_ID = "YOUR_IRONSOURCE_APP_KEY";
	/// <summary>
	/// Result callback for the pending Show request; each event handler below invokes it and then
	/// nulls it. The first argument is true on a reward or an interstitial ready event, and the
	/// second is true only when the SDK reports a show failure.
	/// </summary>
	Action<bool, bool> CompletionHandler;
	/// <summary>
	/// Notice that the ad flow has ended; the event handlers pass true, and only ShowRewaredVideoAd
	/// passes false, when no rewarded video is available.
	/// </summary>
	Action<bool> AdDisplayOverHandler;
	/// <summary>
	/// Set while WaitForRewardedCallback is waiting, so the ended and closed events of one rewarded
	/// video schedule a single delayed report.
	/// </summary>
	bool m_isWaitingForRewardedCallback=false;

	/// <summary>
	/// Instance created and returned by SharedInstance.
	/// </summary>
	static RYAdsIronSourceMediationManager mGlobalRef = null;

	/// <summary>
	/// Answers whether a rewarded ad may be offered in the given area. Only eSpinWheel and eAskLife
	/// load a new band table; for any other area the shared levelRange keeps whatever the previous
	/// availability call stored. levelRangeCheck still runs on that table, updating adsPerDayCount
	/// and timeDuration.
	/// </summary>
	public bool isAdsAvailable(AdsDisplayArea adsDisplayArea) {

		if(adsDisplayArea == AdsDisplayArea.eSpinWheel) {
			levelRange = RYConfigManager.SharedInstance().GetAdsDisplayDetails(AdsDisplayInfo.eLevelRangeForSpinWheel);
		} else if (adsDisplayArea == AdsDisplayArea.eAskLife) {
			levelRange = RYConfigManager.SharedInstance().GetAdsDisplayDetails(AdsDisplayInfo.eLevelRangeForAskLife);
		}

		bool isInLevelRange = levelRangeCheck(levelRange);

		// eDailyLogin ignores the band, the count and the time gap, and depends on SDK
		// availability alone.
		if(adsDisplayArea == AdsDisplayArea.eDailyLogin){
			return IronSource.Agent.isRewardedVideoAvailable ();

		}else{
			// The && chain short-circuits, so the SDK is asked only after the band, count and gap
			// checks pass. Example: a band with Count 3 passes the count check with 2 stored views
			// and fails it with 3.
			return isInLevelRange && !CheckPerDayLimitReached(adsDisplayArea,adsPerDayCount) && CheckTimeGapBetweenAds(adsDisplayArea,timeDuration) && IronSource.Agent.isRewardedVideoAvailable ();
		}
	}

	/// <summary>
	/// Holds the raw Count and TimeDurationBetweenAds values while they are converted.
	/// </summary>
	object m_adDisplayDetails;
	/// <summary>
	/// Holds the zero that ResetDayCounts writes back as a reset view count.
	/// </summary>
	int perDayViewCount;
	/// <summary>
	/// Per-day limit and minimum minutes between ads for the band found by the last
	/// levelRangeCheck. They keep their earlier values when no band matches or the band entry lacks
	/// the key.
	/// </summary>
	int adsPerDayCount;
	int timeDuration;
	/// <summary>
	/// Band table for the last checked area, and the settings dictionary of the band being
	/// examined.
	/// </summary>
	Dictionary<string,object> levelRAngeToDisplayAds = new Dictionary<string, object>();
	Dictionary<string,object> levelRAngeToDisplayAdsWithTime = new Dictionary<string, object>();
	/// <summary>
	/// Band boundary keys: levelValues serves levelRangeCheck, and the other lists serve
	/// ResetDayCounts, one per area.
	/// </summary>
	List<string> levelValues = new List<string>();
	List<string> levelValuesForSpinWheel = new List<string>();
	List<string> levelValuesForASkLife = new List<string>();
	List<string> levelValuesForIAp = new List<string>();
	List<string> levelValuesForChefScreen = new List<string>();
	List<string> levelValuesForLevelComplete = new List<string>();
	int iapIndex;
	bool islevelSet = false;
	/// <summary>
	/// Raw band table chosen by the availability methods and handed to levelRangeCheck.
	/// </summary>
	object levelRange;

	/// <summary>
	/// Finds the band that holds the player's next level and loads its limits. The keys are numeric
	/// strings taken in the dictionary's enumeration order, and each consecutive pair is an
	/// inclusive lower and upper bound. The value under the lower key must be a dictionary that may
	/// hold Count and TimeDurationBetweenAds.
	/// </summary>
	bool levelRangeCheck(object levelRange){
		islevelSet = false;
		if(levelValues!=null){
			levelValues.Clear();
		}
		// A null table, or one that is not a Dictionary<string, object>, leaves levelValues empty,
		// so the loop is skipped and false is returned.
		if (levelRange != null) {
			levelRAngeToDisplayAds = levelRange as Dictionary<string, object>;
			if (levelRAngeToDisplayAds != null) {
				levelValues = new List<string> (levelRAngeToDisplayAds.Keys);
			}
		}

		if (levelValues == null) {
			levelValues = new List<string> ();
		}

		// Count keys give Count - 1 bands: keys 1, 10, 20 give bands 1-10 and 10-20. The last key
		// is therefore only an upper bound and its own settings are never read, and fewer than two
		// keys means no band.
		for (int i = 0; i < levelValues.Count - 1; i++) {
			// Convert.ToInt32 throws FormatException on a key that is not an integer string.
			int levelMinimum = System.Convert.ToInt32 (levelValues [i]);
			int levelMaximum = System.Convert.ToInt32 (levelValues [i + 1]);
			levelRAngeToDisplayAdsWithTime = levelRAngeToDisplayAds [levelValues [i]] as Dictionary<string, object>;

			// Example: LevelProgress.Count 11 gives level 12, which lies in 10-20, so the limits
			// come from the entry under key 10. A level on a shared boundary, such as 10, matches
			// the earlier band 1-10 because the loop breaks there.
			if (RYUserConfigManager.SharedInstance ().LevelProgress.Count+1 >= levelMinimum && RYUserConfigManager.SharedInstance ().LevelProgress.Count+1 <= levelMaximum) {
				if (levelRAngeToDisplayAdsWithTime.ContainsKey ("Count")) {
					m_adDisplayDetails = levelRAngeToDisplayAdsWithTime ["Count"];
					// A null value becomes a limit of 0, which CheckPerDayLimitReached treats as
					// already reached.
					adsPerDayCount = (m_adDisplayDetails == null) ? 0 : System.Convert.ToInt32 (m_adDisplayDetails);
				}
				if (levelRAngeToDisplayAdsWithTime.ContainsKey ("TimeDurationBetweenAds")) {
					m_adDisplayDetails = levelRAngeToDisplayAdsWithTime ["TimeDurationBetweenAds"];
					timeDuration = (m_adDisplayDetails == null) ? 0 : System.Convert.ToInt32 (m_adDisplayDetails);
				}

			}
			// Same range test as above; leaving on the first match keeps a later band from
			// overwriting the loaded limits.
			if (RYUserConfigManager.SharedInstance ().LevelProgress.Count + 1 >= levelMinimum && RYUserConfigManager.SharedInstance ().LevelProgress.Count + 1 <= levelMaximum) {
				
				islevelSet = true;
				break;
			} else {
				islevelSet = false;
			}
		}
		return islevelSet;
	}

	/// <summary>
	/// Runs the same band, count and gap checks as isAdsAvailable but ends with the interstitial
	/// ready state. Only the three interstitial areas pick a table; any other area reuses the last
	/// stored levelRange.
	/// </summary>
	public bool isInterestitialAdsAvailable(AdsDisplayArea adsDisplayArea){
		if (adsDisplayArea == Remy.AdsDisplayArea.eInterestitialInChefScreen) {
			levelRange = RYConfigManager.SharedInstance ().GetAdsDisplayDetails(AdsDisplayInfo.eLevelRangeForChefScreenAds);
		} else if (adsDisplayArea == Remy.AdsDisplayArea.eInterestitialInIAPScreen) {
			levelRange = RYConfigManager.SharedInstance ().GetAdsDisplayDetails(AdsDisplayInfo.eLevelRangeForIapAds);
		} else if (adsDisplayArea == Remy.AdsDisplayArea.eInterestitialInLevelCompleteScreen) {
			levelRange = RYConfigManager.SharedInstance ().GetAdsDisplayDetails(AdsDisplayInfo.eLevelRangeForLevelCompleteAds);
		}

		bool isInLevelRange =levelRangeCheck(levelRange);
		return isInLevelRange && !CheckPerDayLimitReached(adsDisplayArea,adsPerDayCount) && CheckTimeGapBetweenAds(adsDisplayArea,timeDuration) && IronSource.Agent.isInterstitialReady ();
	}

	/// <summary>
	/// Zeroes an area's stored view count and deletes its last-shown time when the player's next
	/// level is exactly the lower bound of a band, so the limits start fresh on entering a band.
	/// The same pass repeats for the spin wheel, ask life, chef screen, IAP and level-complete
	/// tables, each with its own keys.
	/// </summary>
	public void ResetDayCounts() {
		// This local shadows the levelRange field, so the state used by the availability methods
		// is left untouched.
		object levelRange = RYConfigManager.SharedInstance().GetAdsDisplayDetails(AdsDisplayInfo.eLevelRangeForSpinWheel);

		if(levelValuesForSpinWheel!=null){
			levelValuesForSpinWheel.Clear();
		}
		if (levelRange != null) {
			Dictionary<string,object> levelRAngeToDisplayAds = levelRange as Dictionary<string,object>;
			if(levelRAngeToDisplayAds != null){
				levelValuesForSpinWheel = new List<string> (levelRAngeToDisplayAds.Keys);
			}
		}
		if(levelValuesForSpinWheel == null){
			levelValuesForSpinWheel = new List<string> ();
		}
		// The range test alone does not stop the loop. With keys 1, 10, 20 and level 10, band 1-10
		// holds it but 10 is not its lower bound, so the loop moves on to band 10-20, where it
		// matches and the reset happens.
		for (int i = 0; i < levelValuesForSpinWheel.Count - 1; i++) {
			int levelMinimum = System.Convert.ToInt32(levelValuesForSpinWheel[i]);
			int levelMaximum = System.Convert.ToInt32(levelValuesForSpinWheel[i + 1]);

			if (RYUserConfigManager.SharedInstance ().LevelProgress.Count+1 >= levelMinimum && RYUserConfigManager.SharedInstance ().LevelProgress.Count + 1 <= levelMaximum) {
				if (RYUserConfigManager.SharedInstance ().LevelProgress.Count + 1 == levelMinimum) {
					perDayViewCount = 0;
					// Deleting the time key makes CheckTimeGapBetweenAds allow the next ad at
					// once.
					PlayerPrefs.SetInt ("Ads_PerDayViewCount", perDayViewCount);
					PlayerPrefs.DeleteKey ("Ads_LastShownTime_inSpinWheel");
					break;
				}
			}
		}

		// Ask life pass, with its own count and time keys.
		object levelRange2 = RYConfigManager.SharedInstance().GetAdsDisplayDetails(AdsDisplayInfo.eLevelRangeForAskLife);

		if(levelValuesForASkLife!=null){
			levelValuesForASkLife.Clear();
		}
		if (levelRange2 != null) {
			Dictionary<string,object> levelRAngeToDisplayAds2 = levelRange2 as Dictionary<string,object>;
			if(levelRAngeToDisplayAds2 != null){
				levelValuesForASkLife = new List<string> (levelRAngeToDisplayAds2.Keys);
			}
		}
		if(levelValuesForASkLife == null){
			levelValuesForASkLife = new List<string> ();
		}
		for (int i = 0; i < levelValuesForASkLife.Count - 1; i++) {
			int levelMinimum = System.Convert.ToInt32(levelValuesForASkLife[i]);
			int levelMaximum = System.Convert.ToInt32(levelValuesForASkLife[i + 1]);
			if (RYUserConfigManager.SharedInstance ().LevelProgress.Count+1 >= levelMinimum && RYUserConfigManager.SharedInstance ().LevelProgress.Count + 1 <= levelMaximum) {
				if (RYUserConfigManager.SharedInstance ().LevelProgress.Count + 1 == levelMinimum) {
					perDayViewCount = 0;
					PlayerPrefs.SetInt ("Ads_PerDayViewCountForAskLife", perDayViewCount);
					PlayerPrefs.DeleteKey ("Ads_LastShownTime_inAskLife");
					break;
				}
			}
		}

		// Chef screen interstitial pass; ShowInterestitialVideoAd increments these same keys.
		object levelRange3 = RYConfigManager.SharedInstance().GetAdsDisplayDetails(AdsDisplayInfo.eLevelRangeForChefScreenAds);

		if(levelValuesForChefScreen!=null){
			levelValuesForChefScreen.Clear();
		}
		if (levelRange3 != null) {
			Dictionary<string,object> levelRAngeToDisplayAds3 = levelRange3 as Dictionary<string,object>;
			if(levelRAngeToDisplayAds3 != null){
				levelValuesForChefScreen = new List<string> (levelRAngeToDisplayAds3.Keys);
			}
		}
		if(levelValuesForChefScreen == null){
			levelValuesForChefScreen = new List<string> ();
		}
		for (int i = 0; i < levelValuesForChefScreen.Count - 1; i++) {
			int levelMinimum = System.Convert.ToInt32(levelValuesForChefScreen[i]);
			int levelMaximum = System.Convert.ToInt32(levelValuesForChefScreen[i + 1]);
			if (RYUserConfigManager.SharedInstance ().LevelProgress.Count+1 >= levelMinimum && RYUserConfigManager.SharedInstance ().LevelProgress.Count + 1 <= levelMaximum) {
				if (RYUserConfigManager.SharedInstance ().LevelProgress.Count + 1 == levelMinimum) {
					perDayViewCount = 0;
					PlayerPrefs.SetInt ("Ads_PerDayViewCountFor_INTER_AdsInChefScreen", perDayViewCount);
					PlayerPrefs.DeleteKey ("Ads_LastShownTime_inChefScreen_INTER");
					break;
				}
			}
		}

		// IAP screen interstitial pass.
		object levelRange4 = RYConfigManager.SharedInstance().GetAdsDisplayDetails(AdsDisplayInfo.eLevelRangeForIapAds);
		if(levelValuesForIAp!=null){
			levelValuesForIAp.Clear();
		}
		if (levelRange4 != null) {
			Dictionary<string,object> levelRAngeToDisplayAds4 = levelRange4 as Dictionary<string,object>;
			if(levelRAngeToDisplayAds4 != null){
				levelValuesForIAp = new List<string> (levelRAngeToDisplayAds4.Keys);
			}
		}
		if(levelValuesForIAp == null){
			levelValuesForIAp = new List<string> ();
		}
		for (int i = 0; i < levelValuesForIAp.Count - 1; i++) {
			int levelMinimum = System.Convert.ToInt32(levelValuesForIAp[i]);
			int levelMaximum = System.Convert.ToInt32(levelValuesForIAp[i + 1]);
			if (RYUserConfigManager.SharedInstance ().LevelProgress.Count+1 >= levelMinimum && RYUserConfigManager.SharedInstance ().LevelProgress.Count + 1 <= levelMaximum) {
				if (RYUserConfigManager.SharedInstance ().LevelProgress.Count + 1 == levelMinimum) {
					perDayViewCount = 0;
					PlayerPrefs.SetInt ("Ads_PerDayViewCountFor_INTER_AdsInIap", perDayViewCount);
					PlayerPrefs.DeleteKey ("Ads_LastShownTime_inIAPd_INTER");
					break;
				}
			}
		}

		// Level-complete interstitial pass.
		object levelRange5 = RYConfigManager.SharedInstance().GetAdsDisplayDetails(AdsDisplayInfo.eLevelRangeForLevelCompleteAds);
		if(levelValuesForLevelComplete!=null){
			levelValuesForLevelComplete.Clear();
		}
		if (levelRange5 != null) {
			Dictionary<string,object> levelRAngeToDisplayAds5 = levelRange5 as Dictionary<string,object>;
			if(levelRAngeToDisplayAds5 != null){
				levelValuesForLevelComplete = new List<string> (levelRAngeToDisplayAds5.Keys);
			}
		}
		if(levelValuesForLevelComplete == null){
			levelValuesForLevelComplete = new List<string> ();
		}
		for (int i = 0; i <levelValuesForLevelComplete.Count - 1; i++) {
			int levelMinimum = System.Convert.ToInt32(levelValuesForLevelComplete[i]);
			int levelMaximum = System.Convert.ToInt32(levelValuesForLevelComplete[i + 1]);
			if (RYUserConfigManager.SharedInstance ().LevelProgress.Count+1 >= levelMinimum && RYUserConfigManager.SharedInstance ().LevelProgress.Count + 1 <= levelMaximum) {

				if (RYUserConfigManager.SharedInstance ().LevelProgress.Count + 1 == levelMinimum) {
					perDayViewCount = 0;
					PlayerPrefs.SetInt ("Ads_PerDayViewCountFor_INTER_Ads_for_level_complete", perDayViewCount);
					PlayerPrefs.DeleteKey ("Ads_LastShownTime_inLevelComplete_INTER");
					break;
				}
			}
		}
	}

	//check current day play count is less than count specified in config
	bool CheckPerDayLimitReached(AdsDisplayArea adsDisplayArea,int adsPerday){
		// Areas without a case, such as eDailyLogin, count as zero views.
		int curr_PerDayViewCount = 0;

		switch(adsDisplayArea)
		{
		case AdsDisplayArea.eAskLife:
			curr_PerDayViewCount = PlayerPrefs.GetInt ("Ads_PerDayViewCountForAskLife", 0);
			break;
		case AdsDisplayArea.eSpinWheel:
			curr_PerDayViewCount = PlayerPrefs.GetInt ("Ads_PerDayViewCount", 0);
			break;
		case AdsDisplayArea.eInterestitialInChefScreen:
			curr_PerDayViewCount = PlayerPrefs.GetInt ("Ads_PerDayViewCountFor_INTER_AdsInChefScreen", 0);
			break;
		case AdsDisplayArea.eInterestitialInIAPScreen:
			curr_PerDayViewCount = PlayerPrefs.GetInt ("Ads_PerDayViewCountFor_INTER_AdsInIap", 0);
			break;
		case AdsDisplayArea.eInterestitialInLevelCompleteScreen:
			curr_PerDayViewCount = PlayerPrefs.GetInt ("Ads_PerDayViewCountFor_INTER_Ads_for_level_complete", 0);
			break;
		}

		// Inclusive: with a limit of 3, the third stored view already makes this true and blocks
		// further ads.
		return (curr_PerDayViewCount >= adsPerday);
	}

	//checks if difference b/w current time and time at the last occurance is less than time specified in config
	bool CheckTimeGapBetweenAds(AdsDisplayArea adsDisplayArea,int timeDuration) {

		// Stays false for an area without a case.
		bool returnVal = false;
		switch(adsDisplayArea){
		case AdsDisplayArea.eAskLife:
			// No stored time, as after ResetDayCounts deletes it, allows the ad.
			if(!PlayerPrefs.HasKey("Ads_LastShownTime_inAskLife"))
			{
				returnVal =true;
			}
			else
			{
				// The stored string is the Int64 from DateTime.ToBinary, the format
				// ShowInterestitialVideoAd writes. The comparison is strict: with timeDuration 30,
				// an ad shown 30 minutes ago still blocks and one shown 31 minutes ago allows. The
				// cases below repeat this with their own keys.
				DateTime lastAdsTimeAskLife =  DateTime.FromBinary(System.Convert.ToInt64(PlayerPrefs.GetString ("Ads_LastShownTime_inAskLife")));
				if(DateTime.Now.Subtract (lastAdsTimeAskLife).TotalMinutes > timeDuration) {
					returnVal = true;
				}
			}
			break;
		case AdsDisplayArea.eSpinWheel:
			if(!PlayerPrefs.HasKey("Ads_LastShownTime_inSpinWheel"))
			{
				returnVal =true;
			}
			else
			{
				DateTime lastAdsTimeSpinWheel =  DateTime.FromBinary(System.Convert.ToInt64(PlayerPrefs.GetString ("Ads_LastShownTime_inSpinWheel")));
				if(DateTime.Now.Subtract (lastAdsTimeSpinWheel).TotalMinutes > timeDuration) {
					returnVal = true;
				}
			}
			break;
		case AdsDisplayArea.eInterestitialInChefScreen:
			if(!PlayerPrefs.HasKey("Ads_LastShownTime_inChefScreen_INTER"))
			{
				returnVal =true;
			}
			else
			{
				DateTime lastAdsTimeChefScreenINTER =  DateTime.FromBinary(System.Convert.ToInt64(PlayerPrefs.GetString ("Ads_LastShownTime_inChefScreen_INTER")));
				if(DateTime.Now.Subtract (lastAdsTimeChefScreenINTER).TotalMinutes > timeDuration) {
					returnVal = true;
				}
			}
			break;

		case AdsDisplayArea.eInterestitialInIAPScreen:
			if(!PlayerPrefs.HasKey("Ads_LastShownTime_inIAPd_INTER"))
			{
				returnVal =true;
			}
			else
			{
				DateTime lastAdsTimeIAPScreenINTER =  DateTime.FromBinary(System.Convert.ToInt64(PlayerPrefs.GetString ("Ads_LastShownTime_inIAPd_INTER")));
				if(DateTime.Now.Subtract (lastAdsTimeIAPScreenINTER).TotalMinutes > timeDuration) {
					returnVal = true;
				}
			}
			break;

		case AdsDisplayArea.eInterestitialInLevelCompleteScreen:
			if(!PlayerPrefs.HasKey("Ads_LastShownTime_inLevelComplete_INTER"))
			{
				returnVal =true;
			}
			else
			{
				DateTime lastAdsTimeLevelCompleteScreenINTER =  DateTime.FromBinary(System.Convert.ToInt64(PlayerPrefs.GetString ("Ads_LastShownTime_inLevelComplete_INTER")));
				if(DateTime.Now.Subtract (lastAdsTimeLevelCompleteScreenINTER).TotalMinutes > timeDuration) {
					returnVal = true;
				}
			}
			break;
		}
		return returnVal;
	}
	/// <summary>
	/// On first use, builds the manager as a child of the RYUtilityManagerController object and
	/// adds a child object carrying IronSourceEvents. It calls Initialize once for each instance it
	/// creates, and later calls return the stored instance.
	/// </summary>
	public static RYAdsIronSourceMediationManager SharedInstance() {
		if(mGlobalRef == null) {
			GameObject controller = RYUtilityManagerController.GetController();
			GameObject go = new GameObject("RYAdsIronSourceMediationManager");
			go.transform.SetParent(controller.transform);
			mGlobalRef = go.AddComponent<RYAdsIronSourceMediationManager>();

			// IronSourceEvents is attached before Initialize subscribes to its static events and
			// starts the SDK.
			GameObject eventsObject = new GameObject("IronSourceEvents");
			eventsObject.transform.SetParent(go.transform);
			eventsObject.AddComponent<IronSourceEvents>();

			mGlobalRef.Initialize();
		}
		return mGlobalRef;
	}

	void Initialize() {

		// Handlers are subscribed before init, so events raised once the SDK starts reach this
		// component.
		RegisterEvents();

		IronSource.Agent.reportAppStarted();

		// Set client side callbacks to true -> container will handle the callbacks
		// set to false -> server will handle the callbacks
		IronSourceConfig.Instance.setClientSideCallbacks(true);

		string advertiserId = IronSource.Agent.getAdvertiserId ();
		RYUtilities.LogText ("IronSource.Agent.getAdvertiserId : " + advertiserId);

		IronSource.Agent.validateIntegration();

		// Starts both ad units used here. Interstitials are loaded separately through
		// loadInterstitial, which loadInterestitialAds calls and which is called again after each
		// load failure.
		IronSource.Agent.init(APP_ID, IronSourceAdUnits.REWARDED_VIDEO,IronSourceAdUnits.INTERSTITIAL);

		IronSource.Agent.setAdaptersDebug(false);
	}

	#region Rewarded Video 
	/// <summary>
	/// Subscribes to the static IronSourceEvents events. An exception here is caught silently, and
	/// the subscriptions after it are not made.
	/// </summary>
	void RegisterEvents() {

		try {
			IronSourceEvents.onRewardedVideoAdOpenedEvent += RewardedVideoAdOpenedEvent;
			IronSourceEvents.onRewardedVideoAdClosedEvent += RewardedVideoAdClosedEvent;
			IronSourceEvents.onRewardedVideoAvailabilityChangedEvent += RewardedVideoAvailabilityChangedEvent;
			IronSourceEvents.onRewardedVideoAdStartedEvent += RewardedVideoAdStartedEvent;
			IronSourceEvents.onRewardedVideoAdEndedEvent += RewardedVideoAdEndedEvent;
			IronSourceEvents.onRewardedVideoAdRewardedEvent += RewardedVideoAdRewardedEvent;
			IronSourceEvents.onRewardedVideoAdShowFailedEvent += RewardedVideoAdShowFailedEvent;

			//interestitial

			IronSourceEvents.onInterstitialAdReadyEvent += InterstitialAdReadyEvent;
			IronSourceEvents.onInterstitialAdLoadFailedEvent += InterstitialAdLoadFailedEvent;
			IronSourceEvents.onInterstitialAdShowSucceededEvent += InterstitialAdShowSucceededEvent;
			IronSourceEvents.onInterstitialAdShowFailedEvent += InterstitialAdShowFailedEvent;
			IronSourceEvents.onInterstitialAdClickedEvent += InterstitialAdClickedEvent;
			IronSourceEvents.onInterstitialAdOpenedEvent += InterstitialAdOpenedEvent;
			IronSourceEvents.onInterstitialAdClosedEvent += InterstitialAdClosedEvent;
		} catch {

		}

	}

	/// <summary>
	/// The events are static, so removing the handlers keeps a disabled or destroyed manager from
	/// being called.
	/// </summary>
	void OnDisable() {
		UnRegisterEvents();
	}

	void UnRegisterEvents() {
		IronSourceEvents.onRewardedVideoAdOpenedEvent -= RewardedVideoAdOpenedEvent;
		IronSourceEvents.onRewardedVideoAdClosedEvent -= RewardedVideoAdClosedEvent;
		IronSourceEvents.onRewardedVideoAvailabilityChangedEvent -= RewardedVideoAvailabilityChangedEvent;
		IronSourceEvents.onRewardedVideoAdStartedEvent -= RewardedVideoAdStartedEvent;
		IronSourceEvents.onRewardedVideoAdEndedEvent -= RewardedVideoAdEndedEvent;
		IronSourceEvents.onRewardedVideoAdRewardedEvent -= RewardedVideoAdRewardedEvent;
		IronSourceEvents.onRewardedVideoAdShowFailedEvent -= RewardedVideoAdShowFailedEvent;
		//interestitial

		IronSourceEvents.onInterstitialAdReadyEvent -= InterstitialAdReadyEvent;
		IronSourceEvents.onInterstitialAdLoadFailedEvent -= InterstitialAdLoadFailedEvent;
		IronSourceEvents.onInterstitialAdShowSucceededEvent -= InterstitialAdShowSucceededEvent;
		IronSourceEvents.onInterstitialAdShowFailedEvent -= InterstitialAdShowFailedEvent;
		IronSourceEvents.onInterstitialAdClickedEvent -= InterstitialAdClickedEvent;
		IronSourceEvents.onInterstitialAdOpenedEvent -= InterstitialAdOpenedEvent;
		IronSourceEvents.onInterstitialAdClosedEvent -= InterstitialAdClosedEvent;
	}

	#endregion

	#region Interestitial Video 

	#region INTERSTITIAL

	/// <summary>
	/// Requests a new interstitial right away after every load failure.
	/// </summary>
	void InterstitialAdLoadFailedEvent (IronSourceError error)
	{
		RYUtilities.LogText ("I got InterstitialVideoAdShowFailedEvent, code :  " + error.getCode () + ", description : " + error.getDescription ());
		IronSource.Agent.loadInterstitial ();
	}

	/************* Interstitial AdInfo Delegates *************/
	//Invoked when the Interstitial Ad Unit has opened, and user left the application screen.
	//This is the impression indication. 
	void InterstitialAdShowSucceededEvent ()
	{
	}

	//Invoked when the ad failed to show.
	//@param description - string - contains information about the failure.
	void InterstitialAdShowFailedEvent (IronSourceError error)
	{
		// A show failure reports (false, true); this is the only interstitial path that sets the
		// second flag.
		Debug.Log("dbg--插屏视频广告失败--"+"InterstitialAdShowFailedEvent");
		if (CompletionHandler != null) {
			CompletionHandler(false, true);
			CompletionHandler = null;		
		}
		if (AdDisplayOverHandler != null) {
			AdDisplayOverHandler(true);
			AdDisplayOverHandler = null;				
		}
	}

	//Invoked when end user clicked on the interstitial ad
	void  InterstitialAdClickedEvent ()
	{
	}

	//Invoked when the interstitial ad closed and the user goes back to the application screen.
	void InterstitialAdClosedEvent ()
	{
		// Closing the interstitial reports (false, false) and ends the flow with true.
		Debug.Log("dbg--插屏视频广告失败--"+"InterstitialAdClosedEvent");

		if (CompletionHandler != null) {
			CompletionHandler(false, false);
			CompletionHandler = null;		
		}
		if (AdDisplayOverHandler != null) {
			AdDisplayOverHandler(true);
			AdDisplayOverHandler = null;				
		}

	}

	//Invoked when the interstitial Ad is ready to be shown after load function was called.
	void  InterstitialAdReadyEvent ()
	{
		// A ready event resolves any still-pending request as (true, false).
		Debug.Log("dbg--插屏视频广告成功--"+"InterstitialAdReadyEvent");
		if (CompletionHandler != null) {
			RYUtilities.LogText ("Send the completion handler true");
			CompletionHandler(true, false);
			CompletionHandler = null;		
		}
		if (AdDisplayOverHandler != null) {
			AdDisplayOverHandler(true);
			AdDisplayOverHandler = null;				
		}
	}

	//Invoked when the Interstitial Ad Unit has opened. This is the impression indication. 
	void InterstitialAdOpenedEvent ()
	{
		RYUtilities.LogText ("I got InterstitialVideoAdOpenedEvent");
	}

	/// <summary>
	/// Loads only once the player's next level reaches the configured interstitial level. With a
	/// required level of 5, LevelProgress.Count 3 gives level 4 and nothing loads; Count 4 gives 5
	/// and it loads.
	/// </summary>
	public void loadInterestitialAds()
	{
		
		if (RYUserConfigManager.SharedInstance ().LevelProgress.Count+1 >= RYConfigManager.SharedInstance ().GetAdsRequiredLevel (AdsType.eInterstitial)) {
			IronSource.Agent.loadInterstitial ();
		}
	}
#endregion


	#endregion

	#region Rewarded Video 
	/************* IronSource AdInfo Demo Implementation *************/

	void OnApplicationPause (bool isPaused) {
		RYUtilities.LogText ("OnApplicationPause = " + isPaused);
		// Forwards the pause state to the SDK.
		IronSource.Agent.onApplicationPause (isPaused);
	}

	//Invoked when there is a change in the ad availability status.
	//@param - available - value will change to YES when rewarded videos are available. 
	//You can then show the video by calling showRewardedVideo().
	//Value will change to NO when no videos are available.
	void RewardedVideoAvailabilityChangedEvent (bool canShowAd)
	{
		RYUtilities.LogText ("I got RewardedVideoAvailabilityChangedEvent, value = " + canShowAd);
	}

	void RewardedVideoAdOpenedEvent ()
	{
		RYUtilities.LogText ("I got RewardedVideoAdOpenedEvent");
	}

	/// <summary>
	/// The reward event reports success at once and clears the handlers. A delayed report from
	/// WaitForRewardedCallback that runs afterwards then finds them null and does nothing.
	/// </summary>
	void RewardedVideoAdRewardedEvent (IronSourcePlacement ssp)
	{
		Debug.Log("dbg--视频广告成功--"+"RewardedVideoAdRewardedEvent");
		if (CompletionHandler != null) {
			RYUtilities.LogText ("Send the completion handler true");
			CompletionHandler(true, false);
			CompletionHandler = null;		
		}
		if (AdDisplayOverHandler != null) {
			AdDisplayOverHandler(true);
			AdDisplayOverHandler = null;				
		}

	}

	/// <summary>
	/// Closing schedules a delayed (false, false) report unless a wait is already running. A reward
	/// event that arrives during the wait takes the handlers first.
	/// </summary>
	void RewardedVideoAdClosedEvent ()
	{
		if (m_isWaitingForRewardedCallback == false) {
			StartCoroutine (WaitForRewardedCallback (false));
		}
	}

	void RewardedVideoAdStartedEvent ()
	{
		RYUtilities.LogText ("I got RewardedVideoAdStartedEvent");
	}

	/// <summary>
	/// The end of playback schedules a delayed true report. If it comes before the close event, the
	/// close event is ignored because the flag is set.
	/// </summary>
	void RewardedVideoAdEndedEvent ()
	{
		Debug.Log("dbg--视频广告--"+"RewardedVideoAdEndedEvent");
		if (m_isWaitingForRewardedCallback == false) {
			StartCoroutine (WaitForRewardedCallback (true));		
		}
	}

	/// <summary>
	/// Waits on RYConstants.kOneSeconds before reporting, which gives the reward event time to
	/// claim the handlers first. Example: closed, then rewarded during the wait, yields one (true,
	/// false) call; closed with no reward yields (false, false).
	/// </summary>
	IEnumerator WaitForRewardedCallback(bool valueToPass) {
		Debug.Log("dbg--视频广告--"+"WaitForRewardedCallback");
		m_isWaitingForRewardedCallback = true;
		yield return RYConstants.kOneSeconds;
		if (CompletionHandler != null) {
			CompletionHandler(valueToPass, false);
			CompletionHandler = null;	
		}
		if (AdDisplayOverHandler != null) {
			AdDisplayOverHandler(true);
			AdDisplayOverHandler = null;
		}	
		// Cleared only after the report, so events during the wait cannot start a second report.
		m_isWaitingForRewardedCallback = false;
	}

	void RewardedVideoAdShowFailedEvent (IronSourceError error)
	{
		// A rewarded show failure reports (false, true) and ends the flow.
		Debug.Log("dbg--视频广告失败--"+"RewardedVideoAdShowFailedEvent");
		if (CompletionHandler != null) {
			RYUtilities.LogText ("Send the completion handler false");
			CompletionHandler(false, true);
			CompletionHandler = null;		
		}
		if (AdDisplayOverHandler != null) {
			AdDisplayOverHandler(true);
			AdDisplayOverHandler = null;				
		}
	}

	#endregion
	#region USER FUNCTIONS

	/// <summary>
	/// Replaces any pending handlers with the caller's and shows the rewarded video for the
	/// placement. The outcome arrives later through the rewarded event handlers above.
	/// </summary>
	public void ShowRewaredVideoAd(Action<bool,bool> onCompletionHandler, AdsDisplayArea adsDisplayArea,Action<bool> onAdsDisplayOver,string placementName)
	{
		
		CompletionHandler = null;
		AdDisplayOverHandler = null;
		CompletionHandler = onCompletionHandler;
		AdDisplayOverHandler = onAdsDisplayOver;
		// When no video is available, both handlers below are invoked without a null check, so
		// callers must pass non-null ones.
		if (IronSource.Agent.isRewardedVideoAvailable ()) {
			IronSource.Agent.showRewardedVideo (placementName);
			return;
		}
		// The handlers are cleared as on every other path, so a later interstitial event cannot
		// report this request as rewarded.
		CompletionHandler(false, false);
		CompletionHandler = null;
		AdDisplayOverHandler(false);
		AdDisplayOverHandler = null;
		Debug.Log ("dbg--视频观看失败");
	}

	/// <summary>
	/// Replaces the pending handlers, then records the view and shows the interstitial if one is
	/// loaded.
	/// </summary>
	public void ShowInterestitialVideoAd(Action<bool,bool> onCompletionHandler, AdsDisplayArea adsDisplayArea,Action<bool> onAdsDisplayOver,string placementName)
	{
		CompletionHandler = null;
		AdDisplayOverHandler = null;
		// Clearing the flag lets a later rewarded ended or closed event schedule its own report
		// even if an earlier wait has not finished.
		m_isWaitingForRewardedCallback = false;
		CompletionHandler = onCompletionHandler;
		AdDisplayOverHandler = onAdsDisplayOver;
		if (IronSource.Agent.isInterstitialReady ()) {

			// music_enabled defaults to 1, so music is stopped unless the preference holds 0.
			if(PlayerPrefs.GetInt ("music_enabled", 1)!=0){
				RYSoundManager.SharedInstance().StopAllBGMusic();
			}
			if(adsDisplayArea == AdsDisplayArea.eInterestitialInChefScreen){
				// The count and the ToBinary time are stored before showInterstitial, so the view
				// counts for CheckPerDayLimitReached and CheckTimeGapBetweenAds even if the show
				// then fails.
				int curr = PlayerPrefs.GetInt ("Ads_PerDayViewCountFor_INTER_AdsInChefScreen", 0);
				curr++;
				PlayerPrefs.SetInt ("Ads_PerDayViewCountFor_INTER_AdsInChefScreen",curr);
				PlayerPrefs.SetString("Ads_LastShownTime_inChefScreen_INTER", DateTime.Now.ToBinary().ToString());
			}
			else if(adsDisplayArea ==  AdsDisplayArea.eInterestitialInIAPScreen){
				int curr = PlayerPrefs.GetInt ("Ads_PerDayViewCountFor_INTER_AdsInIap", 0);
				curr++;
				PlayerPrefs.SetInt ("Ads_PerDayViewCountFor_INTER_AdsInIap",curr);
				PlayerPrefs.SetString("Ads_LastShownTime_inIAPd_INTER", DateTime.Now.ToBinary().ToString());

			}
			else if(adsDisplayArea ==  AdsDisplayArea.eInterestitialInLevelCompleteScreen){

				int curr = PlayerPrefs.GetInt ("Ads_PerDayViewCountFor_INTER_Ads_for_level_complete", 0);
				curr++;
				PlayerPrefs.SetInt ("Ads_PerDayViewCountFor_INTER_Ads_for_level_complete",curr);
				PlayerPrefs.SetString("Ads_LastShownTime_inLevelComplete_INTER", DateTime.Now.ToBinary().ToString());

			}
			IronSource.Agent.showInterstitial (placementName);


		} else {
			// When no interstitial is ready, neither handler is invoked here; both stay stored
			// until an interstitial event or the next Show call.
			RYUtilities.LogText ("IronSource.Agent.isRewardedVideoAvailable - False");
		}
	}
	#endregion
}
