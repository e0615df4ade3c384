/*
 * Runs the daily login reward screen. It builds one cell per configured day, plays an intro,
 * missed-streak or normal opening sequence, and records the claim for the current day in the user
 * config. UpdateDetails reads the day indexes and missed flag from its dictionary, rebuilds the
 * cells through CreateCells and picks one of three branches; each path ends in CellEffect, which
 * grows the cells in and focuses the current day. A tap, autoTap or a skip reaches
 * OnClickAnyWhere, which saves the claim, sends day-completed analytics, wraps the cycle after the
 * last day, flies reward images and closes the screen. A missed streak restarts through
 * OnClickContinue or is regained by ad or purchase through OnClickRegainCallback. The day-index
 * fields are shared by CreateCells, CellEffect and OnClickAnyWhere, so they must be set before
 * those calls.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using DG.Tweening;
using Remy;
using Remy.UserInterface;
using Spine.Unity;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

public partial class RYUIScreenDailyLogin : RYUserInterface
{
	[SerializeField]
	private GameObject mCellPrefab;

	[SerializeField]
	private GameObject mGiantCellPrefab;

	[SerializeField]
	private GridLayoutGroup mCommonCellGrid;

	[SerializeField]
	private Transform mGiantCellHolder;

	[SerializeField]
	private TextMeshProUGUI mTitleText;

	[SerializeField]
	private TextMeshProUGUI mHeaderText;

	/// <summary>
	/// Zero-based index of the day being claimed. It indexes mCellList, so it must be below the
	/// configured day count whenever CreateCells, CellEffect or OnClickAnyWhere run.
	/// </summary>
	private int mCurDayIndex;

	/// <summary>
	/// Date received in UpdateDetails. It is stored as the saved daily login date when the streak
	/// restarts, when it is regained, or when the cycle wraps after the last day.
	/// </summary>
	private DateTime mNewCurrentDate;

	[SerializeField]
	private GameObject mOnClickSkipPanel;

	[SerializeField]
	private GameObject mOnClickSkipCellEffectPanel;

	[SerializeField]
	private GameObject mOnClickAnywherePanel;

	[SerializeField]
	private CanvasGroup mOnClickContinuePanel;

	[SerializeField]
	private GameObject mOnClikIntroContinuePanel;

	[SerializeField]
	private Material mGreyScaleMaterial;

	/// <summary>
	/// Serialized, but CreateCells destroys every entry and refills the list in day order, so after
	/// a rebuild index i is the cell for day i.
	/// </summary>
	[SerializeField]
	private List<RYDailyLoginCell> mCellList;

	[SerializeField]
	private RYSpineAnimationUIModel mCatSpine;

	[SerializeField]
	private RYChefUI mWitchSpine;

	/// <summary>
	/// Fetched from the giant cell in CreateCells, so it is null until the first rebuild.
	/// </summary>
	private RYSpineAnimationUIModel mCauldronSpine;

	[SerializeField]
	private List<RYDailyRewardAnimator> mImageToAnimate;

	/// <summary>
	/// Handed to every cell in Init and to the giant cell's claim, so entries must stay in the
	/// order the cells expect.
	/// </summary>
	[SerializeField]
	[Header("Don't Change Order")]
	private List<Sprite> mRewardSpritesBasket;

	/// <summary>
	/// DistributeAndSetAnimSprites indexes this list by casting a reward type enum value to int, so
	/// slot n must hold the sprite for enum value n.
	/// </summary>
	[SerializeField]
	private List<Sprite> mRewardSpritesIndividual;

	/// <summary>
	/// Count of days before the current one that are not marked missed. CreateCells recounts it,
	/// and it selects cauldron animation names (3 claimed gives "03_day_static") and the number of
	/// extra flying images.
	/// </summary>
	private int mClaimCountTillCurDay;

	/// <summary>
	/// First cell whose configured category is giant. Reward images fly to it and its cauldron
	/// spine is used for the progress animations.
	/// </summary>
	private RYDailyLoginCell mGiantCell;

	[Header("Top Reward Panel")]
	[SerializeField]
	private GameObject mTopRewardBar;

	[SerializeField]
	private Image mTopRewardBarImage;

	[SerializeField]
	private TextMeshProUGUI mTopRewardBarCount;

	[SerializeField]
	private ParticleSystem mTopRewardBarEffect;

	[SerializeField]
	private ParticleSystem mConfettiOnFocusCurrent;

	[SerializeField]
	private ParticleSystem mConfettiOnTickCurrent;

	[SerializeField]
	private ParticleSystem mConfettiCommon;

	[SerializeField]
	private RectTransform mMainPanel;

	[Header("Wood Board")]
	[SerializeField]
	private Transform mLeftLeaf;

	[SerializeField]
	private Transform mRightLeaf1;

	[Header("Missed Panel")]
	[SerializeField]
	private CanvasGroup mMissedPanel;

	[SerializeField]
	private TextMeshProUGUI mMissedTitle;

	[SerializeField]
	private TextMeshProUGUI mMissedDesc1;

	[SerializeField]
	private TextMeshProUGUI mMissedDesc2;

	[SerializeField]
	private TextMeshProUGUI mMissedContinue;

	[SerializeField]
	private TextMeshProUGUI mMissedDesc;

	[SerializeField]
	private CanvasGroup mMissedContinueCanvasGroup;

	[SerializeField]
	private Button mWatchAd;

	[SerializeField]
	private Button mPerformIAP;

	[SerializeField]
	private TextMeshProUGUI mWatchAdText;

	[SerializeField]
	private Text mPerformIapText;

	[SerializeField]
	private TextMeshProUGUI mStartOverText;

	[SerializeField]
	private GameObject mLoadingImage;

	/// <summary>
	/// Configured local price for the regain product, used as the displayed price fallback and
	/// passed to the purchase and its analytics.
	/// </summary>
	private float mRegainIapPrice;

	[Header("Intro Panel")]
	[SerializeField]
	private CanvasGroup mIntroPanel;

	[SerializeField]
	private TextMeshProUGUI mIntroDesc;

	[SerializeField]
	private TextMeshProUGUI mIntroBannerText;

	[SerializeField]
	private TextMeshProUGUI mIntroContinue;

	[SerializeField]
	private CanvasGroup mIntroContinueCanvasGroup;

	[SerializeField]
	private RectTransform mIntroMask;

	/// <summary>
	/// Day a regain resumes from, read from the "regainNextOnly" key. It chooses the regain type,
	/// product ID and price, and becomes mCurDayIndex after a successful regain.
	/// </summary>
	private int mCurDayIndexStreak;

	private bool mHasMissed;

	/// <summary>
	/// Day index saved before this session. OnClickAnyWhere reports each day strictly between it
	/// and the current day as completed in analytics.
	/// </summary>
	private int mSavedDayIndex;

	/// <summary>
	/// Passed by ref to AnimateCollectionEffect, so a skip set by OnClickSkipPanel is seen while
	/// images are still flying.
	/// </summary>
	public bool mSkipAnimation;

	/// <summary>
	/// Once set, CellEffect stops creating tweens and its completion handlers skip the focus step;
	/// OnClickSkipCellEffect performs that step itself.
	/// </summary>
	public bool mSkipCellEffect;

	/// <summary>
	/// Keeps the normal-day flight to the giant cell to one run per screen instance. Later
	/// normal-day claims skip both the animation and finishClaim.
	/// </summary>
	private bool mCollectionAnimationDoneOnce;

	private string mRegainIapID = string.Empty;

	/// <summary>
	/// Read-only wrappers, so cells receive the sprite lists without being able to change them.
	/// </summary>
	public ReadOnlyCollection<Sprite> REWARD_SPRITES_BASKET => mRewardSpritesBasket.AsReadOnly();

	public ReadOnlyCollection<Sprite> REWARD_SPRITES_INDIVIDUAL => mRewardSpritesIndividual.AsReadOnly();

	/// <summary>
	/// Pairs with the subscription that ShowMissedPanel adds when no local price is ready yet.
	/// </summary>
	private void OnDisable()
	{
		GameEventManager.Instance.EventInappInitialized -= UpdateCurrencyValue;
	}

	/// <summary>
	/// With no argument the scale is Vector3.zero, which hides every cell. Callers do this right
	/// after CreateCells so that CellEffect can grow them back to one.
	/// </summary>
	private void ScaleCells(Vector3 inScale = default(Vector3))
	{
		for (int i = 0; i < mCellList.Count; i++)
		{
			mCellList[i].transform.localScale = inScale;
		}
	}

	/// <summary>
	/// Maps 0 to 9 onto the ten rising chain clips; any other value falls back to the first clip.
	/// </summary>
	private void playSoundForCellEffect(int i, float volume = 0.5f)
	{
		switch (i)
		{
			case 0:
				RYSoundManager.SharedInstance().PlaySFX(AudioClips.sx_ingredient_match_chain_01, false, 0f, volume, 1f);
				break;
			case 1:
				RYSoundManager.SharedInstance().PlaySFX(AudioClips.sx_ingredient_match_chain_02, false, 0f, volume, 1f);
				break;
			case 2:
				RYSoundManager.SharedInstance().PlaySFX(AudioClips.sx_ingredient_match_chain_03, false, 0f, volume, 1f);
				break;
			case 3:
				RYSoundManager.SharedInstance().PlaySFX(AudioClips.sx_ingredient_match_chain_04, false, 0f, volume, 1f);
				break;
			case 4:
				RYSoundManager.SharedInstance().PlaySFX(AudioClips.sx_ingredient_match_chain_05, false, 0f, volume, 1f);
				break;
			case 5:
				RYSoundManager.SharedInstance().PlaySFX(AudioClips.sx_ingredient_match_chain_06, false, 0f, volume, 1f);
				break;
			case 6:
				RYSoundManager.SharedInstance().PlaySFX(AudioClips.sx_ingredient_match_chain_07, false, 0f, volume, 1f);
				break;
			case 7:
				RYSoundManager.SharedInstance().PlaySFX(AudioClips.sx_ingredient_match_chain_08, false, 0f, volume, 1f);
				break;
			case 8:
				RYSoundManager.SharedInstance().PlaySFX(AudioClips.sx_ingredient_match_chain_09, false, 0f, volume, 1f);
				break;
			case 9:
				RYSoundManager.SharedInstance().PlaySFX(AudioClips.sx_ingredient_match_chain_10, false, 0f, volume, 1f);
				break;
			default:
				RYSoundManager.SharedInstance().PlaySFX(AudioClips.sx_ingredient_match_chain_01, false, 0f, volume, 1f);
				break;
		}
	}

	/// <summary>
	/// Grows each cell from its current scale to one in a staggered sequence, then highlights the
	/// current day once enough tweens have finished.
	/// </summary>
	private void CellEffect()
	{
		int count = 0;
		int soundCount = 0;
		for (int i = 0; i < mCellList.Count; i++)
		{
			// The loop runs within a single frame, so this flag is effectively read once: either
			// every tween is created, or all cells snap to full size and none animate.
			if (mSkipCellEffect)
			{
				ScaleCells(Vector3.one);
				break;
			}
			float duration = 0.66f;
			// Cell i starts after i * 0.2 s, so with 7 days the last cell begins at 1.2 s and
			// finishes at 1.86 s.
			mCellList[i].transform.DOScale(Vector3.one, duration).OnStart(delegate
			{
				// Pre-increment means the first tween to start passes 1, so the rising sequence
				// begins at the second clip.
				playSoundForCellEffect(++soundCount, 0.5f);
			}).SetDelay(i * 0.2f)
				.OnComplete(delegate
			{
				if (!mSkipCellEffect)
				{
					// Fires on the (Count - 1)th completion; with 7 cells that is the sixth tween
					// to finish, while the last cell is still growing.
					if (++count == mCellList.Count - 1)
					{
						mCellList[mCurDayIndex].SetClaimBGActiveWithDelay(0.5f);
						RYSoundManager.SharedInstance().PlaySFX(AudioClips.sx_boxopening_01);
						mCellList[mCurDayIndex].transform.DOPunchScale(Vector3.one * 0.3f, duration, 4).SetDelay(0.5f).OnComplete(delegate
						{
							mOnClickAnywherePanel.SetActive(value: true);
							mOnClickSkipCellEffectPanel.SetActive(value: false);
						});
						// A giant cell centres the confetti on its day panel instead of its
						// transform, because the giant cell's origin is not where the day label
						// sits.
						mConfettiOnFocusCurrent.transform.position = ((mCellList[mCurDayIndex] != mGiantCell) ? mCellList[mCurDayIndex].transform.position : mCellList[mCurDayIndex].GetDayPanelPosition());
						mConfettiOnFocusCurrent.Play();
						// Before the last day the claim is auto-tapped after the configured delay.
						// On the last day the cauldron pulses and the screen waits for a tap.
						if (mCurDayIndex < RYDailyLoginConfig.SharedInstance().GetMaxNumberOfDays() - 1)
						{
							StartCoroutine(autoTap(RYConfigManager.SharedInstance().GetDailyLoginAutoCollectTime()));
						}
						else
						{
							mCauldronSpine.transform.DOKill();
							mCauldronSpine.transform.localScale = Vector3.one * 0.7f;
							// From() starts the tween at 0.75 and moves it toward the 0.7 just
							// set, and the endless yoyo keeps the cauldron pulsing between those
							// scales.
							mCauldronSpine.transform.DOScale(Vector3.one * 0.75f, 0.5f).From().SetLoops(-1, LoopType.Yoyo);
						}
					}
				}
			});
		}
	}

	/// <summary>
	/// Rebuilds every day cell from the config and the saved claim statuses, then sets up the
	/// cauldron and the top bar for the current day. mCurDayIndex must already be set.
	/// </summary>
	private void CreateCells()
	{
		int maxNumberOfDays = RYDailyLoginConfig.SharedInstance().GetMaxNumberOfDays();
		// Five or fewer days use 2 grid columns; six or more use 3.
		mCommonCellGrid.constraintCount = ((maxNumberOfDays <= 5) ? 2 : 3);
		foreach (RYDailyLoginCell oldCell in mCellList)
		{
			UnityEngine.Object.Destroy(oldCell.gameObject);
		}
		mCellList = new List<RYDailyLoginCell>();
		// Both templates are switched on so their clones start active, and switched off again at
		// the end so the templates themselves stay hidden.
		mCellPrefab.SetActive(value: true);
		mGiantCellPrefab.SetActive(value: true);
		int i;
		for (i = 0; i < maxNumberOfDays; i++)
		{
			RYDailyLoginCell cell = null;
			DailyLoginRewardCategory rewardBoxTypeForDay = RYDailyLoginConfig.SharedInstance().GetRewardBoxTypeForDay(i);
			if (rewardBoxTypeForDay == DailyLoginRewardCategory.eGiant)
			{
				cell = UnityEngine.Object.Instantiate(mGiantCellPrefab).GetComponent<RYDailyLoginCell>();
				cell.transform.SetParent(mGiantCellHolder, worldPositionStays: false);
				cell.AdjustRectTransformForGiantCell();
			}
			else
			{
				cell = UnityEngine.Object.Instantiate(mCellPrefab).GetComponent<RYDailyLoginCell>();
				cell.transform.SetParent(mCommonCellGrid.transform, worldPositionStays: false);
			}
			cell.Init(i, REWARD_SPRITES_BASKET, REWARD_SPRITES_INDIVIDUAL);
			cell.SetDayNumberText(RYLocalizationManager.SharedInstance().getLocalizedString("journal_day") + " " + (i + 1));
			// Only the current day's cell accepts input and gets rays, stars and, for normal
			// cells, a slightly taller 1.1 x 1.15 scale.
			bool inIsInteractable = i == mCurDayIndex;
			cell.SetInteractable(inIsInteractable);
			cell.SetClaimBGVisibility(inVisiblity: false);
			if (inIsInteractable)
			{
				cell.AnimateRays();
				cell.AnimateStarParticles();
				if (rewardBoxTypeForDay != DailyLoginRewardCategory.eGiant)
				{
					cell.transform.localScale = new Vector3(1.1f, 1.15f, 1f);
				}
			}
			else
			{
				cell.transform.localScale = Vector3.one;
			}
			mCellList.Add(cell);
		}
		mClaimCountTillCurDay = 0;
		// Only days before the current one are styled. Missed days turn grey with no check mark;
		// all others count toward mClaimCountTillCurDay.
		for (i = 0; i < mCurDayIndex; i++)
		{
			RewardClaimStatus loginRewardClaimStatusForDay = RYUserConfigManager.SharedInstance().GetLoginRewardClaimStatusForDay(i);
			if (loginRewardClaimStatusForDay == RewardClaimStatus.eMissed)
			{
				mCellList[i].SetMaterialForCell(mGreyScaleMaterial);
				mCellList[i].ShowCheckMark(inShow: false);
			}
			else
			{
				mClaimCountTillCurDay++;
				mCellList[i].ShowCheckMark(inShow: true);
			}
			mCellList[i].SetClaimText(loginRewardClaimStatusForDay.ToString());
		}
		// The config must contain at least one giant day; otherwise mGiantCell is null and the
		// next line throws.
		mGiantCell = GetFirstDailyCellOfCategoty(DailyLoginRewardCategory.eGiant);
		mCauldronSpine = mGiantCell.GetCauldronSpine();
		// Two claimed days give "02_day_static". On day 0, when the last day has no gold bonus,
		// the "_02" variant is used.
		string animName = "0" + mClaimCountTillCurDay + "_day_static";
		if (mCurDayIndex == 0 && RYDailyLoginConfig.SharedInstance().GetBonusRewardCountForDay(maxNumberOfDays - 1, DailyLoginRewardType.eGold) == 0)
		{
			animName += "_02";
		}
		mCauldronSpine.PlayAnimation(animName, null, inIsLoop: true, 1f);
		// If today is the giant day, the gold bar balance is shown in the top bar with group
		// separators (12345 becomes "12,345" in an English culture); otherwise today's reward
		// image animates.
		if (mCellList[mCurDayIndex] == mGiantCell)
		{
			mTopRewardBar.SetActive(value: true);
			long userBalance = RYUserConfigManager.SharedInstance().GetUserBalance(CurrencyType.eGoldBars);
			mTopRewardBarCount.text = userBalance.ToString("n0");
		}
		else
		{
			mCellList[mCurDayIndex].AnimateRewardImage();
		}
		// After day 0, when the last day has no gold bonus of its own, a gold entry is added to
		// the giant cell using the first individual sprite.
		if (mCurDayIndex != 0 && RYDailyLoginConfig.SharedInstance().GetBonusRewardCountForDay(maxNumberOfDays - 1, DailyLoginRewardType.eGold) == 0)
		{
			mGiantCell.CreateReward(maxNumberOfDays - 1, inCalculate: false, DailyLoginRewardType.eGold, REWARD_SPRITES_INDIVIDUAL[0], inIsRepeatEntry: true, null);
		}
		mCellPrefab.SetActive(value: false);
		mGiantCellPrefab.SetActive(value: false);
	}

	/// <summary>
	/// Expects a dictionary with the keys curDayIndex, dateTime, hasMissed, savedDayIndex and
	/// regainNextOnly. A missing key throws before any UI is built.
	/// </summary>
	public override void UpdateDetails(object data)
	{
		mClaimCountTillCurDay = 0;
		Dictionary<string, object> dictionary = (Dictionary<string, object>)data;
		mCurDayIndex = Convert.ToInt32(dictionary["curDayIndex"]);
		mNewCurrentDate = Convert.ToDateTime(dictionary["dateTime"]);
		mHasMissed = Convert.ToBoolean(dictionary["hasMissed"]);
		mSavedDayIndex = Convert.ToInt32(dictionary["savedDayIndex"]);
		mCurDayIndexStreak = Convert.ToInt32(dictionary["regainNextOnly"]);
		// Missed-streak branch: sad characters, no header, and the missed panel shown as the
		// scroll opens.
		if (mHasMissed)
		{
			InitWitchWithAnimName("daily_bonus_sad", isLoop: true);
			InitCat("sad", isLoop: true);
			mHeaderText.gameObject.SetActive(value: false);
			CreateCells();
			ScaleCells();
			// Every day's saved status is reset after CreateCells has already drawn the old
			// statuses, so the board still shows the previous progress behind the missed panel.
			for (int i = 0; i < mCellList.Count; i++)
			{
				RYUserConfigManager.SharedInstance().SetLoginRewardClaimStatusForDay(i, RewardClaimStatus.eCannotClaimYet);
			}
			// The first callback runs when the 0.75 s scroll finishes and the second when it
			// starts, so the continue panel stays non-interactive until the scroll has fully
			// opened.
			ScrollEffectUIOpen(delegate
			{
				mOnClickContinuePanel.interactable = true;
			}, delegate
			{
				mOnClickContinuePanel.interactable = false;
				RYSoundManager.SharedInstance().PlaySFX(AudioClips.sx_level_failed_01);
				mOnClickSkipCellEffectPanel.SetActive(value: false);
				ShowMissedPanel(delegate
				{
					mOnClickContinuePanel.gameObject.SetActive(value: true);
					mOnClickContinuePanel.transform.localScale = Vector3.one;
				});
			}, 0.75f);
		}
		else if (RYUserConfigManager.SharedInstance().IsDailyLoginIntroDone())
		{
			// Normal branch for returning players: the skip panel is available at once and the
			// cells start growing as the scroll opens.
			InitCat("idle", isLoop: true);
			InitWitch();
			CreateCells();
			ScaleCells();
			mOnClickSkipCellEffectPanel.SetActive(value: true);
			ScrollEffectUIOpen(null, delegate
			{
				mHeaderText.DOFade(1f, 5f);
				CellEffect();
			});
		}
		else
		{
			// First-visit branch: the intro panel plays before the cells animate, and
			// OnClickIntroContinue records that the intro is done.
			InitCat("idle", isLoop: true);
			InitWitch();
			mHeaderText.gameObject.SetActive(value: false);
			CreateCells();
			ScaleCells();
			ScrollEffectUIOpen(delegate
			{
				mConfettiCommon.Play();
				RYSoundManager.SharedInstance().PlaySFX(AudioClips.sx_chef_upgrade);
				mOnClickSkipCellEffectPanel.SetActive(value: false);
				RYSoundManager.SharedInstance().PlaySFX(AudioClips.sx_combo_multiplier, false, 0f, 1f, 0.7f);
				ShowIntroPanel(delegate
				{
					mOnClikIntroContinuePanel.SetActive(value: true);
					mOnClickSkipCellEffectPanel.SetActive(value: true);
				});
			});
		}
		base.UpdateDetails(data);
	}

	private void ShowAdOrIapButton()
	{
		// The ad button is shown only when the regained day's regain type is an ad and a rewarded
		// video is ready. In every other case the purchase button is shown.
		DailyLoginStreakRegainType streakRegainTypeForDay = RYDailyLoginConfig.SharedInstance().GetStreakRegainTypeForDay(mCurDayIndexStreak);
		bool showWatchAd = streakRegainTypeForDay == DailyLoginStreakRegainType.eWatchAd && RYAdsManager.SharedInstance().IsAdsAvailable(AdsType.eRewardedVideo, AdsDisplayArea.eDailyLogin);
		mWatchAd.gameObject.SetActive(showWatchAd);
		mPerformIAP.gameObject.SetActive(!showWatchAd);
	}

	/// <summary>
	/// Shows the regain offer for mCurDayIndexStreak and fills in the ad or purchase button, then
	/// runs the callback.
	/// </summary>
	private void ShowMissedPanel(Action callback = null)
	{
		int dayIndex = mCurDayIndexStreak;
		// The index is zero-based, so a streak index of 3 is shown to the player as day 4.
		mMissedDesc.text = string.Format(RYLocalizationManager.SharedInstance().getLocalizedString("dly_log_regain_msg"), dayIndex + 1);
		mMissedPanel.gameObject.SetActive(value: true);
		// From() fades from alpha 1 to the current alpha, and the endless yoyo makes the "tap to
		// continue" text pulse until HideMissedPanel kills it.
		mMissedContinueCanvasGroup.DOFade(1f, 1f).From().SetLoops(-1, LoopType.Yoyo);
		// A zero-length scale tween, so the OnComplete setup runs on the next tween update rather
		// than after a visible animation.
		mMissedPanel.transform.DOScale(Vector3.one, 0f).SetEase(Ease.OutBack).OnComplete(delegate
		{
			ShowAdOrIapButton();
			mRegainIapID = RYDailyLoginConfig.SharedInstance().GetStreakRegainIapIdForDay(dayIndex);
			mRegainIapPrice = RYDailyLoginConfig.SharedInstance().GetStreakRegainIapLocalPriceForDay(dayIndex);
			string iapLocalPrice = (string)RYInAppManager.SharedInstance().GetSpecialOfferCurrencyDataShopScreen(inSurpressUI: true, mRegainIapID);
			// The store has no local price yet, so the configured price is shown with a dollar
			// sign and UpdateCurrencyValue replaces it when in-app purchases initialise. Removing
			// before adding stops repeat calls from stacking handlers.
			if (string.IsNullOrEmpty(iapLocalPrice))
			{
				GameEventManager.Instance.EventInappInitialized -= UpdateCurrencyValue;
				GameEventManager.Instance.EventInappInitialized += UpdateCurrencyValue;
				iapLocalPrice = $"${mRegainIapPrice}";
			}
			mPerformIapText.text = string.Format(RYLocalizationManager.SharedInstance().getLocalizedString("dly_log_regain_iap"), iapLocalPrice);
			if (callback != null)
			{
				callback();
			}
		});
	}

	/// <summary>
	/// Event handler that re-reads the store's local price for the regain product and rewrites the
	/// purchase button text.
	/// </summary>
	private void UpdateCurrencyValue()
	{
		string iapLocalPrice = (string)RYInAppManager.SharedInstance().GetSpecialOfferCurrencyDataShopScreen(inSurpressUI: true, mRegainIapID);
		mPerformIapText.text = string.Format(RYLocalizationManager.SharedInstance().getLocalizedString("dly_log_regain_iap"), iapLocalPrice);
	}

	/// <summary>
	/// Pops the intro panel in, then lowers the mask's top edge by its full height over 3 s before
	/// running the callback.
	/// </summary>
	private void ShowIntroPanel(Action callback = null)
	{
		mIntroPanel.gameObject.SetActive(value: true);
		mIntroContinueCanvasGroup.DOFade(1f, 1f).From().SetLoops(-1, LoopType.Yoyo);
		mIntroPanel.transform.DOScale(Vector3.one, 0.66f).SetEase(Ease.OutBack).OnComplete(delegate
		{
			float height = mIntroMask.rect.height;
			RectTransform introMask = mIntroMask;
			DOVirtual.Float(0f, height, 3f, delegate(float value)
			{
				introMask.offsetMax = new Vector2(introMask.offsetMax.x, -1f * value);
			}).OnComplete(delegate
			{
				if (callback != null)
				{
					callback();
				}
			});
		});
	}

	private void HideMissedPanel(Action callback = null)
	{
		// Kills the pulsing fade loop first so it cannot keep changing alpha while the panel fades
		// out.
		mMissedContinueCanvasGroup.DOKill();
		mMissedPanel.DOFade(0f, 1f).OnStart(delegate
		{
			RYSoundManager.SharedInstance().PlaySFX(AudioClips.sx_cardcollection_01);
		}).OnComplete(delegate
		{
			mMissedPanel.gameObject.SetActive(value: false);
			if (callback != null)
			{
				callback();
			}
		});
	}

	private void HideIntroPanel(Action callback = null)
	{
		mIntroContinueCanvasGroup.DOKill();
		mIntroPanel.DOFade(0f, 1f).OnStart(delegate
		{
			RYSoundManager.SharedInstance().PlaySFX(AudioClips.sx_cardcollection_01);
		}).OnComplete(delegate
		{
			mIntroPanel.gameObject.SetActive(value: false);
			if (callback != null)
			{
				callback();
			}
		});
	}

	/// <summary>
	/// "Start over" after a missed streak: resets the cycle to 1 and the day indexes to 0, clears
	/// every status, rebuilds the board and replays the cell animation from day one.
	/// </summary>
	public void OnClickContinue()
	{
		if (mTopRewardBar.activeSelf)
		{
			mTopRewardBar.SetActive(value: false);
		}
		RYUserConfigManager.SharedInstance().ClearDayCompleteType();
		mOnClickContinuePanel.gameObject.SetActive(value: false);
		RYUserConfigManager.SharedInstance().SetDailyLoginCycle(1);
		RYUserConfigManager.SharedInstance().SetCurrentDailyLoginIndex(0);
		RYUserConfigManager.SharedInstance().SetPrevDailyLoginIndex(0);
		// Must be set before CreateCells, which reads it to decide the interactable cell and how
		// many earlier days to style.
		mCurDayIndex = 0;
		for (int i = 0; i < mCellList.Count; i++)
		{
			RYUserConfigManager.SharedInstance().SetLoginRewardClaimStatusForDay(i, RewardClaimStatus.eCannotClaimYet);
		}
		CreateCells();
		ScaleCells();
		// Saving today's date marks the restart as today's visit.
		RYUserConfigManager.SharedInstance().SetDailyLoginSavedDate(mNewCurrentDate.ToString());
		mOnClickSkipCellEffectPanel.SetActive(value: true);
		// Character and cell animations wait for the missed panel to finish fading so the two do
		// not overlap.
		HideMissedPanel(delegate
		{
			InitWitch();
			InitCat("idle", isLoop: true);
			CellEffect();
			mHeaderText.gameObject.SetActive(value: true);
			if (!mSkipCellEffect)
			{
				mHeaderText.alpha = 0f;
				mHeaderText.DOFade(1f, 5f);
			}
		});
	}

	/// <summary>
	/// Shows or hides the spinner. The existing rotation is killed first so repeated enables do not
	/// stack spins.
	/// </summary>
	private void EnableLoading(bool enable)
	{
		if (mLoadingImage != null)
		{
			mLoadingImage.SetActive(enable);
			mLoadingImage.transform.DOKill();
			if (enable)
			{
				mLoadingImage.transform.DORotate(new Vector3(0f, 0f, -360f), 1f, RotateMode.FastBeyond360).SetRelative().SetLoops(-1);
			}
		}
	}

	/// <summary>
	/// Regain by rewarded video: the button stays disabled until displayAdsFailedDialogue
	/// re-enables it or the regain succeeds.
	/// </summary>
	public void OnClickRegainWatchAd()
	{
		mWatchAd.interactable = false;
		EnableLoading(enable: true);
		Debug.Log("dbg-RYUIScreenDailyLogin-OnClickRegainWatchAd");
		StartCoroutine(RYServerInterface.SharedInstance().CheckForInternet(delegate(bool isInternetAvailable)
		{
			if (isInternetAvailable)
			{
				RYAdsManager.SharedInstance().ShowAdsForType(AdsType.eRewardedVideo, delegate(bool response, bool value)
				{
					EnableLoading(enable: false);
					// Background music restarts after the ad unless the player has music turned
					// off.
					if (PlayerPrefs.GetInt("music_enabled", 1) != 0)
					{
						PlayerPrefs.SetInt("music_enabled", 1);
						RYSoundManager.SharedInstance().PlayBGMusic(AudioClips.level_map, isLooping: false, 0f, 0.6f);
					}
					// The second flag is checked first and always shows the failure dialog; the
					// streak is regained only when the first flag is true and the second is false.
					if (value)
					{
						displayAdsFailedDialogue();
					}
					else if (response)
					{
						RYAnalyticsEventManager.SharedInstance().Ads_Interaction(AdsType.eRewardedVideo, AdsDisplayArea.eDailyLogin);
						// The completion type is stored before the rebuild so that the later claim
						// in OnClickAnyWhere can tag skipped days as auto-completed by ad.
						RYUserConfigManager.SharedInstance().SetDayCompleteType(DailyLoginDayCompleteType.WatchAd);
						OnClickRegainCallback();
					}
					else
					{
						displayAdsFailedDialogue();
					}
				}, AdsDisplayArea.eDailyLogin, "Weekly_Bonus");
			}
			else
			{
				displayAdsFailedDialogue();
			}
		}));
	}

	/// <summary>
	/// Regain by purchase of mRegainIapID at mRegainIapPrice. The button stays disabled until a
	/// failure re-enables it.
	/// </summary>
	public void OnClickRegainPerformIAP()
	{
		Debug.Log("dbg-RYUIScreenDailyLogin-OnClickRegainPerformIAP");
		mPerformIAP.interactable = false;
		EnableLoading(enable: true);
		StartCoroutine(RYServerInterface.SharedInstance().CheckForInternet(delegate(bool isInternetAvailable)
		{
			if (isInternetAvailable)
			{
				RYInAppManager.SharedInstance().BuyOfferPack(mRegainIapID, "daily_login_streak_regain", mRegainIapPrice, null, delegate(bool isPurchasedone, string msg)
				{
					EnableLoading(enable: false);
					if (isPurchasedone)
					{
						// Stored for the same reason as the ad path: the claim's analytics read it
						// and then clear it.
						RYUserConfigManager.SharedInstance().SetDayCompleteType(DailyLoginDayCompleteType.InApp);
						RYAnalyticsEventManager.SharedInstance().OfferPackPurchaseDoneEvents("daily_login_streak_regain", mRegainIapID, mRegainIapPrice, 0, 0);
						OnClickRegainCallback();
					}
					else
					{
						displayPurchaseFailedDialogue();
					}
				}, 70, RYSpecialOfferManagerBundle.OfferType.eNone, false, false);
			}
			else
			{
				displayPurchaseFailedDialogue();
			}
		}));
	}

	/// <summary>
	/// Resumes the streak at mCurDayIndexStreak, marks every earlier day claimed, saves today's
	/// date and replays the board.
	/// </summary>
	private void OnClickRegainCallback()
	{
		mOnClickContinuePanel.gameObject.SetActive(value: false);
		mCurDayIndex = mCurDayIndexStreak;
		RYUserConfigManager.SharedInstance().SetCurrentDailyLoginIndex(mCurDayIndex);
		RYUserConfigManager.SharedInstance().SetDailyLoginSavedDate(mNewCurrentDate.ToString());
		// Regaining at day index 4 marks days 0 to 3 claimed, so CreateCells shows check marks on
		// all four.
		for (int i = 0; i < mCurDayIndex; i++)
		{
			RYUserConfigManager.SharedInstance().SetLoginRewardClaimStatusForDay(i, RewardClaimStatus.eClaimed);
		}
		CreateCells();
		ScaleCells();
		mOnClickSkipCellEffectPanel.SetActive(value: true);
		HideMissedPanel(delegate
		{
			InitWitch();
			InitCat("idle", isLoop: true);
			CellEffect();
			mHeaderText.gameObject.SetActive(value: true);
			if (!mSkipCellEffect)
			{
				mHeaderText.alpha = 0f;
				mHeaderText.DOFade(1f, 5f);
			}
		});
	}

	/// <summary>
	/// Restores the purchase UI after a failure: hides the spinner, re-enables the button and
	/// re-checks whether an ad is now available, before showing the slide-in dialog.
	/// </summary>
	private void displayPurchaseFailedDialogue()
	{
		EnableLoading(enable: false);
		mPerformIAP.interactable = true;
		ShowAdOrIapButton();
		Dictionary<string, object> dictionary = new Dictionary<string, object>();
		dictionary["alert_type"] = SimpleAlertTypes.eCommonSlideInPanel;
		dictionary["title"] = "purchase_failed";
		dictionary["desc"] = "purchase_failed_desc";
		dictionary["bob_animation_name"] = "sad";
		RYUserInterfaceManager.SharedInstance().mSimpleDialogue.DisplaySimpleDialogue(dictionary);
	}

	/// <summary>
	/// Same restore path for the ad button, with the ad failure texts.
	/// </summary>
	private void displayAdsFailedDialogue()
	{
		EnableLoading(enable: false);
		mWatchAd.interactable = true;
		ShowAdOrIapButton();
		Dictionary<string, object> dictionary = new Dictionary<string, object>();
		dictionary["alert_type"] = SimpleAlertTypes.eCommonSlideInPanel;
		dictionary["title"] = "dly_log_ad_fail_title";
		dictionary["desc"] = "dly_log_ad_fail_desc";
		dictionary["bob_animation_name"] = "sad";
		RYUserInterfaceManager.SharedInstance().mSimpleDialogue.DisplaySimpleDialogue(dictionary);
	}

	/// <summary>
	/// Ends the first-visit intro: saves the intro as done, enables skipping and starts the cell
	/// animation once the intro has faded.
	/// </summary>
	public void OnClickIntroContinue()
	{
		mOnClikIntroContinuePanel.SetActive(value: false);
		RYUserConfigManager.SharedInstance().SetDailyLoginIntroDone(inIntroDone: true);
		mOnClickSkipCellEffectPanel.SetActive(value: true);
		HideIntroPanel(delegate
		{
			CellEffect();
			mHeaderText.gameObject.SetActive(value: true);
			if (!mSkipCellEffect)
			{
				mHeaderText.alpha = 0f;
				mHeaderText.DOFade(1f, 5f);
			}
		});
	}

	/// <summary>
	/// Plays the witch's start animation, then loops idle. A negative audio delay suppresses the
	/// sound, and the two leaves punch at 2.25 s and 2.45 s.
	/// </summary>
	private void InitWitch(float playSpeed = 1.0f, float witchAudioDelay = 1.5f)
	{
		mWitchSpine.AssignChefProperties(222);
		mWitchSpine.PlayIngredientAnimation("daily_bonus_start", isLoop: false, playSpeed, delegate
		{
			mWitchSpine.PlayIngredientAnimation("daily_bonus_idle", isLoop: true);
		}, isRepeatEntry: true, isSetupPose: true);
		if (witchAudioDelay >= 0f)
		{
			RYSoundManager.SharedInstance().PlaySFX(AudioClips.sx_witch_booster, false, witchAudioDelay);
		}
		mLeftLeaf.DOPunchScale(Vector3.one * 0.3f, 0.66f, 10).SetDelay(2.25f);
		mRightLeaf1.DOPunchScale(Vector3.one * 0.3f, 0.66f, 10).SetDelay(2.45f);
	}

	/// <summary>
	/// Plays a single witch animation with no follow-up. The sound and leaf punch happen only when
	/// playSound is true.
	/// </summary>
	private void InitWitchWithAnimName(string animName, bool isLoop, bool playSound = false, bool isSetupPose = false, float playSpeed = 1.0f)
	{
		mWitchSpine.AssignChefProperties(222);
		mWitchSpine.PlayIngredientAnimation(animName, isLoop, playSpeed, delegate
		{
		}, isRepeatEntry: true, isSetupPose);
		if (playSound)
		{
			RYSoundManager.SharedInstance().PlaySFX(AudioClips.sx_witch_booster);
			mLeftLeaf.DOPunchScale(Vector3.one * 0.3f, 0.66f, 10).SetDelay(1.85f);
			mRightLeaf1.DOPunchScale(Vector3.one * 0.3f, 0.66f, 10).SetDelay(2.05f);
		}
	}

	private void InitCat(string animName, bool isLoop)
	{
		// Fills the spine model from the SkeletonGraphic on first use, before any animation plays.
		if (mCatSpine.AnimationModel == null)
		{
			mCatSpine.AnimationModel = mCatSpine.GetComponent<SkeletonGraphic>().SkeletonDataAsset;
		}
		mCatSpine.PlayAnimation(animName, null, isLoop, 1f);
	}

	/// <summary>
	/// Slides the main panel open by animating its bottom offset from nearly its full height down
	/// to zero with an overshooting ease. startCallback runs when the tween starts and
	/// closeCallback when it ends.
	/// </summary>
	private void ScrollEffectUIOpen(Action closeCallback, Action startCallback = null, float openDuration = 1.5f)
	{
		// 46 units of the panel stay visible when collapsed; for an 800-unit panel the offset
		// starts at 754.
		float height = mMainPanel.rect.height - 46f;
		mMainPanel.offsetMin = new Vector2(mMainPanel.offsetMin.x, height);
		DOVirtual.Float(height, 0f, openDuration, delegate(float heightVal)
		{
			mMainPanel.offsetMin = new Vector2(mMainPanel.offsetMin.x, heightVal);
		}).SetEase(Ease.OutBack).OnComplete(delegate
		{
			if (closeCallback != null)
			{
				closeCallback();
			}
		})
			.OnStart(delegate
			{
				if (startCallback != null)
				{
					startCallback();
				}
			});
	}

	/// <summary>
	/// Reverse of ScrollEffectUIOpen with a linear ease and an optional delay. It also shrinks the
	/// cat to zero over the same duration.
	/// </summary>
	private void ScrollEffectUIClose(Action closeCallback, float startDelay = 0f, float closeDuraion = 1f, Action startCallback = null)
	{
		float height = mMainPanel.rect.height - 46f;
		DOVirtual.Float(0f, height, closeDuraion, delegate(float heightVal)
		{
			mMainPanel.offsetMin = new Vector2(mMainPanel.offsetMin.x, heightVal);
		}).OnStart(delegate
		{
			if (startCallback != null)
			{
				startCallback();
			}
			RYSoundManager.SharedInstance().PlaySFX(AudioClips.sx_blocker_removal_01);
			mCatSpine.transform.DOScale(Vector3.zero, closeDuraion);
		}).SetDelay(startDelay)
			.OnComplete(delegate
		{
			if (closeCallback != null)
			{
				closeCallback();
			}
		});
	}

	public override void OnDialogueEntryAnimationStarted()
	{
		base.OnDialogueEntryAnimationStarted();
		RYSoundManager.SharedInstance().PlaySFX(AudioClips.sx_dialog_open_01);
		mTitleText.text = RYLocalizationManager.SharedInstance().getLocalizedString("dly_log_ttle");
		mHeaderText.text = RYLocalizationManager.SharedInstance().getLocalizedString("dly_log_notifier");
		mMissedContinue.text = RYLocalizationManager.SharedInstance().getLocalizedString("dly_log_tap_to_continue");
		// The intro reuses the missed panel's "tap to continue" string, so mMissedContinue must be
		// set first.
		mIntroContinue.text = mMissedContinue.text;
		mIntroDesc.text = RYLocalizationManager.SharedInstance().getLocalizedString("weekly_bonus_intro_message");
		mIntroBannerText.text = RYLocalizationManager.SharedInstance().getLocalizedString("weekly_bonus_intro_header");
		mStartOverText.text = RYLocalizationManager.SharedInstance().getLocalizedString("dly_log_start_over_btn");
		mWatchAdText.text = RYLocalizationManager.SharedInstance().getLocalizedString("dly_log_regain_watch_ad");
	}

	/// <summary>
	/// The completion fanfare is skipped when the streak was missed.
	/// </summary>
	public override void OnDialogueEntryAnimationCompleted()
	{
		if (!mHasMissed)
		{
			Debug.Log("dbg--DailyLogin--OnDialogueEntryAnimationCompleted");
			RYSoundManager.SharedInstance().PlaySFX(AudioClips.sx_level_complete_logo_animation);
		}
		base.OnDialogueEntryAnimationCompleted();
	}

	public override void OnDialogueExitAnimationStarted()
	{
		RYSoundManager.SharedInstance().PlaySFX(AudioClips.sx_dialog_close_01);
		base.OnDialogueExitAnimationStarted();
	}

	/// <summary>
	/// The back button acts as a tap on whichever prompt panel is open. Each check runs in turn, so
	/// every panel still active at its check is handled.
	/// </summary>
	public override void OnBackButtonClick()
	{
		if (mOnClickAnywherePanel.activeSelf)
		{
			OnClickAnyWhere();
		}
		if (mOnClickContinuePanel.gameObject.activeSelf)
		{
			OnClickContinue();
		}
		if (mOnClikIntroContinuePanel.activeSelf)
		{
			OnClickIntroContinue();
		}
	}

	/// <summary>
	/// Steps the cauldron animation down from the current claim count. Because the count is set to
	/// 0 first, the loop plays only "00_day_static", waits 1 s and exits with the count at -1
	/// before calling back.
	/// </summary>
	private IEnumerator ResetCauldron(Action inCallback)
	{
		mClaimCountTillCurDay = 0;
		while (mClaimCountTillCurDay >= 0)
		{
			mCauldronSpine.PlayAnimation("0" + mClaimCountTillCurDay + "_day_static", null, inIsLoop: true, 1f);
			yield return new WaitForSeconds(1f);
			mClaimCountTillCurDay--;
		}
		if (inCallback != null)
		{
			inCallback();
		}
		yield return null;
	}

	/// <summary>
	/// Grows the cauldron to 1.4x over 3 s, then plays the one-shot "00_day_loop" and calls back.
	/// </summary>
	private void OnClickGiantCell(Action inCallback)
	{
		mCauldronSpine.transform.DOScale(Vector3.one * 1.4f, 3f).OnComplete(delegate
		{
			mCauldronSpine.PlayAnimation("00_day_loop", null, inIsLoop: false, 1f);
			if (inCallback != null)
			{
				inCallback();
			}
		});
	}

	/// <summary>
	/// Closes the screen through the base back-button handling, after telling the level map, if one
	/// is found, to run its pointer checks.
	/// </summary>
	private void OnBackButtonActions()
	{
		RYLevelMapScreen levelMapScreen = null;
		// Any exception in this lookup is swallowed and leaves levelMapScreen null, so closing
		// still happens without a level map.
		try
		{
			levelMapScreen = RYUserInterfaceManager.SharedInstance().GetAnyUSerInterfaceInHierarchy(UserInterfaceStates.LevelMap).gameObject.GetComponent<RYLevelMapScreen>();
		}
		catch
		{
		}
		if (levelMapScreen != null)
		{
			levelMapScreen.PrePointerChecks();
		}
		base.OnBackButtonClick();
	}

	/// <summary>
	/// Claims automatically after the delay, but only on a non-last day and only if the player has
	/// not already tapped, which would have hidden the panel.
	/// </summary>
	private IEnumerator autoTap(float delay)
	{
		yield return new WaitForSeconds(delay);
		if (mCurDayIndex < RYDailyLoginConfig.SharedInstance().GetMaxNumberOfDays() - 1 && mOnClickAnywherePanel.activeSelf)
		{
			OnClickAnyWhere();
		}
	}

	/// <summary>
	/// Skips the claim animation: the flag is read by the running collection effect, the flying
	/// images are hidden and the screen closes at once with zero delay and duration.
	/// </summary>
	public void OnClickSkipPanel()
	{
		mSkipAnimation = true;
		for (int i = 0; i < mImageToAnimate.Count; i++)
		{
			mImageToAnimate[i].gameObject.SetActive(value: false);
		}
		mOnClickSkipPanel.SetActive(value: false);
		ScrollEffectUIClose(OnBackButtonActions, 0f, 0f);
	}

	/// <summary>
	/// Skips the cell grow-in and shows the header at full alpha. Before the last day it claims
	/// immediately; on the last day it only highlights the giant cell and waits for a tap.
	/// </summary>
	public void OnClickSkipCellEffect()
	{
		mSkipCellEffect = true;
		mOnClickSkipCellEffectPanel.SetActive(value: false);
		mHeaderText.transform.localScale = Vector3.one;
		mHeaderText.gameObject.SetActive(value: true);
		mHeaderText.alpha = 1f;
		// activeSelf reflects the flag just set, so on non-last days the claim always proceeds
		// here.
		if (mCurDayIndex < RYDailyLoginConfig.SharedInstance().GetMaxNumberOfDays() - 1)
		{
			mOnClickAnywherePanel.SetActive(value: true);
			if (mOnClickAnywherePanel.activeSelf)
			{
				OnClickAnyWhere();
			}
		}
		else
		{
			mCellList[mCurDayIndex].SetClaimBGActiveWithDelay(0.5f);
			RYSoundManager.SharedInstance().PlaySFX(AudioClips.sx_boxopening_01);
			mCellList[mCurDayIndex].transform.DOPunchScale(Vector3.one * 0.3f, 0.66f, 4).SetDelay(0.5f).OnComplete(delegate
			{
				mOnClickAnywherePanel.SetActive(value: true);
			});
			mConfettiOnFocusCurrent.transform.position = mCellList[mCurDayIndex].GetDayPanelPosition();
			mConfettiOnFocusCurrent.Play();
			mCauldronSpine.transform.DOKill();
			mCauldronSpine.transform.localScale = Vector3.one * 0.7f;
			mCauldronSpine.transform.DOScale(Vector3.one * 0.75f, 0.5f).From().SetLoops(-1, LoopType.Yoyo);
		}
		ScaleCells(Vector3.one);
	}

	/// <summary>
	/// Claims the current day. Normal days persist the claim here; giant days persist it when the
	/// first flying image arrives. The screen closes at the end of either path.
	/// </summary>
	public void OnClickAnyWhere()
	{
		RYDailyLoginCell inCell = mCellList[mCurDayIndex];
		RYSoundManager.SharedInstance().PlaySFX(AudioClips.sx_collectible_generic_01);
		// The cell is disabled and the tap panel hidden first, so a second tap or the back button
		// cannot claim twice.
		inCell.SetInteractable(inInteractable: false);
		mOnClickAnywherePanel.SetActive(value: false);
		for (int i = 0; i < mCellList.Count; i++)
		{
			if (i != mCurDayIndex)
			{
				mCellList[i].SetCellAlpha(0.5f);
			}
		}
		int maxNumberOfDays = RYDailyLoginConfig.SharedInstance().GetMaxNumberOfDays();
		// The last day gets no skip panel; its giant-cell animation always plays in full.
		if (mCurDayIndex != maxNumberOfDays - 1)
		{
			mOnClickSkipPanel.SetActive(value: true);
		}
		DailyLoginRewardCategory rewardBoxtype = RYDailyLoginConfig.SharedInstance().GetRewardBoxTypeForDay(mCurDayIndex);
		if (rewardBoxtype == DailyLoginRewardCategory.eNormal)
		{
			RYUserConfigManager.SharedInstance().SetDailyLoginClaimedForToday(inIsClaimed: true);
			RYUserConfigManager.SharedInstance().SetLoginRewardClaimStatusForDay(mCurDayIndex, RewardClaimStatus.eClaimed);
			int bonusRewardCountForDay = RYDailyLoginConfig.SharedInstance().GetBonusRewardCountForDay(mCurDayIndex, DailyLoginRewardType.eGold);
			int dailyLoginCycle = RYUserConfigManager.SharedInstance().GetDailyLoginCycle();
			DailyLoginDayCompleteType dayCompleteType = RYUserConfigManager.SharedInstance().GetDayCompleteType();
			// Days passed over by a regain are reported before today's day. With saved index 1 and
			// current index 4, days 3 and 4 are reported, then day 5, all using 1-based day
			// numbers.
			for (int j = mSavedDayIndex + 1; j < mCurDayIndex; j++)
			{
				int skippedDayRewardCount = RYDailyLoginConfig.SharedInstance().GetBonusRewardCountForDay(j, DailyLoginRewardType.eGold);
				DailyLoginDayCompleteType inDayCompleteType = DailyLoginDayCompleteType.Normal;
				if (dayCompleteType == DailyLoginDayCompleteType.InApp)
				{
					inDayCompleteType = DailyLoginDayCompleteType.AutoInApp;
				}
				else if (dayCompleteType == DailyLoginDayCompleteType.WatchAd)
				{
					inDayCompleteType = DailyLoginDayCompleteType.AutoWatchAd;
				}
				RYAnalyticsEventManager.SharedInstance().DailyLoginDayCompleted(j + 1, skippedDayRewardCount, dailyLoginCycle, inDayCompleteType);
			}
			RYAnalyticsEventManager.SharedInstance().DailyLoginDayCompleted(mCurDayIndex + 1, bonusRewardCountForDay, dailyLoginCycle, dayCompleteType);
			RYUserConfigManager.SharedInstance().ClearDayCompleteType();
			// This compares the stored current index, not mCurDayIndex. On the last day the cycle
			// advances, the stored index becomes -1 and every status is reset for the next cycle.
			if (RYUserConfigManager.SharedInstance().GetCurrentDailyLoginIndex() == maxNumberOfDays - 1)
			{
				RYUserConfigManager.SharedInstance().SetDailyLoginCycle(dailyLoginCycle + 1);
				RYUserConfigManager.SharedInstance().SetCurrentDailyLoginIndex(-1);
				RYUserConfigManager.SharedInstance().SetPrevDailyLoginIndex(0);
				for (int k = 0; k < maxNumberOfDays; k++)
				{
					RYUserConfigManager.SharedInstance().SetLoginRewardClaimStatusForDay(k, RewardClaimStatus.eCannotClaimYet);
				}
				RYUserConfigManager.SharedInstance().SetDailyLoginSavedDate(mNewCurrentDate.ToString());
			}
			else
			{
				RYUserConfigManager.SharedInstance().SetPrevDailyLoginIndex(mCurDayIndex);
				RYUserConfigManager.SharedInstance().SetCurrentDailyLoginIndex(mCurDayIndex);
			}
		}
		string animname = ((rewardBoxtype != DailyLoginRewardCategory.eNormal) ? "idle6" : "idle6");
		mCatSpine.PlayAnimation(animname, delegate
		{
			mCatSpine.PlayAnimation("idle", null, inIsLoop: true, 1f);
		}, inIsLoop: false, 1f);
		// Shared ending of a claim. Normal days tick the check mark and bump the cauldron; giant
		// days punch the top bar, celebrate and fade the giant cell. Both then close the screen.
		Action finishClaim = delegate
		{
			if (rewardBoxtype == DailyLoginRewardCategory.eNormal)
			{
				inCell.OnClickClaim(mGiantCell, REWARD_SPRITES_INDIVIDUAL);
				// The cauldron advances one stage, so with 2 days already claimed this plays
				// "03_day".
				string animName = "0" + (mClaimCountTillCurDay + 1) + "_day";
				mCellList[mCurDayIndex].ShowCheckMark(inShow: true);
				mCellList[mCurDayIndex].AnimateCheckMark(delegate
				{
					mCellList[mCurDayIndex].transform.DOPunchScale(Vector3.one * 0.3f, 0.66f, 4);
					mConfettiOnTickCurrent.transform.position = mCellList[mCurDayIndex].transform.position;
					mConfettiOnTickCurrent.Play();
					// Waits 2.25 s so the tick and confetti are seen before the panel scrolls
					// shut.
					ScrollEffectUIClose(delegate
					{
						OnBackButtonActions();
					}, 2.25f, 1f, delegate
					{
						mOnClickSkipPanel.SetActive(value: false);
					});
				});
				mCauldronSpine.PlayAnimation(animName, delegate
				{
				}, inIsLoop: false, 1.5f);
			}
			else
			{
				if (mTopRewardBarEffect != null)
				{
					mTopRewardBarEffect.Play();
				}
				RYSoundManager.SharedInstance().PlaySFX(AudioClips.sx_level_complete_stars_01);
				if (mTopRewardBarImage != null)
				{
					mTopRewardBarImage.transform.DOPunchScale(Vector3.one * 0.3f, 1f, 10).OnComplete(delegate
					{
						InitWitchWithAnimName("daily_bonus_happy_loop", isLoop: true, playSound: true);
						mConfettiCommon.Play();
						RYSoundManager.SharedInstance().PlaySFX(AudioClips.sx_chef_upgrade);
						RYSoundManager.SharedInstance().PlaySFX(AudioClips.sx_level_complete_dancing);
						ScrollEffectUIClose(delegate
						{
							OnBackButtonActions();
						}, 3f, 1f);
						DOVirtual.Float(1f, 0f, 2f, delegate(float updateVal)
						{
							mGiantCell.SetCellAlpha(updateVal);
						});
						mCauldronSpine.transform.DOScale(Vector3.one * 0.7f, 0.25f);
					});
				}
			}
		};
		// Giant-day path: grows the cauldron, adds one extra flying image per claimed day, and
		// flies them all to the top reward bar.
		if (rewardBoxtype == DailyLoginRewardCategory.eGiant)
		{
			inCell.StopRayAnimation();
			InitWitchWithAnimName("dance", isLoop: true);
			RYSoundManager.SharedInstance().PlaySFX(AudioClips.sx_chocolate_collection_01, false, 0f, 7f, 0.75f);
			mCauldronSpine.transform.DOKill();
			mCauldronSpine.transform.localScale = Vector3.one * 0.7f;
			mCauldronSpine.transform.DOScale(Vector3.one * 0.95f, 1f).OnComplete(delegate
			{
				mCauldronSpine.PlayAnimation("06_day_static_02", delegate
				{
					mCauldronSpine.PlayAnimation("00_day_static_02", null, true, 1f, false);
				}, inIsLoop: false, 1.5f);
				// With 3 images in the list and 5 claimed days the list grows to 8; the clones
				// persist for later claims on this instance.
				for (int l = 0; l < mClaimCountTillCurDay; l++)
				{
					mImageToAnimate.Add(UnityEngine.Object.Instantiate(mImageToAnimate[0].gameObject, mImageToAnimate[0].transform.parent).GetComponent<RYDailyRewardAnimator>());
				}
				DistributeAndSetAnimSprites();
				SetAnimatingImagesPosition(mCellList[mCurDayIndex].transform.position, distort: false, 2f);
				RYSoundManager.SharedInstance().PlaySFX(AudioClips.sx_ingredients_popup_levelstart_01);
				int delayIndex = 0;
				// Persists the giant-day claim exactly as the normal path does, then reads the
				// gold bar balance before and after the claim and counts the top bar label up
				// between the two values over 1.5 s.
				Action commitGiantClaim = delegate
				{
					RYUserConfigManager.SharedInstance().SetDailyLoginClaimedForToday(inIsClaimed: true);
					RYUserConfigManager.SharedInstance().SetLoginRewardClaimStatusForDay(mCurDayIndex, RewardClaimStatus.eClaimed);
					int bonusRewardCountForDay = RYDailyLoginConfig.SharedInstance().GetBonusRewardCountForDay(mCurDayIndex, DailyLoginRewardType.eGold);
					int dailyLoginCycle = RYUserConfigManager.SharedInstance().GetDailyLoginCycle();
					DailyLoginDayCompleteType dayCompleteType = RYUserConfigManager.SharedInstance().GetDayCompleteType();
					for (int j = mSavedDayIndex + 1; j < mCurDayIndex; j++)
					{
						int skippedDayRewardCount = RYDailyLoginConfig.SharedInstance().GetBonusRewardCountForDay(j, DailyLoginRewardType.eGold);
						DailyLoginDayCompleteType inDayCompleteType = DailyLoginDayCompleteType.Normal;
						if (dayCompleteType == DailyLoginDayCompleteType.InApp)
						{
							inDayCompleteType = DailyLoginDayCompleteType.AutoInApp;
						}
						else if (dayCompleteType == DailyLoginDayCompleteType.WatchAd)
						{
							inDayCompleteType = DailyLoginDayCompleteType.AutoWatchAd;
						}
						RYAnalyticsEventManager.SharedInstance().DailyLoginDayCompleted(j + 1, skippedDayRewardCount, dailyLoginCycle, inDayCompleteType);
					}
					RYAnalyticsEventManager.SharedInstance().DailyLoginDayCompleted(mCurDayIndex + 1, bonusRewardCountForDay, dailyLoginCycle, dayCompleteType);
					RYUserConfigManager.SharedInstance().ClearDayCompleteType();
					if (RYUserConfigManager.SharedInstance().GetCurrentDailyLoginIndex() == maxNumberOfDays - 1)
					{
						RYUserConfigManager.SharedInstance().SetDailyLoginCycle(dailyLoginCycle + 1);
						RYUserConfigManager.SharedInstance().SetCurrentDailyLoginIndex(-1);
						RYUserConfigManager.SharedInstance().SetPrevDailyLoginIndex(0);
						for (int k = 0; k < maxNumberOfDays; k++)
						{
							RYUserConfigManager.SharedInstance().SetLoginRewardClaimStatusForDay(k, RewardClaimStatus.eCannotClaimYet);
						}
						RYUserConfigManager.SharedInstance().SetDailyLoginSavedDate(mNewCurrentDate.ToString());
					}
					else
					{
						RYUserConfigManager.SharedInstance().SetPrevDailyLoginIndex(mCurDayIndex);
						RYUserConfigManager.SharedInstance().SetCurrentDailyLoginIndex(mCurDayIndex);
					}
					long oldBalance = RYUserConfigManager.SharedInstance().GetUserBalance(CurrencyType.eGoldBars);
					inCell.OnClickClaim(mGiantCell, REWARD_SPRITES_BASKET);
					long newBalance = RYUserConfigManager.SharedInstance().GetUserBalance(CurrencyType.eGoldBars);
					DOVirtual.Float(oldBalance, newBalance, 1.5f, delegate(float count)
					{
						mTopRewardBarCount.text = ((int)count).ToString("n0");
					});
				};
				// Image k leaves after (k + 1) * 0.05 s, so 8 images depart between 0.05 s and 0.4
				// s.
				for (int k = 0; k < mImageToAnimate.Count; k++)
				{
					Action onMoveComplete;
					// The last-image test comes first, so when the list holds a single image that
					// image runs finishClaim. Otherwise the first arrival commits the claim, the
					// last finishes it, and the middle ones only sparkle the bar.
					if (k == mImageToAnimate.Count - 1)
					{
						onMoveComplete = finishClaim;
					}
					else if (k == 0)
					{
						onMoveComplete = commitGiantClaim;
					}
					else
					{
						onMoveComplete = delegate
						{
							if (!RYSoundManager.SharedInstance().IsSFXPlaying(AudioClips.sx_level_complete_stars_01))
							{
								RYSoundManager.SharedInstance().PlaySFX(AudioClips.sx_level_complete_stars_01);
							}
							if (mTopRewardBarEffect != null)
							{
								mTopRewardBarEffect.Play();
							}
						};
					}
					mImageToAnimate[k].MoveComponent(mImageToAnimate[k].transform.position, mTopRewardBarImage.transform.position, (delayIndex + 1) * 0.05f, onMoveComplete, 1f, true, PathType.CatmullRom, true);
					delayIndex++;
				}
				mGiantCell.AnimateAndResetCumilitiveRewards();
			});
		}
		else if (!mCollectionAnimationDoneOnce)
		{
			// Normal-day flight to the giant cell; each arrival triggers the collection effect,
			// which honours mSkipAnimation.
			mCollectionAnimationDoneOnce = true;
			InitWitchWithAnimName("daily_bonus_happy_loop", isLoop: true, !mSkipCellEffect);
			inCell.OnClickAnimation();
			SetAnimatingImagesPosition(mCellList[mCurDayIndex].transform.position, distort: false, 2f);
			RYSoundManager.SharedInstance().PlaySFX(AudioClips.sx_level_complete_stars_01);
			for (int i = 0; i < mImageToAnimate.Count; i++)
			{
				mImageToAnimate[i].MoveComponent(mImageToAnimate[i].transform.position, mGiantCell.transform.position + new Vector3(0f, 0.3f, 0f), i * 0.05f, delegate
				{
					mGiantCell.AnimateCollectionEffect(ref mSkipAnimation);
				}, 0.5f, true, PathType.CatmullRom, false);
				// finishClaim is called right after the last image is launched, not when it
				// arrives, so the check mark animates while the images are still flying.
				if (i == mImageToAnimate.Count - 1)
				{
					finishClaim();
				}
			}
		}
	}

	/// <summary>
	/// Returns the cell for the first day whose configured category matches, or null if none does.
	/// </summary>
	private RYDailyLoginCell GetFirstDailyCellOfCategoty(DailyLoginRewardCategory inCategory)
	{
		for (int i = 0; i < mCellList.Count; i++)
		{
			if (RYDailyLoginConfig.SharedInstance().GetRewardBoxTypeForDay(i) == inCategory)
			{
				return mCellList[i];
			}
		}
		return null;
	}

	/// <summary>
	/// Places every flying image at initPos. With distort set, the offsets accumulate because
	/// initPos is changed in place, so each image sits up to distortionFactor per axis away from
	/// the previous one.
	/// </summary>
	private void SetAnimatingImagesPosition(Vector3 initPos, bool distort = false, float distortionFactor = 2f)
	{
		for (int i = 0; i < mImageToAnimate.Count; i++)
		{
			if (distort)
			{
				int side = UnityEngine.Random.Range(0, 2);
				if (side == 0)
				{
					initPos.x += UnityEngine.Random.Range(0f, distortionFactor);
				}
				else
				{
					initPos.x -= UnityEngine.Random.Range(0f, distortionFactor);
				}
				side = UnityEngine.Random.Range(0, 2);
				if (side == 0)
				{
					initPos.y += UnityEngine.Random.Range(0f, distortionFactor);
				}
				else
				{
					initPos.y -= UnityEngine.Random.Range(0f, distortionFactor);
				}
			}
			mImageToAnimate[i].transform.position = initPos;
		}
	}

	/// <summary>
	/// Splits the flying images evenly among the giant cell's reward types, then fills the
	/// remainder with individual sprites cycled by image index. It does nothing when either count
	/// is zero.
	/// </summary>
	private void DistributeAndSetAnimSprites()
	{
		List<DailyLoginRewardType> typesOfCumilitiveRewards = mGiantCell.GetTypesOfCumilitiveRewards();
		int imageCount = mImageToAnimate.Count;
		int typeCount = typesOfCumilitiveRewards.Count;
		if (typeCount <= 0 || imageCount <= 0)
		{
			return;
		}
		int imageIndex = 0;
		int typeIndex = 0;
		for (; typeIndex < typeCount; typeIndex++)
		{
			Sprite inSprite = REWARD_SPRITES_INDIVIDUAL[(int)typesOfCumilitiveRewards[typeIndex]];
			// With 8 images and 3 types each type gets 8 / 3 = 2 images: 0-1, 2-3 and 4-5. When
			// there are fewer images than types the share is 0, so none are set here.
			for (imageIndex = typeIndex * (imageCount / typeCount); imageIndex < (typeIndex + 1) * (imageCount / typeCount); imageIndex++)
			{
				mImageToAnimate[imageIndex].SetImageSprite(inSprite);
			}
		}
		// Leftover images cycle through the individual sprites, so images 6 and 7 get the sprites
		// at 6 and 7 modulo the list size. With fewer images than types this loop covers every
		// image from index 0.
		for (; imageIndex < imageCount; imageIndex++)
		{
			mImageToAnimate[imageIndex].SetImageSprite(REWARD_SPRITES_INDIVIDUAL[imageIndex % REWARD_SPRITES_INDIVIDUAL.Count]);
		}
	}
}
