/*
 * Runs the journal dialog, which shows the current day's tasks with their progress, animates tasks
 * that were just cleared, and pays out the day's star reward. The entry callback lays out up to
 * four task slots from journal manager data while the cover is hidden. The completion callback
 * plays the cover's open animation, and its callback animates the recently cleared tasks and then
 * runs the tutorial coroutine. The navigate button either closes the journal or opens the reward
 * screen, where a star flies to the currency meter, the balance is credited and the day advances.
 * The shared flags m_CanAllowClick and m_CanAllowBackButton gate input while these animations run;
 * animation callbacks and the tutorial coroutine set them again.
 */
#region 

using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using DG.Tweening;
using TextFx;
using UnityEngine.UI;
#endregion

public partial class RYUIJournal : Remy.UserInterface.RYUserInterface
{
	#region Color Tags

	/// <summary>
	/// Rich-text tags wrapped around the progress number in a task's count text, so the current
	/// progress shows in red and the target stays plain.
	/// </summary>
	private const string kOpenRedColorTag = "<color=\"red\">";
	private const string kCloseColorTag = "</color>";
	#endregion

	#region Journal Data wrapper

	/// <summary>
	/// Inspector-wired UI references for one task slot; slot i always shows the journal manager's
	/// task index i.
	/// </summary>
	[System.Serializable]
	private class Task
	{
		[SerializeField] public GameObject TaskObj;
		[SerializeField] public Image DescObj;
		[SerializeField] public TMPro.TextMeshProUGUI Desc;
		[SerializeField] public TMPro.TextMeshProUGUI Count;
		[SerializeField] public Transform GoalContextObj;
		[SerializeField] public Image GoalContext;
		[SerializeField] public Image TickMark;
		[SerializeField] public GameObject m_NewTag;
		[SerializeField] public TMPro.TextMeshProUGUI m_NewTagText;
	}
	#endregion

	#region Variables

	[Header("Journal Components")]
	[SerializeField] private Button m_TapTpSkip;
	[SerializeField] private GameObject m_DayContent;
	[SerializeField] private Image m_DayBorder;
	[SerializeField] private GameObject m_JournalPage;
	[SerializeField] private GameObject m_RewardScreen;
	[SerializeField] private TMPro.TextMeshProUGUI m_DayText;
	[SerializeField] private TMPro.TextMeshProUGUI m_RewardCountText;
	[SerializeField] private GameObject m_RewardObj;
	/// <summary>
	/// Slots past m_TaskCount are hidden. The task count and every cleared index must stay below
	/// this array's length, because both animation methods index it directly, and their skip
	/// branches restore tilt only for slots 0 to 3.
	/// </summary>
	[SerializeField] private Task[] m_Tasks = new Task[4];
	[SerializeField] private RYJournalSpine m_JournalCoverSpine;
	[SerializeField] private GameObject m_NavigateButton;
	[SerializeField] private TMPro.TextMeshProUGUI m_NavigateText;
	[SerializeField] private TextFxTextMeshProUGUI m_DayCompletedText;
	[SerializeField] private TMPro.TextMeshProUGUI m_StarRewardScreenText;
	[SerializeField] private TMPro.TextMeshProUGUI m_RewardScreenDayText;
	[SerializeField] private TMPro.TextMeshProUGUI m_StartNewDayText;
	[SerializeField] private TMPro.TextMeshProUGUI m_StarCountText;
	[SerializeField] private RYJournalSpine m_JournalStarSpine;
	[SerializeField] private Transform m_StarCurrencyMeter;
	[SerializeField] private Transform m_StarCurrencyIcon;
	[SerializeField] private GameObject m_RewardStarParticle;
	[SerializeField] private ParticleSystem m_purchaseEffect;
	[SerializeField] private Material m_GrayScaleMaterial;
	[SerializeField] private RectTransform m_journalCover;
	[SerializeField] private RectTransform m_starCurrencyButton;
	[SerializeField] private RectTransform m_completedDayText;

	/// <summary>
	/// Set by SetJournalUI from IsDayCleared, and read by OnNavigateButtonClick and Update to
	/// choose between closing and collecting.
	/// </summary>
	private NavigateState m_NavigateState;
	/// <summary>
	/// Indices of tasks cleared since the journal was last shown, taken from the journal manager;
	/// null means no cleared-task animation, and it is set to null on exit.
	/// </summary>
	private System.Collections.Generic.List<int> m_RecentlyClearedTask;
	/// <summary>
	/// Number of tasks configured for the current day; bounds every per-task loop after
	/// SetJournalUI.
	/// </summary>
	private int m_TaskCount;
	/// <summary>
	/// Star balance cached by UpdateStarCurrency; StarCollectAnimation uses it as the start value
	/// of the counting tween and adds the reward to it.
	/// </summary>
	private int m_totalStarsCount;
	/// <summary>
	/// Blocks CloseJournal, OnCollectButtonClick and StartNewDay until the running animation
	/// re-enables it, so a double tap cannot fire them twice.
	/// </summary>
	private bool m_CanAllowClick;
	/// <summary>
	/// While false, the back button shows the application quit dialog instead of acting on the
	/// journal.
	/// </summary>
	private bool m_CanAllowBackButton;
	private bool m_CanDisplayTutorial;
	/// <summary>
	/// Becomes true once the reward star has scaled in; while it is set, the back button starts the
	/// new day instead of closing.
	/// </summary>
	private bool isStarCollected;
	private string mCurrentUrl = string.Empty;

	/// <summary>
	/// Used whenever the stored journal reward is zero or negative; e.g. GetChefJournalStar
	/// returning 0 shows "+99" and credits 99 stars.
	/// </summary>
	private const int kDefaultStarCount = 99;
	#endregion

	#region Enumerations

	private enum NavigateState
	{
		eCollect = 0,
		eContinue,
	}
	#endregion

	#region Journal UI Display Functions

