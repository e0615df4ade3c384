using System;
using System.Collections;
using System.Collections.Generic;
using Remy;
using Remy.UserInterface;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The level map's main body: its HUD, its flags and the steps of the pre-pointer chain that the
/// other two parts call. Showing the map resets and plays the HUD's animation, plays the current
/// city's title and starts the chain at its first step.
/// </summary>
public partial class RYLevelMapScreen : RYUserInterface
{
	/// <summary>
	/// The pre-pointer chain's steps, in the order of the PrePointerChecks switch; eNone ends it.
	/// </summary>
	public enum NextDialogueEnums
	{
		eRateUs,
		eDailyLogin,
		eVersionUpgrade,
		eReferralRewards,
		eFreeCreditNotification,
		eFreeCreditRewards,
		eRobinhoodFreeCreditRewards,
		eAchievementsAutoOpen,
		ePushNotification,
		eSpecialoffers,
		eAutoChefUpgrade,
		eFacebookLogin,
		eFriendBeaten,
		eEnterName,
		eCrewLetsTeamUp,
		eJoinAChefCrew,
		eSpinwheelAutoOpen,
		eNewGameAlert,
		eSpecialChefUnlock,
		eSpecialSingleChefUnlock,
		eGiftTutorial,
		eSpecialEvent,
		eBoosterUnlock,
		eAfter220Level,
		eSubscriptionExpire,
		eSubscriptionDialyLoginGold,
		eChefTutorialCheck,
		eNewWorldUnlock,
		eDeeplinkRewardDialogue,
		eGameSyncDialogue,
		ePromotionalInAppCreditItems,
		eTeamSelectionFromWorldUnlock,
		eJournalDayComplete,
		eNone,
	}

	static RYLevelMapScreen mGlobalRef;

	// The HUD.
	public GameObject starButton;
	public GameObject GoldButton;
	public GameObject HeartButton;
	public GameObject MeButton;
	public GameObject SettingButton;
	public GameObject AchivementButton;
	public GameObject FBMsgButton;
	public GameObject FBButton;
	public GameObject FBButtonSpine;
	public GameObject SupportButton;
	public GameObject SpecialOfferButton;
	public GameObject mSpecialEventButton;
	public GameObject m_JournalButton;
	public GameObject mSpinButton;
	public GameObject mNativeAdsButton;
	public GameObject m_subscriptionButton;
	public GameObject mBadgeChest;
	public GameObject mBottomPanel;
	public GameObject mBottomBGPanel;
	public GameObject mExclamationMark;
	public GameObject mProgressButton;
	public GameObject mExtraLevelButton;
	public TextMeshProUGUI m_CityTitleText;
	public TextMeshProUGUI mAchievementCountText;
	public TextMeshProUGUI mFbMsgCountText;
	public Image mEventBlocker;

	Vector3 m_CityTitleTextPos;
	Transform mButtonParent;
	int mButtonIndex;
	long lastAdOpendDate;
	int prevMsgCount;

	bool isAnimating;
	bool isNameAnimating;
	bool shouldEnableInbox;
	bool isSpecialEventIconDisplay;
	bool isJournalIconDisplay;
	bool isSpinButtonRequired;
	bool canUpdateInterTimer;
	bool canUpdateIndiviTimer;
	bool m_isHelpUIFromTutorials;
	bool m_roundRobinShown;

	NextDialogueEnums mNxtDialogue;
	bool m_prePointerCheckExecuting;
	bool m_isPrepointerPauseCalled;
	bool m_isDoneUpdatingLevelPointer;
	bool m_isMoreLevelsIndication;
	bool m_fromSpecialEventAutoOpen;
	bool m_simpleDialogueClosePressed;
	bool m_isSpecialEventAssetBundleDownloadError;
	bool m_isSyncDialogueFromPrePoiCheck;

	public static RYLevelMapScreen SharedInstance()
	{
		return mGlobalRef;
	}

	void Awake()
	{
		mGlobalRef = this;
		m_CityTitleTextPos = m_CityTitleText.transform.position;
	}

	void OnEnable()
	{
		GameEventManager.Instance.EventForcedTutorialClicked += OnForcedtutClicked;
	}

	void OnDisable()
	{
		GameEventManager.Instance.EventForcedTutorialClicked -= OnForcedtutClicked;
	}

	/// <summary>
	/// A new visit of the map starts the chain from its first step.
	/// </summary>
	public override void OnDialogueEntryAnimationStarted()
	{
		ResetAnimation();
		StartAnimation();
		EventPlayCityNameAnim(CurrentCityTitle());
		mNxtDialogue = NextDialogueEnums.eRateUs;
		m_isDoneUpdatingLevelPointer = false;
		PrePointerChecks();
	}

	/// <summary>
	/// A screen that the chain opened and that this code does not hold shows as a plain
	/// RYUserInterface; its close lets the chain go on, as that screen's own close would. So does the
	/// close of the offers screen, which does not go on with the chain itself.
	/// </summary>
	public override void OnPopUpClosed(UserInterfaceCommunicationData inData)
	{
		base.OnPopUpClosed(inData);
		UpdateAchievementCount();
		if (m_prePointerCheckExecuting && (RYUserInterfaceManager.SharedInstance().IsPlainScreen(inData.mSourceState) || inData.mSourceState == UserInterfaceStates.RobinHoodDialogue || inData.mSourceState == UserInterfaceStates.AchievementsAutoOpen))
		{
			PrePointerChecks();
		}
	}

	/// <summary>
	/// The localised title of the world that holds the level to play next.
	/// </summary>
	string CurrentCityTitle()
	{
		List<object> startLevels = (List<object>)RYConfigManager.SharedInstance().GetEntry("Worlds", "StartLevels");
		List<object> titles = (List<object>)RYConfigManager.SharedInstance().GetEntry("Worlds", "Titles");
		int level = RYUserConfigManager.SharedInstance().LevelProgress.Count + 1;
		int world = startLevels.FindLastIndex(start => Convert.ToInt32(start) <= level);
		return RYLocalizationManager.SharedInstance().getLocalizedString((string)titles[Math.Max(world, 0)]);
	}

	/// <summary>
	/// Decides which of the map's feature icons show.
	/// </summary>
	void CustomDataCheck()
	{
		isSpecialEventIconDisplay = RYSpecialEventDetailManager.SharedInstance().GetDataFromParam(SpecialEventParam.eEventName) != null;
		isJournalIconDisplay = RYJournalConfigManager.SharedInstance().GetNumberOfTasks(RYJournalManager.SharedInstance().JOURNAL_DAY) > 0;
		isSpinButtonRequired = RYDailySpinManager.SharedInstance().IsSpinAvailableToday();
	}

	/// <summary>
	/// Back online, the attribution that could not reach the server is sent again.
	/// </summary>
	void NetworkConnectionStatus(bool isNetworkAvailable)
	{
		if (isNetworkAvailable)
		{
			RYAnalyticsEventManager.SharedInstance().SetAttributionDataWhenOnline();
		}
	}

	IEnumerator InterTournamentCheck()
	{
		while (canUpdateInterTimer && RYTournmentManager.Instance != null)
		{
			yield return new WaitForSeconds(60f);
			RYTournmentManager.Instance.FetchUpdatedTournamentDetails();
		}
	}

	IEnumerator IndividualTournamentCheck()
	{
		while (canUpdateIndiviTimer && RYIndividualTournamentManager.Instance != null)
		{
			yield return new WaitForSeconds(60f);
			RYIndividualTournamentManager.Instance.FetchUpdatedTournamentDetails();
		}
	}

	/// <summary>
	/// The badge chest and the crew icon's notification belong to a crew; without one they hide.
	/// </summary>
	void CheckForBadgeChest()
	{
		mBadgeChest.SetActive(Remy.Social.Api.ApiUtility.CrewData != null && Remy.Social.Api.ApiUtility.CrewData.Count > 0);
	}

	void CheckForCrewIconNotification()
	{
		FBMsgButton.SetActive(Remy.Social.Api.ApiUtility.CrewData != null && Remy.Social.Api.ApiUtility.CrewData.Count > 0);
	}

	/// <summary>
	/// The achievements button's badge: how many achievement stages wait to be claimed.
	/// </summary>
	void UpdateAchievementCount()
	{
		int claimable = 0;
		foreach (AchievementId achievementId in RYAchievementDetailManager.SharedInstance().GetAchievementIds())
		{
			AchievedAndClaimedStruct counts = RYAchievementManager.SharedInstance().GetAchievedAndClaimedCount(achievementId);
			claimable += counts.AchievedCountPerAchievement - counts.ClaimedCountPerAchievement;
		}
		mAchievementCountText.text = claimable.ToString();
	}

	/// <summary>
	/// The inbox badge: the lives that friends sent.
	/// </summary>
	void UpdateFbMsgCount()
	{
		int count = RYUserConfigManager.SharedInstance().GetTotalInboxItemCount(NewInboxItemType.eHearts);
		if (count != prevMsgCount)
		{
			prevMsgCount = count;
			mFbMsgCountText.text = count.ToString();
		}
	}