	public override void OnDialogueEntryAnimationStarted()
	{
		mCurrentUrl = RYAssetBundleManager.SharedInstance().GetPathForAssetBundle(RemyAssetBundleType.eJournalAssetBundle);
		RYSoundManager.SharedInstance().PlaySFX(AudioClips.sx_cardcollection_01);
		// Input stays off until OpenJournal's animation chain or the tutorial coroutine turns it
		// back on.
		m_CanAllowClick = false;
		m_CanAllowBackButton = false;
		m_CanDisplayTutorial = false;
		m_JournalPage.SetActive(true);
		m_JournalCoverSpine.gameObject.SetActive(true);
		// Taller screens get fixed cover insets. A device matching both checks keeps the iPhone X
		// top inset but takes the Android bottom inset of 85.
		if(RYUtilities.IsDeviceIPhoneX()){
			m_journalCover.offsetMax = new Vector2(0.0f,-345.0f);
			m_journalCover.offsetMin = new Vector2(0.0f, 140.0f);
		}
		if(RYUtilities.IsHighDisplayAndroidDevice()){
			m_journalCover.offsetMin = new Vector2(0.0f, 85.0f);
		}
		m_JournalCoverSpine.AssignJournalSpineProperties();
		m_RewardScreen.SetActive(false);
		// The tutorial is initiated before layout so that DisplayTutorial, which runs later, finds
		// CURRENT_TUTORIAL set.
		CheckForTutorial();
		SetJournalUI();

		base.OnDialogueEntryAnimationStarted();
	}

	public override void OnDialogueEntryAnimationCompleted()
	{		
		// The cover opens only after the dialog's own entry animation, and its callback starts the
		// task animations.
		OpenJournal();

		base.OnDialogueEntryAnimationCompleted();
	}

	public override void OnDialogueExitAnimationCompleted()
	{
		// Drops the cleared list so the next SetJournalUI fetches a fresh one from the manager.
		if (m_RecentlyClearedTask != null) {
			m_RecentlyClearedTask.Clear ();
		}
		m_RecentlyClearedTask = null;
		RYJournalManager.SharedInstance().JournalShown();
		base.OnDialogueExitAnimationCompleted();

		// After an automatic open, the flag is reset and the level map, if one is in the
		// hierarchy, runs its pointer checks. The empty catch turns any exception from the lookup
		// into a null screen, which is then skipped.
		if (RYJournalManager.SharedInstance ().JOURNAL_AUTO_OPENED) {
			RYJournalManager.SharedInstance ().JOURNAL_AUTO_OPENED = false;
			RYLevelMapScreen levelMapScreen = null;
			try{
				levelMapScreen = RYUserInterfaceManager.SharedInstance ().GetAnyUSerInterfaceInHierarchy (Remy.UserInterface.UserInterfaceStates.LevelMap).gameObject.GetComponent<RYLevelMapScreen> ();
			}catch{
			}
			if (levelMapScreen != null) {
				levelMapScreen.PrePointerChecks ();
			}
		}
	}
	#endregion

	#region HelperFunctions

	/// <summary>
	/// Gets the journal task sprite based on task type
	/// </summary>
	private Sprite GetJournalTaskSprite(int inId)
	{
		// Picks the icon by task type: four types use a type-specific sprite keyed by the task's
		// recipe, chef or world-unlock level, and every other type uses the general sprite for
		// that type.
		Sprite retVal = null;
		Remy.JournalTaskType task = RYJournalManager.SharedInstance().GetTaskType(inId);

		if (task == Remy.JournalTaskType.eCookNewRecipe) {
			retVal = RYCellDisplayManager.SharedInstance ().getCookNewRecipeSprite (RYJournalManager.SharedInstance().GetRecipeId(inId), Remy.JournalTaskType.eCookNewRecipe);
		} else if (task == Remy.JournalTaskType.eDiscoverChefs) {
			retVal = RYCellDisplayManager.SharedInstance ().getChefDiscoverSprite ((Remy.ChefType)RYJournalManager.SharedInstance().GetChefId(inId));
		} else if (task == Remy.JournalTaskType.eUpgradeChefs) {
			retVal = RYCellDisplayManager.SharedInstance ().getChefUpgradeSprite ((Remy.ChefType)RYJournalManager.SharedInstance().GetChefId(inId));
		} else if (task == Remy.JournalTaskType.eTravelNewPlace) {
			retVal = RYCellDisplayManager.SharedInstance ().getWorldUnlockSprite (RYJournalManager.SharedInstance().GetWorldUnlockLevel(inId));
		} else {
			retVal = RYCellDisplayManager.SharedInstance ().getJournalTaskSpriteinGeneral (RYJournalManager.SharedInstance().GetTaskType(inId));
		}

		return retVal;
	}

	/// <summary>
	/// Sets the journal UI.
	/// </summary>
	/// /// <param name="isDayCompleteNow">If is day complete now.</param>
	private void SetJournalUI(bool isDayCompleteNow = false)
	{
		// With isDayCompleteNow true, which UpdateJournal passes after advancing the day, the
		// border, day text, descriptions and icons start empty or at zero scale so
		// ShowUpdatedDayTasks can animate them in. Otherwise they are drawn in their final state.
		m_DayContent.SetActive(true);

		string day = RYLocalizationManager.SharedInstance().getLocalizedString("journal_day_new");
		// A localization lookup that returns the key itself counts as missing, so the English
		// pattern is used instead; e.g. JOURNAL_DAY 3 gives "Day 3".
		day = !string.Equals(day, "journal_day_new") ? day : "Day {0}";
		m_DayText.text = string.Format(day, RYJournalManager.SharedInstance().JOURNAL_DAY);

		if (isDayCompleteNow) {
			m_DayBorder.fillAmount = 0;
			m_DayText.transform.localScale = Vector3.zero;
		} else {
			m_DayBorder.fillAmount = 1;
			m_DayText.transform.localScale = Vector3.one;
		}

		m_TaskCount = RYJournalConfigManager.SharedInstance().GetNumberOfTasks(RYJournalManager.SharedInstance().JOURNAL_DAY);
		m_RecentlyClearedTask = RYJournalManager.SharedInstance().RECENTLY_CLEARED_TASK;

		for (int i = 0; i < m_Tasks.Length; i++)
		{
			if (i < m_TaskCount)
			{
				// A zero-duration tween hides every New tag at once; the branches below decide
				// which tags grow back.
				m_Tasks[i].m_NewTag.transform.DOScale(new Vector3(0.0f, 0.0f, 0.0f), 0.0f);
				m_Tasks[i].m_NewTagText.text = RYLocalizationManager.SharedInstance ().getLocalizedString ("new");
				m_Tasks[i].TaskObj.SetActive(true);
				m_Tasks[i].GoalContext.sprite = GetJournalTaskSprite(i);
				m_Tasks[i].Desc.text = RYLocalizationManager.SharedInstance().getLocalizedString(RYJournalManager.SharedInstance().GetTaskDescription(i));
				if (isDayCompleteNow) {
					m_Tasks[i].DescObj.fillAmount = 0;
					m_Tasks[i].GoalContextObj.localScale = Vector3.zero;
				} else {
					m_Tasks[i].DescObj.fillAmount = 1;
					m_Tasks[i].GoalContextObj.localScale = Vector3.one;
				}
					
				// A recently cleared task starts unticked and grayscale so ShowRecentlyUpdatedTask
				// can animate the tick and colour in. An older cleared task is drawn ticked and
				// coloured, with no New tag.
				if (RYJournalManager.SharedInstance().IsTaskCleared(i))
				{
					if (m_RecentlyClearedTask != null && m_RecentlyClearedTask.Contains(i))
					{
						m_Tasks[i].TickMark.fillAmount = 0;
						m_Tasks[i].GoalContext.material = m_GrayScaleMaterial;
						if (RYJournalManager.SharedInstance().isNewJournalTask(i))
						{
							m_Tasks[i].m_NewTag.transform.DOScale(new Vector3(1.0f, 1.0f, 1.0f), 0.75f).SetEase(Ease.OutExpo);
						}
					}
					else
					{
						m_Tasks[i].TickMark.fillAmount = 1;
						m_Tasks[i].GoalContext.material = null;
						m_Tasks[i].m_NewTag.transform.DOScale(new Vector3(0.0f, 0.0f, 0.0f), 0.0f);
					}

					// Cleared tasks hide their progress counter entirely.
					m_Tasks[i].Count.gameObject.SetActive(false);
				}
				else
				{
					m_Tasks[i].TickMark.fillAmount = 0;
					m_Tasks[i].GoalContext.material = m_GrayScaleMaterial;
					m_Tasks[i].Count.gameObject.SetActive(true);
					// Progress 2 of target 5 produces "<color=\"red\">2</color>/5", which renders
					// a red 2 followed by "/5".
					m_Tasks[i].Count.text = kOpenRedColorTag+RYJournalManager.SharedInstance().GetTaskProgressCount(i)+kCloseColorTag + "/" + RYJournalManager.SharedInstance().GetTaskTargetCount(i);
					if(RYJournalManager.SharedInstance().isNewJournalTask(i))
					{
						m_Tasks[i].m_NewTag.transform.DOScale(new Vector3(0.0f, 0.0f, 0.0f), 0.0f);
					}
				}
			}

			else
			{
				m_Tasks[i].TaskObj.SetActive(false);
			}
		}

		// The reward object and the navigate button start at zero scale in both branches;
		// ShowUpdatedDayTasks or ShowRecentlyUpdatedTask scales them in later.
		if(RYJournalManager.SharedInstance().IsDayCleared())
		{
			int starCount = RYUserConfigManager.SharedInstance().GetChefJournalStar();
			if(starCount <= 0)
			{
				starCount = kDefaultStarCount;
			}
			// The "n0" format adds group separators and drops decimals, e.g. 1500 becomes "1,500"
			// in an English culture.
			m_RewardCountText.text = "+"+starCount.ToString("n0");
			m_RewardObj.transform.localScale = Vector3.zero;
			m_RewardObj.SetActive(true);
			m_NavigateButton.transform.localScale = Vector3.zero;
			SetCollectButton();
		}

		else
		{
			m_RewardObj.SetActive(false);
			m_NavigateButton.transform.localScale = Vector3.zero;
			SetContinueButton();
		}
	}

	private void SetContinueButton()
	{
		m_NavigateState = NavigateState.eContinue;
		m_NavigateText.text = RYLocalizationManager.SharedInstance().getLocalizedString("continue");
	}

	private void SetCollectButton()
	{
		m_NavigateState = NavigateState.eCollect;
		m_NavigateText.text = RYLocalizationManager.SharedInstance().getLocalizedString("collect");
	}

	private void OpenJournal()
	{
		// New tags are shown only for tasks that are new and still uncleared; cleared ones get
		// their tag from the cleared-task animation.
		if (m_TaskCount > 0) {
			for (int i = 0; i < m_TaskCount; i++) {
				m_Tasks[i].m_NewTagText.text = RYLocalizationManager.SharedInstance ().getLocalizedString ("new");
				if (RYJournalManager.SharedInstance ().isNewJournalTask (i) && !RYJournalManager.SharedInstance ().IsTaskCleared (i)) {
					m_Tasks [i].m_NewTag.transform.DOScale (new Vector3 (1.0f, 1.0f, 1.0f), 0.0f);
				} else {
					m_Tasks [i].m_NewTag.transform.DOScale (new Vector3 (0.0f, 0.0f, 0.0f), 0.0f);
				}
			}
		}

		m_TapTpSkip.gameObject.SetActive(false);
		// The open animation's completion callback, VisibleContinueButton, starts the cleared-task
		// animation.
		m_JournalCoverSpine.PlaySpineAnimation ("journal_open", false, VisibleContinueButton);
		RYSoundManager.SharedInstance().PlaySFX(AudioClips.sx_dialog_close_01);
	}

	public void OnClickTapToSkip()
	{
		// Both methods, in skip mode, kill the running tweens and snap the icons, ticks, tags and
		// buttons to their final state.
		ShowUpdatedDayTasks(true);
		ShowRecentlyUpdatedTask(true);		
	}