	void SetUpSpecialOfferSpine()
	{
		SpecialOfferButton.SetActive(true);
	}

	public void HideSpecialOfferIcon()
	{
		SpecialOfferButton.SetActive(false);
	}

	/// <summary>
	/// The store's message that a shop pack was paid for (see RYUIScreenIAPCells.OnClickIAP):
	/// credits the pack, with its first-purchase bonus the first time, and its boosters.
	/// </summary>
	void OnPurchaseSuccess(string productId)
	{
		CurrencyType currencyType;
		int id;
		if (!RYInAppDetailManager.SharedInstance().FindPack(productId, out currencyType, out id))
		{
			return;
		}
		RYUserConfigManager config = RYUserConfigManager.SharedInstance();
		string storeId = (string)RYInAppManager.SharedInstance().GetInAppData(id, currencyType, InAppParam.eGoogleStoreId);
		int count = Convert.ToInt32(RYInAppManager.SharedInstance().GetInAppData(id, currencyType, InAppParam.eProductCount));
		if (!config.IsIAPIDPresent(storeId))
		{
			count += RYInAppDetailManager.SharedInstance().GetExtraCurrencyCount(currencyType, id);
		}
		config.SetUserBalance(currencyType, config.GetUserBalance(currencyType) + count, true);
		int lifeHours = Convert.ToInt32(RYInAppManager.SharedInstance().GetInAppData(id, currencyType, InAppParam.eUnlimitedLivesDurationHours));
		// Combo booster ids: 1 colour bomb, 2 smasher, 3 swapper, 4 unlimited lives in hours, 5 magic wand.
		Dictionary<string, VirtualPurchaseItems> boosterItems = new Dictionary<string, VirtualPurchaseItems>
		{
			{ "1", VirtualPurchaseItems.eColorBomb }, { "2", VirtualPurchaseItems.eSmasher }, { "3", VirtualPurchaseItems.eSwapper }, { "5", VirtualPurchaseItems.eMagicWand },
		};
		foreach (KeyValuePair<string, object> booster in RYInAppDetailManager.SharedInstance().GetComboBoosters(id, currencyType) ?? new Dictionary<string, object>())
		{
			int boosterCount = Convert.ToInt32(booster.Value);
			VirtualPurchaseItems item;
			if (boosterItems.TryGetValue(booster.Key, out item))
			{
				config.SetUserInGameBoosterCount(item, config.GetUserInGameBoosterCount(item) + boosterCount, true);
			}
			else if (booster.Key == "4")
			{
				lifeHours += boosterCount;
			}
		}
		if (lifeHours > 0)
		{
			RYUnlimitedLivesManager.SharedInstance().AddUnlimitedLives(lifeHours * 60, false, 0);
		}
		config.AddIAPID(storeId);
		config.IN_APP_PURCHASE = true;
		Debug.Log("OnPurchaseSuccess: " + productId + " credited");
	}

	/// <summary>
	/// Starts the spin button's timer: the next free spin is due tomorrow.
	/// </summary>
	public void SetTargetTime()
	{
		PlayerPrefs.SetString("SpinWheelTargetTime", DateTime.Now.Date.AddDays(1).ToBinary().ToString());
	}

	/// <summary>
	/// Shows the daily login when today's reward is not yet claimed: a new player starts with the
	/// intro at day 1, a player back on the next day gets the day after the last claimed one, and a
	/// player who missed a day in a cycle gets the missed panel, which can regain the streak at that day.
	/// </summary>
	IEnumerator CheckForDailyLogin()
	{
		yield return null;
		DateTime today = DateTime.Now.Date;
		DateTime? lastClaim = RYUserConfigManager.SharedInstance().GetDailyLoginLastClaimDate();
		if (lastClaim == today)
		{
			PrePointerChecks();
			yield break;
		}
		// The day on offer is written before its claim, so the day claimed last is the previous one,
		// and none once a cycle is finished.
		int savedDayIndex = RYUserConfigManager.SharedInstance().GetCurrentDailyLoginIndex() == -1 ? -1 : RYUserConfigManager.SharedInstance().GetPrevDailyLoginIndex();
		int maxDays = RYDailyLoginConfig.SharedInstance().GetMaxNumberOfDays();
		int curDayIndex = Math.Min(savedDayIndex + 1, maxDays - 1);
		bool hasMissed = savedDayIndex != -1 && lastClaim != null && (today - lastClaim.Value).Days > 1;
		if (!hasMissed)
		{
			// The screen's claim reads the day on offer from here (on the last day, to start a new cycle).
			RYUserConfigManager.SharedInstance().SetPrevDailyLoginIndex(savedDayIndex);
			RYUserConfigManager.SharedInstance().SetCurrentDailyLoginIndex(curDayIndex);
		}
		Dictionary<string, object> dailyLoginData = new Dictionary<string, object>
		{
			{ "curDayIndex", curDayIndex },
			{ "dateTime", today },
			{ "hasMissed", hasMissed },
			{ "savedDayIndex", savedDayIndex },
			{ "regainNextOnly", curDayIndex },
		};
		RYUserInterfaceManager.SharedInstance().DisplayUserInterface(UserInterfaceStates.DailyLogin, dailyLoginData);
	}