	public void CloseJournal()
	{
		// Input is disabled before the close animation starts, so repeated taps cannot queue it
		// again.
		if (m_CanAllowClick)
		{
			m_CanAllowClick = false;
			m_CanAllowBackButton = false;
			CheckTutorialExecutionTrigger();
			// WaitAndClose runs when this animation finishes and starts the delayed exit.
			m_JournalCoverSpine.PlaySpineAnimation ("journal_close", false, WaitAndClose);
			RYSoundManager.SharedInstance ().PlaySFX (AudioClips.sx_dialog_close_01);
		}
	}

	public void VisibleContinueButton(bool inVal)
	{
		// The spine callback passes a completion flag; the spring animation and cleared-task
		// sequence run only when it is true.
		if (inVal)
		{
			m_JournalCoverSpine.PlaySpineAnimation ("journal_spring", false, null);
			ShowRecentlyUpdatedTask(false);
		}
	}

	public void WaitAndClose(bool inVal)
	{
		if (inVal) {
			StartCoroutine (CloseUI ());
		}
	}

	private IEnumerator CloseUI()
	{
		// A short pause after the close animation before touch handling is restored and the dialog
		// exits.
		yield return new WaitForSeconds(0.25f);
		RYUserInterfaceManager.SharedInstance().touchScreenState = Remy.TouchScreenState.eNormal;
		RYUserInterfaceManager.SharedInstance().ExitAndReturn();
	}

	public void OnNavigateButtonClick()
	{
		if (m_NavigateState == NavigateState.eContinue)
		{
			CloseJournal();
		}
		else if (m_NavigateState == NavigateState.eCollect)
		{
			OnCollectButtonClick();
		}
	}

	public override void OnBackButtonClick()
	{
		// After the reward star is shown, back acts like tapping to start the new day; StartNewDay
		// still requires m_CanAllowClick.
		if(m_CanAllowBackButton)
		{
			if (isStarCollected) {
				isStarCollected = false;
				m_CanAllowBackButton = false;
				StartNewDay ();
			} else {
				CloseJournal ();
			}
		}
		else
		{
			RYUserInterfaceManager.SharedInstance().displayApplicationQuitDialogue ();
		}
	}
	#endregion

	#region Chef Reward AnimatorFunctions

	public void OnCollectButtonClick()
	{
		if (m_CanAllowClick)
		{
			// Cleared right away; StarRewardAnimation's completion callback sets it again.
			m_CanAllowClick = false;
			RYSoundManager.SharedInstance().PlaySFX(AudioClips.sx_cardcollection_01);
			CheckTutorialExecutionTrigger();
			m_DayContent.SetActive(false);
			// User data is saved before the reward screen appears.
			RYUserConfigManager.SharedInstance().SaveUpdatedUserData();
			SetRewardScreen();
			StartCoroutine(StarRewardAnimation());
		}
	}

	public void SetRewardScreen()
	{
		// Every reward element starts hidden or at zero scale, and StarRewardAnimation and
		// StarCollectAnimation grow them in later.
		m_RewardScreen.SetActive(true);
		m_RewardStarParticle.SetActive(false);
		m_StarCurrencyMeter.transform.localScale = Vector3.zero;
		m_JournalStarSpine.transform.localScale = Vector3.zero;
		m_StarRewardScreenText.transform.localScale = Vector3.zero;
		m_StartNewDayText.transform.localScale = Vector3.zero;

		int starCount = RYUserConfigManager.SharedInstance().GetChefJournalStar();
		if(starCount <= 0)
		{
			starCount = kDefaultStarCount;
		}
		m_StarRewardScreenText.text = "+"+starCount.ToString("n0");

		string day = RYLocalizationManager.SharedInstance().getLocalizedString("journal_day_new");
		day = !string.Equals(day, "journal_day_new") ? day : "Day {0}";
		m_RewardScreenDayText.text = string.Format(day, RYJournalManager.SharedInstance().JOURNAL_DAY);
		m_DayCompletedText.text = RYLocalizationManager.SharedInstance().getLocalizedString("journal_day_completed");	
		// The prompt offers a new day only if the config defines the day after the current one;
		// otherwise it offers to continue.
		if(RYJournalConfigManager.SharedInstance().IsDayPresent(RYJournalManager.SharedInstance().JOURNAL_DAY+1))
		{
			m_StartNewDayText.text = RYLocalizationManager.SharedInstance().getLocalizedString("journal_tap_start_new_day");
		}
		else
		{
			m_StartNewDayText.text = RYLocalizationManager.SharedInstance().getLocalizedString("journal_tap_continue");
		}

		// Refreshes the meter text and m_totalStarsCount so the counting tween starts from the
		// current balance.
		UpdateStarCurrency();
	}

	private void UpdateJournal(int inStarCount)
	{
		// Analytics is sent before the day number is incremented, so completing day 4 reports
		// "journal_completed_day_4".
		RYAnalyticsEventManager.SharedInstance().JournalDaysEvent(string.Format("{0}{1}", "journal_completed_day_", RYJournalManager.SharedInstance().JOURNAL_DAY));
		// The balance is set to the new total that StarCollectAnimation computed (old balance plus
		// reward). The pending reward is then zeroed.
		RYUserConfigManager.SharedInstance().SetUserBalance(Remy.CurrencyType.eStars, inStarCount, true);
		RYUserConfigManager.SharedInstance().SetChefJournalStar(0);
		RYJournalManager.SharedInstance().JOURNAL_DAY += 1;
		RYJournalManager.SharedInstance().SetDayData(true);
		// If the next day exists, the page is rebuilt in its empty state and animated in.
		// Otherwise the journal closes, which passes its guard because the caller set
		// m_CanAllowClick just before.
		if(RYJournalConfigManager.SharedInstance().IsDayPresent(RYJournalManager.SharedInstance().JOURNAL_DAY))
		{
			SetJournalUI(true);
			ShowUpdatedDayTasks(false);
		}
		else
		{
			CloseJournal();
		}
		UpdateStarCurrency();
	}

	private IEnumerator StarRewardAnimation()
	{
		// Waits briefly after the reward screen appears. The star spine's 0.5 s scale-in then sets
		// isStarCollected and re-enables click and back input.
		yield return new WaitForSeconds(0.3f);
		m_StarRewardScreenText.transform.DOScale(Vector3.one, 1.0f);
		m_JournalStarSpine.transform.DOScale(Vector3.one, 0.5f).OnComplete(() => {
			isStarCollected = true;
			m_CanAllowClick = true;
			m_CanAllowBackButton = true;
		});
		m_StartNewDayText.transform.DOScale(Vector3.one, 1.0f);
		m_JournalStarSpine.AssignJournalSpineProperties();
		// The one-shot "start" animation hands off to IdleRewardAnimation, which loops "idle".
		m_JournalStarSpine.PlaySpineAnimation("start", false, IdleRewardAnimation);
		RYSoundManager.SharedInstance().PlaySFX(AudioClips.sx_chef_unlock_text);
	}

	public void IdleRewardAnimation(bool inVal)
	{
		if (inVal) {
			m_JournalStarSpine.PlaySpineAnimation ("idle", true, null);
		}
	}

	public void StartNewDay()
	{
		if (m_CanAllowClick) {
			isStarCollected = false;
			m_CanAllowClick = false;
			// A zero or negative stored reward falls back to kDefaultStarCount, which is both
			// shown and credited.
			int starCount = RYUserConfigManager.SharedInstance().GetChefJournalStar();
			if(starCount <= 0)
			{
				starCount = kDefaultStarCount;
			}
			StarCollectAnimation (starCount);	
			RYSoundManager.SharedInstance().PlaySFX(AudioClips.sx_level_complete_stars_01);
		}
	}

	private void ShowUpdatedDayTasks(bool isTapToSkipClicked)
	{
		// Normal mode staggers the animations with time: the day header runs first, then one task
		// every 0.5 s. With three tasks, the tasks start at 0.5, 1.0 and 1.5 s, time ends at 2.0,
		// and the reward and navigate button appear at 2.0 and 2.2 s. Skip mode kills the tweens
		// and applies end values with zero duration.
		float time = 0.0f;
		int index = 0;
		if (!isTapToSkipClicked) {
			m_DayBorder.fillAmount = 0.0f;
			m_DayBorder.DOFillAmount (1.00f, 1.0f).SetDelay (time).SetEase (Ease.InExpo);
			m_DayText.transform.localScale = Vector3.one;
			// From() reverses the tween, so the day text shrinks from 5x down to the scale of 1
			// set just above.
			m_DayText.transform.DOScale (new Vector3 (5.0f, 5.0f, 5.0f), 1.0f).SetDelay (time).SetEase (Ease.OutExpo).From ().OnStart (() => {
				RYSoundManager.SharedInstance().PlaySFX (AudioClips.sx_cardcollection_01);
			});
			time += 0.5f;
		} else {
			m_DayBorder.fillAmount = 0.0f;
			m_DayBorder.DOFillAmount (1.00f, 0.0f).SetDelay (0.0f).SetEase (Ease.InExpo);
			m_DayText.transform.DOKill ();
			m_DayText.transform.localScale = Vector3.one;
			time = time;
		}
		if (isTapToSkipClicked) {
			m_Tasks [index].GoalContextObj.DOKill ();
			for (int i = 0; i < m_TaskCount; i++) {
				m_Tasks [i].GoalContextObj.DOKill ();
			}
		}

		for (int i = 0; i < m_TaskCount; i++)
		{
			if (!isTapToSkipClicked) {
				m_TapTpSkip.gameObject.SetActive (true);
				m_Tasks [i].DescObj.fillAmount = 0.0f;
				m_Tasks [i].DescObj.DOFillAmount (1.00f, 1.0f).SetDelay (time).SetEase (Ease.InExpo);
				m_Tasks [i].GoalContextObj.localScale = Vector3.zero;
					// Each icon grows to 2x while spinning once, then settles to 1x. index is a
					// single captured local advanced in each settle tween's OnStart, so the n-th
					// completion updates the New tag of slot n.
					m_Tasks[i].GoalContextObj.DOScale(new Vector3(2.0f, 2.0f, 2.0f), 0.5f).SetDelay(time).SetEase(Ease.OutExpo).OnComplete(() =>
					{
						if (RYJournalManager.SharedInstance().isNewJournalTask(index))
						{
							m_Tasks[index].m_NewTag.transform.DOScale(new Vector3(1.0f, 1.0f, 1.0f), 0.5f).SetEase(Ease.OutExpo);
						}
						else
						{
							m_Tasks[index].m_NewTag.transform.DOScale(new Vector3(0.0f, 0.0f, 0.0f), 0.0f);
						}
						m_Tasks[index].GoalContextObj.DOScale(Vector3.one, 0.15f).SetEase(Ease.InSine).OnStart(() => {
							RYSoundManager.SharedInstance().PlaySFX(AudioClips.sx_cardcollection_01);
							index++;
						});
					});
				m_Tasks[i].GoalContextObj.DORotate(new Vector3(0.0f, 0.0f, 360.0f), 0.5f, RotateMode.LocalAxisAdd).SetDelay(time).SetEase(Ease.OutExpo);
				time += 0.5f;
		}
			else {
				if (i == 0) {
					// Skipping can stop a spin midway, so each icon's resting tilt is restored:
					// -16 degrees for slots 0 and 2, +16 degrees for slots 1 and 3.
					m_Tasks [0].GoalContextObj.localRotation = Quaternion.Euler (0,0,-16);
				} else if (i == 1) {
					m_Tasks [1].GoalContextObj.localRotation = Quaternion.Euler (0,0,16);
				} else if (i == 2) {
					m_Tasks [2].GoalContextObj.localRotation = Quaternion.Euler (0,0,-16);
				} else if (i == 3) {
					m_Tasks [3].GoalContextObj.localRotation = Quaternion.Euler (0,0,16);
				}
				m_Tasks [i].GoalContextObj.DOKill ();
				m_Tasks [i].DescObj.DOKill ();
				m_Tasks [i].DescObj.fillAmount = 0.0f;
				m_Tasks [i].DescObj.DOFillAmount (1.00f, 0.0f).SetDelay (0.0f);
				m_Tasks [i].GoalContextObj.DOKill ();
				m_Tasks[i].GoalContextObj.localScale = Vector3.zero;
				m_Tasks [index].m_NewTag.transform.DOKill ();
				// In skip mode a New tag is forced visible only when there is no cleared-task
				// list.
				if (RYJournalManager.SharedInstance().isNewJournalTask(index) && m_RecentlyClearedTask == null)
				{
					m_Tasks[index].m_NewTag.transform.localScale = Vector3.one;
				}
				m_Tasks [index].GoalContextObj.DOKill ();
				m_Tasks [index].GoalContextObj.localScale = Vector3.one;
				index += 1;
				m_TapTpSkip.gameObject.SetActive (false);
				time = time;
			}
		}

		// Input is allowed here, but in normal mode DisplayTutorial immediately clears both flags
		// and then sets them according to the tutorial state.
		m_CanAllowClick = true;
		m_CanAllowBackButton = true;
		if (RYJournalManager.SharedInstance().IsDayCleared())
		{
			if (!isTapToSkipClicked) {
				m_RewardObj.transform.DOScale (Vector3.one, 0.5f).SetDelay (time);
				time += 0.2f;
				m_NavigateButton.transform.DOScale (Vector3.one, 0.5f).SetDelay (time);
			} else {
				m_RewardObj.transform.DOScale (Vector3.one, 0.0f).SetDelay (0.0f);
				time = time;
				m_NavigateButton.transform.DOScale (Vector3.one, 0.0f).SetDelay (0.0f);
			}

		}
		else
		{
			if (!isTapToSkipClicked) {
				m_NavigateButton.transform.DOScale (Vector3.one, 0.5f).SetDelay (time);
			} else {
				m_NavigateButton.transform.DOScale (Vector3.one, 0.0f).SetDelay (0.0f);
			}
		}
			
		if (!isTapToSkipClicked) {
			StartCoroutine (DisplayTutorial ());
		}
	}