	IEnumerator CheckForOfferPacks()
	{
		yield return null;
		PrePointerChecks();
	}

	/// <summary>
	/// The game was not opened from a link that carries a reward, so there is none to show.
	/// </summary>
	void CheckForDeeplinkRewardDialogue()
	{
		PrePointerChecks();
	}

	/// <summary>
	/// Tells the player when the terms of service changed since they accepted them (a new player
	/// accepts the current ones). From the chain, the dialogue's close lets the chain go on.
	/// </summary>
	bool CanDisplaySyncDialogue(bool isFromPrePointerCheck)
	{
		int currentVersion = Convert.ToInt32(RYConfigManager.SharedInstance().GetEntry("Version", "TermsOfServiceVersion"));
		if (!PlayerPrefs.HasKey("TermsOfServiceAccepted"))
		{
			PlayerPrefs.SetInt("TermsOfServiceAccepted", currentVersion);
		}
		bool isChanged = PlayerPrefs.GetInt("TermsOfServiceAccepted") < currentVersion;
		m_isSyncDialogueFromPrePoiCheck = isChanged && isFromPrePointerCheck;
		if (isChanged)
		{
			PlayerPrefs.SetInt("TermsOfServiceAccepted", currentVersion);
			RYUserInterfaceManager.SharedInstance().mSimpleDialogue.DisplaySimpleDialogue(new Dictionary<string, object>
			{
				{ "alert_type", AlertTypes.eTOSChangeAlert },
				{ "title", "tos_change_title" },
				{ "desc", "tos_change_desc" },
				{ "close_callback", (Action<int>)OnSimpleDialogueClosed },
				{ "close_button_callback", (Action)SimpleDialogueCloseButtonPressed },
			});
		}
		else if (isFromPrePointerCheck)
		{
			PrePointerChecks();
		}
		return isChanged;
	}

	IEnumerator DisplayPromotionalIAPDialogue()
	{
		yield return null;
		PrePointerChecks();
	}

	/// <summary>
	/// The team is chosen after a world unlock only when a new world opens at the next level.
	/// </summary>
	void TeamSelectionFromWorldUnlock()
	{
		if (RYWorldUnlocker.SharedInstance().Get_New_WorldUnlock_Status() && RYTutorialManager.SharedInstance().IsAllTutorialsCompleted)
		{
			RYUserInterfaceManager.SharedInstance().DisplayUserInterface(UserInterfaceStates.TeamSelectionInGameplay);
		}
		else
		{
			PrePointerChecks();
		}
	}

	/// <summary>
	/// Opens the journal by itself when its day is completed and not yet collected.
	/// </summary>
	IEnumerator JournalAutoOpenCheck()
	{
		yield return null;
		if (RYJournalManager.SharedInstance().IsDayCleared())
		{
			RYJournalManager.SharedInstance().JOURNAL_AUTO_OPENED = true;
			RYUserInterfaceManager.SharedInstance().DisplayUserInterface(UserInterfaceStates.ChefJournal);
		}
		else
		{
			PrePointerChecks();
		}
	}

	/// <summary>
	/// The pointer rests on the level to play: the map takes taps again.
	/// </summary>
	void PointerMoveCompleted()
	{
		mEventBlocker.raycastTarget = false;
		RYUtilities.LogText("RYLevelMapScreeen : PointerMoveCompleted");
	}

	void ExecuteTutorial(float delay)
	{
		StartCoroutine(DisplayTutorialAfter(delay));
	}

	IEnumerator DisplayTutorialAfter(float delay)
	{
		yield return new WaitForSeconds(delay);
		RYTutorialManager.SharedInstance().DisplayTheCurrentTutorial();
	}

	void OnInternetConnected()
	{
		RYUtilities.LogText("RYLevelMapScreeen : OnInternetConnected : no invitation to send");
	}

	public void OnClickSpecialEventButton()
	{
		RYUserInterfaceManager.SharedInstance().DisplayUserInterface(UserInterfaceStates.SpecialEventScreen);
	}
}