	private void ShowRecentlyUpdatedTask(bool isTapToSkipClicked)
	{
		// Normal mode starts one cleared task per second (time++). Each icon grows to 2x and hides
		// its New tag, then punches a 45 degree rotation, regains colour and settles. Its tick
		// then falls in from 5x while filling. sIndex and tIndex are captured counters advanced
		// inside those callbacks, so each callback works on the next cleared task in turn.
		float time = 0.0f;
		int sIndex = 0;
		int tIndex = 0;
		// With no cleared list, only the reward and navigate button scaling below runs.
		if (m_RecentlyClearedTask != null)
		{
			if (isTapToSkipClicked) {
				m_Tasks [m_RecentlyClearedTask [sIndex]].GoalContextObj.DOKill ();
				for (int i = 0; i < m_RecentlyClearedTask.Count; i++) {
					m_Tasks [m_RecentlyClearedTask [i]].GoalContextObj.DOKill ();
				}
			}
			for (int i = 0; i < m_RecentlyClearedTask.Count; i++)
			{
				// The skip button is shown while the cleared tasks animate; the skip branch hides
				// it again.
				m_TapTpSkip.gameObject.SetActive (true);
				if (!isTapToSkipClicked) {
					m_Tasks[m_RecentlyClearedTask[i]].TickMark.fillAmount = 0f;
					m_Tasks[m_RecentlyClearedTask[i]].TickMark.transform.localScale = Vector3.one;
					m_Tasks[m_RecentlyClearedTask[i]].GoalContextObj.DOScale(new Vector3(2.0f, 2.0f, 2.0f), 0.5f).SetDelay(time).SetEase(Ease.OutExpo).OnStart(() => {
						if (RYJournalManager.SharedInstance().isNewJournalTask(sIndex))
						{
							m_Tasks[m_RecentlyClearedTask[sIndex]].m_NewTag.transform.DOScale(new Vector3(0.0f, 0.0f, 0.0f), 0.5f).SetEase(Ease.OutExpo);

						}
						else
						{
							m_Tasks[m_RecentlyClearedTask[sIndex]].m_NewTag.transform.DOScale(new Vector3(0.0f, 0.0f, 0.0f), 0.0f);
						}	
						
					}).OnComplete(() =>
						{
							m_Tasks[m_RecentlyClearedTask[sIndex]].GoalContextObj.DOPunchRotation(new Vector3(0,0,45),0.15f, 10, 1f).SetEase(Ease.OutExpo);
							m_Tasks[m_RecentlyClearedTask[sIndex]].GoalContextObj.DOScale(Vector3.one, 0.15f).SetEase(Ease.InSine).OnStart(() => {
									m_Tasks[m_RecentlyClearedTask[sIndex]].GoalContext.material = null;
									sIndex++;
							}).OnComplete(() => {
									// From() makes the tick shrink from 5x to its normal scale
									// while its fill runs to full, with the goal-complete sound.
									m_Tasks[m_RecentlyClearedTask[tIndex]].TickMark.transform.DOScale(new Vector3(5.0f, 5.0f, 5.0f), 0.5f).SetEase(Ease.OutExpo).From().OnStart(() => {
										m_Tasks[m_RecentlyClearedTask[tIndex]].TickMark.DOFillAmount(1.00f, 0.25f).SetEase(Ease.InExpo);
										RYSoundManager.SharedInstance().PlaySFX(AudioClips.sx_goal_complete_01);
										tIndex++;
									});
									});
							
						});
					time++;
				}
				else {
					
					m_TapTpSkip.gameObject.SetActive (false);
					// On skip, the icon angle is forced back to the layout tilt that alternates
					// between -16 and +16 degrees. This undoes any punch rotation left half-done.
					// The angle is keyed by the cleared task's slot.
					if (m_RecentlyClearedTask[i] == 0) {
						m_Tasks [0].GoalContextObj.localRotation = Quaternion.Euler (0,0,-16);
					} else if (m_RecentlyClearedTask[i] == 1) {
						m_Tasks [1].GoalContextObj.localRotation = Quaternion.Euler (0,0,16);
					} else if (m_RecentlyClearedTask[i] == 2) {
						m_Tasks [2].GoalContextObj.localRotation = Quaternion.Euler (0,0,-16);
					} else if (m_RecentlyClearedTask[i] == 3) {
						m_Tasks [3].GoalContextObj.localRotation = Quaternion.Euler (0,0,16);
					}
					m_Tasks[m_RecentlyClearedTask[i]].TickMark.DOKill ();
					m_Tasks[m_RecentlyClearedTask[i]].GoalContextObj.DOKill ();
					m_Tasks[m_RecentlyClearedTask[i]].TickMark.fillAmount = 0f;
					m_Tasks[m_RecentlyClearedTask[i]].TickMark.transform.localScale = Vector3.one;
					m_Tasks[m_RecentlyClearedTask[i]].GoalContextObj.localScale = Vector3.one;
					m_Tasks[m_RecentlyClearedTask[sIndex]].m_NewTag.transform.DOKill ();
					m_Tasks[m_RecentlyClearedTask[sIndex]].m_NewTag.transform.localScale = Vector3.zero;
					m_Tasks[m_RecentlyClearedTask[sIndex]].GoalContextObj.DOKill ();
					m_Tasks[m_RecentlyClearedTask[sIndex]].GoalContextObj.localScale = Vector3.one;
					m_Tasks[m_RecentlyClearedTask[sIndex]].GoalContext.material = null;

					sIndex+=1;
					m_Tasks[m_RecentlyClearedTask[tIndex]].TickMark.transform.localScale = Vector3.one;
					m_Tasks[m_RecentlyClearedTask[tIndex]].TickMark.DOFillAmount(1.00f, 0f);
					tIndex+=1;
					time = time;
				}
			}
		}
		// The fixed 2.0 s delay replaces the accumulated time, including in skip mode, so on a
		// cleared day the reward appears at 2.0 s and the button at 2.3 s. On an uncleared day the
		// button appears after 0.1 s.
		time = 2.0f;
		if (RYJournalManager.SharedInstance().IsDayCleared())
			{
				m_RewardObj.transform.DOScale(Vector3.one, 0.5f).SetDelay(time);
				time += 0.3f;
				m_NavigateButton.transform.DOScale(Vector3.one, 0.5f).SetDelay(time);
			}
			else
			{
				m_NavigateButton.transform.DOScale(Vector3.one, 0.5f).SetDelay(0.1f);
			}

		if (!isTapToSkipClicked) {
			StartCoroutine (DisplayTutorial ());
		}
	}

	private void StarCollectAnimation(int rewardedStarCount)
	{
		// Ends the looping TextFx animation, shrinks the reward screen's elements, and resets the
		// reward star to 4x at the screen centre before its flight.
		m_DayCompletedText.AnimationManager.ContinuePastLoop (ContinueType.Instant);
		m_StarRewardScreenText.transform.DOScale (Vector3.zero, 1.0f);
		m_StartNewDayText.transform.DOScale (Vector3.zero, 1.0f);
		m_JournalStarSpine.transform.DOScale (Vector3.zero, 1.0f);
		m_RewardStarParticle.SetActive(true);
		m_RewardStarParticle.transform.DOKill();
		m_RewardStarParticle.transform.localPosition = Vector2.zero;
		m_RewardStarParticle.transform.localScale = new Vector3(4.0f, 4.0f, 4.0f);
		m_StarCurrencyMeter.transform.DOScale (Vector3.one, 1.0f);
		if(RYUtilities.IsDeviceIPhoneX()){
			m_starCurrencyButton.offsetMax = new Vector2 (0.0f, -30.0f);
			m_starCurrencyButton.offsetMin = new Vector2(0.0f, -30.0f);
			m_completedDayText.offsetMax = new Vector2(0.0f, -30.0f);
			m_completedDayText.offsetMin = new Vector2(0.0f, -30.0f);
		}
		// The flight path goes through start + (1, -1), then start + (2, 2), then half a unit left
		// of the star icon, in world units, as a Catmull-Rom curve.
		Vector3 p1 = m_RewardStarParticle.transform.position;
		Vector3 p2 = p1;
		p2.x += 1.0f;p2.y -= 1.0f;
		Vector3 p3 = p1;
		p3.x += 2.0f;p3.y += 2.0f;
		Vector3 p4 = m_StarCurrencyIcon.position;
		p4.x -= 0.5f;
		Vector3[] p = new Vector3[3];
		p [0] = p2;
		p [1] = p3;
		p [2] = p4;
		// With a balance of 120 and a reward of 99, the meter counts from 120 to 219 over 1 s and
		// UpdateJournal receives 219.
		int updatedStarCount = m_totalStarsCount + rewardedStarCount;
		// Two tweens follow the same path: the first starts the meter count, and the second's
		// completion finishes the payout.
		m_RewardStarParticle.transform.DOPath(p, 1.0f, PathType.CatmullRom, PathMode.Full3D, 10).SetEase(Ease.InOutSine).OnStart(() =>	
			{
				DOVirtual.Float(m_totalStarsCount, updatedStarCount,1.0f, TweenStarText);
			});
		m_RewardStarParticle.transform.DOPath(p, 1.0f, PathType.CatmullRom, PathMode.Full3D, 10).SetEase(Ease.InOutSine).OnComplete(() =>
				{
					// At landing the star hides, the purchase effect and icon punch play, input
					// returns, the reward screen closes, and the day advances before analytics
					// records the source level as the next unplayed level.
					m_RewardStarParticle.transform.localScale = Vector3.zero;
					if(m_purchaseEffect != null)
					{
						m_purchaseEffect.Play();
					}
					if (m_StarCurrencyIcon != null)
					{
						m_StarCurrencyIcon.DOPunchScale(new Vector3(0.3f,0.3f,0.3f), 0.5f, 10, 1.0f);
					}
					RYSoundManager.SharedInstance().PlaySFX(AudioClips.notifier_37);
					m_CanAllowClick = true;
					m_CanAllowBackButton = true;
					m_RewardScreen.SetActive(false);
					UpdateJournal(updatedStarCount);
					string level = "Level_" + (RYUserConfigManager.SharedInstance().LevelProgress.Count+1).ToString("D3");
					RYAnalyticsEventManager.SharedInstance().StarsSourceByLevel(rewardedStarCount, "Journal", level);
				});
		// The star spins one full turn per second for two loops while shrinking from 4x to 1x.
		m_RewardStarParticle.transform.DORotate(new Vector3 (0,0,360), 1.0f, RotateMode.LocalAxisAdd).SetLoops(2).SetEase(Ease.InOutSine);
		m_RewardStarParticle.transform.DOScale(Vector3.one, 1.0f).SetEase(Ease.InOutSine);
	}

	private void UpdateStarCurrency()
	{
		long count = RYUserConfigManager.SharedInstance().GetUserBalance(Remy.CurrencyType.eStars);
		if(m_StarCountText != null)
		{
			m_StarCountText.text = count.ToString("n0");
		}
		// Convert.ToInt32 throws OverflowException for a balance outside the int range.
		m_totalStarsCount = System.Convert.ToInt32(count);
	}
	private void TweenStarText(float val)
	{
		// The tweened float is truncated, e.g. 150.7 displays as 150.
		int count = (int)val;
		m_StarCountText.text = count.ToString("n0");
	}

	private void Update()
	{
		// Releasing the S key while the button is in collect state acts as a collect tap, still
		// subject to m_CanAllowClick.
		if (Input.GetKeyUp (KeyCode.S) && m_NavigateState == NavigateState.eCollect) {
			OnCollectButtonClick ();
		}
	}

	#endregion

	#region Tutorial

	private void CheckForTutorial()
	{
		// The level passed is the next level to play: completed levels plus one.
		RYTutorialManager.SharedInstance().InitiateTutorialForLevel(Remy.UserInterface.UserInterfaceStates.ChefJournal, RYUserConfigManager.SharedInstance().LevelProgress.Count + 1);
	}

	private IEnumerator DisplayTutorial()
	{
		// Both flags are cleared first and decided again at the end of this coroutine.
		m_CanAllowBackButton = false;
		m_CanAllowClick = false;
		Vector3 positionToMoveTo = Vector3.zero;
		TutorialHandAnimElements animationType = TutorialHandAnimElements.eNone;
		m_CanDisplayTutorial = false;

		if (RYTutorialManager.SharedInstance ().CURRENT_TUTORIAL != null)
		{
			// Tutorial 701 applies on day 1 once the day is cleared, and 702 applies on day 2
			// while the day is uncleared; both point the hand at the navigate button.
			switch(RYTutorialManager.SharedInstance ().CURRENT_TUTORIAL.TUTORIAL_ID)
			{
			case 701:
				if (RYJournalManager.SharedInstance().JOURNAL_DAY == 1 && RYJournalManager.SharedInstance().IsDayCleared())
				{
					m_CanDisplayTutorial = true;
					positionToMoveTo = m_NavigateButton.transform.localPosition;
					animationType = TutorialHandAnimElements.eJournalButton;
					yield return null;
				}
				break;
			case 702:
				if (RYJournalManager.SharedInstance().JOURNAL_DAY == 2 && !RYJournalManager.SharedInstance().IsDayCleared())
				{
					m_CanDisplayTutorial = true;
					positionToMoveTo = m_NavigateButton.transform.localPosition;
					animationType = TutorialHandAnimElements.eJournalButton;
					yield return null;
				}
				break;
			}
		}
		if(m_CanDisplayTutorial)
		{
			RYTutorialManager.SharedInstance().DisplayTheCurrentTutorial();
			// A 2 s pause after the tutorial dialogue appears before the hand moves. Back then
			// stays disabled so the tutorial can only be finished by tapping.
			yield return new WaitForSeconds (2.0f);
			RYUserInterfaceManager.SharedInstance().mTutorials.AnimateHand(positionToMoveTo, animationType, null);
			m_TapTpSkip.gameObject.SetActive (false);
			m_CanAllowBackButton = false;
			m_CanAllowClick = true;
		}
		else
		{
			m_CanAllowClick = true;
			// Without a tutorial, back is disabled on a cleared day so the reward must be
			// collected. It is enabled on an uncleared day.
			if(RYJournalManager.SharedInstance().IsDayCleared())
			{
				m_CanAllowBackButton = false;
			}
			else
			{
				m_CanAllowBackButton = true;
			}
		}
		yield return null;
	}

	//reorganize the tutorial based in the control from manager
	private void CheckTutorialExecutionTrigger()
	{
		if (RYTutorialManager.SharedInstance ().CURRENT_TUTORIAL != null)
		{
			// For tutorials 701 and 702, the dialogue and chef are hidden and the tutorial is
			// marked executed. Any current tutorial also clears the three flags, and both callers
			// do this just before closing or collecting.
			if(RYTutorialManager.SharedInstance ().CURRENT_TUTORIAL.TUTORIAL_ID == 701 || RYTutorialManager.SharedInstance().CURRENT_TUTORIAL.TUTORIAL_ID == 702)
			{
				int thisTutorialCommand = (int)TutorialScreenCommand.eHideTutorialDialogueCharChef;
				TutorialUIRelatedData tutorialData = new TutorialUIRelatedData((TutorialScreenCommand)thisTutorialCommand, new List<TutorialElements>() { TutorialElements.eTutorialDialogue, TutorialElements.eTutorialChef });
				RYUserInterfaceManager.SharedInstance().mTutorials.UpdateDetails(tutorialData);
				RYTutorialManager.SharedInstance().TriggerCurrentTutorialExecuted();
			}
			m_CanDisplayTutorial = false;
			m_CanAllowBackButton = false;
			m_CanAllowClick = false;
		}
	}
	#endregion
}
