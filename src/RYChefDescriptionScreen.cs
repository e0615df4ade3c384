/*
 * Runs the chef browser screen. Five ingredient category buttons choose which chefs appear as
 * rings on one of two full-width panels, and the panels take turns sliding in and out with
 * DOTween; a horizontal drag read in Update can also step between categories. Choosing a ring
 * hands the chef to RYChefUpgradeUI and RYChefInfoUI, and the back and close handlers unwind that
 * state through ResetChefScreen. InitializeChefDescriptionScreen branches on the source flags that
 * UpdateDetails sets, so those flags must be set first. CheckForTutorials then decides whether
 * mTutorialExecuting keeps input blocked, and tutorial steps move rings, the upgrade button and
 * the chef under the tutorial overlay, saving their parent and sibling index in shared fields that
 * a later step restores.
 */
using System.Collections;
using System.Collections.Generic;
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;
using Remy.UserInterface;
using System;
using Remy;
using TMPro;
using Remy.SpineController;
using SampleClassLibrary;




public partial class RYChefDescriptionScreen : RYUserInterface
{

    /*------------------------ Common Variables -------------------------*/

    [SerializeField]
    Transform mCenterAnimPosition;
    [SerializeField]
    Transform mCenterInfoAnimPosition;

    /// <summary>
    /// Special offer tag shown for chefs that are not unlocked; it is hidden both by zero scale and
    /// by deactivation.
    /// </summary>
    [SerializeField]
    private GameObject mSpecialOffer;

	/// <summary>
	/// Category whose chefs are shown. It is eNone after a close, which lets the next
	/// OnClick*Button call pass its same-category guard.
	/// </summary>
	IngredientsType CurrentIngredientType;
	/// <summary>
	/// Scales for the selected category button and for the four others, computed in OnEnable so
	/// that one large and four small buttons add up to five at normalVectorSize (1.248 + 4 × 0.988
	/// = 5.2).
	/// </summary>
	float largeSize;
	float smallSize;
	private float normalVectorSize = 1.04f;

    /// <summary>
    /// Pixel widths matching largeSize and smallSize, used by updateButtons to lay the buttons side
    /// by side: 220.8 and 174.8 with the defaults 184 and 20%.
    /// </summary>
    float largePixelSize;
    float smallPixelSize;
    private float normalPixelSize = 184f;

    /// <summary>
    /// Local position of the leftmost category button; the others are placed to its right on the
    /// same y.
    /// </summary>
    float firstXPos = -477.68f;
    float firstYPos = -128f;
	/// <summary>
	/// Index (0 or 1) into rectTrans and chefScreenDetails of the panel holding the current
	/// category; getNextScreen flips it before each category change.
	/// </summary>
	int currentScreen;
	public bool CARD_TUTORIAL_EXECUTING 
	{
		get { return mTutorialExecuting; }
	}
	/// <summary>
	/// How much larger, in percent, the selected category button is than the normal size.
	/// </summary>
	private float sizePercentage = 20f;

	[SerializeField]
	private ParticleSystem confittiLeft;

	[SerializeField]
	private ParticleSystem confittiRight;

    [SerializeField]
    private TextMeshProUGUI mSpecialOfferText;

    [SerializeField]
    private Transform mFullCenterChefAnim;

    [SerializeField]
	public RYChefUpgradeUI mChefUpgradeUI;
    [SerializeField]
	public Image mDirectUpgradeUIBg;

	[SerializeField]
	public RYChefInfoUI mChefInfoUI;
	[SerializeField]
	ChefScreenDetails[] chefScreenDetails;
	/// <summary>
	/// Duration of the slide and color tweens. It is 0 on open and after ResetChefScreen, so the
	/// first layout appears at once, and screenReached sets it to 0.25 s after any slide ends.
	/// </summary>
	float screenSwitchTime;
	Vector3 currentPressedValue;
	Vector3 prevPressedValue;

	[SerializeField]
	public Image m_BorderShadowImg;
	[SerializeField]
	public Image m_UpperBarImg;
	[SerializeField]
	public Image m_SepratorImg;
	[SerializeField]
	public Image mGradientColor;
	[SerializeField]
	public TextMeshProUGUI m_ChefsText;
	[SerializeField]
	private Sprite m_UnlockRingSprite;
	[SerializeField]
	private Sprite m_LockRingSprite;

	[SerializeField]
	private Material m_grayScaleMat;
	[SerializeField]
	private Material m_spineDefaultMat;

	/// <summary>
	/// Drag input gates read by Update: isUpdate allows a new press, isChecking is true between
	/// press and release, and isChefSelected blocks category clicks while a chef is open.
	/// </summary>
	bool isUpdate;
	bool isChefSelected;
	bool isChecking;
	/// <summary>
	/// Horizontal drag offset in pixels since the press, applied to the current panel's offsets.
	/// scrolLimit is 10% of the panel width, the distance a drag must pass to change category.
	/// </summary>
	float xDifference;
	float rectWidth;
	float scrolLimit;

	/// <summary>
	/// True while a panel slide runs and before the first one ends; while it is set, Update neither
	/// preloads chefs nor handles drags.
	/// </summary>
	bool isScreenMoving;

	[SerializeField]
	Image m_HomeButtonObj;
	[SerializeField]
	GameObject m_BackButtonObj;

	[SerializeField]
	Sprite m_homeBtnImage;
	[SerializeField]
	Sprite m_closeBtnImage;

	[SerializeField]
	GameObject[] m_IngradientButtons;
	[SerializeField]
	GameObject[] m_IngradientButtonsExclaMarks;
	/// <summary>
	/// One flag per category button saying whether its exclamation mark shows. updateRingScreen
	/// rebuilds the flags and setExclamationMark pushes them to m_IngradientButtonsExclaMarks.
	/// </summary>
	bool[] mButtonsExclaMarkShow;

    bool isScreenCloseThroughTutorial;
    bool isFromLevelFailReminderScreen;
	/// <summary>
	/// RectTransforms of the two alternating panels, indexed the same way as chefScreenDetails.
	/// </summary>
	RectTransform[] rectTrans;

	[SerializeField]
	GameObject m_SubChefUpgradeScreen;

	[SerializeField]
	RectTransform m_upgradeChefBottomPanel;
	[SerializeField]
	RectTransform m_subChefUpgradePanel;
	[SerializeField]
	RectTransform m_chefDescriptionTopPanel;
	[SerializeField]
	GameObject m_hatImage;
	[SerializeField]
	GameObject m_title;
	[SerializeField]
	GameObject m_homeButton;

	bool shouldcheckTut;
	/// <summary>
	/// Set once CheckForTutorials has waited or been skipped; cleared on entry and when a pop-up on
	/// top closes.
	/// </summary>
	bool mCanAllowClickforRing;
	public bool CAN_ALLOW_RING_CLICK
	{
		get { return mCanAllowClickforRing; }
	}
	/*-------------------------------------------------------------------*/




	/*--------------------------------------------------------------------*/

	int loadingIndex;

	/// <summary>
	/// Chefs of the current category in unlock-level order. Update walks this list with
	/// loadingIndex to preload one chef's skeleton data per frame.
	/// </summary>
	List<SameIngredientData> SameIngredientChifIds;

	int mChefId;
	UserInterfaceStates mState;
	/// <summary>
	/// True when the screen opens straight onto one chef (mChefId) in upgrade view instead of the
	/// category browser.
	/// </summary>
	bool mFromAutoUpgrade;

	public bool FROM_AUTO_UPGRADE
	{
		get { return mFromAutoUpgrade; }
	}

	public bool FROM_TEAMSELECTION_INGAME
	{
		get { return mFromTeamSelectionInGame; }
	}

	bool mFromTeamSelectionInGame;

	bool m_autoClose;

	/// <summary>
	/// Saved parent and sibling index of objects moved under the tutorial overlay, so that a later
	/// tutorial step can put them back. Each new lift overwrites its slot, so a restore must follow
	/// its own lift.
	/// </summary>
	Transform mButtonParent;
	int mButtonIndex;
	Transform mChefSpineParent;
	int mChefSpineIndex;
	Transform mChefForTutParent;
	int mChefIndex;

	/// <summary>
	/// Starts true so that category clicks and drags stay blocked until CheckForTutorials has
	/// decided whether a tutorial runs.
	/// </summary>
	private bool mTutorialExecuting = true;

	/// <summary>
	/// Pay gate condition indexes read by CheckForPaygateAutoClose; UpdateDetails clears the list
	/// on each open.
	/// </summary>
	private List<int> m_PayGateIndex = new List<int>();

	/// <summary>
	/// Unsubscribes so that a disabled screen gets no forced-tutorial clicks.
	/// </summary>
	private void OnDisable() {
		GameEventManager.Instance.EventForcedTutorialClicked -= OnForcedtutClicked;
	}


	private void OnEnable() {

		// Removing before adding keeps at most one subscription if OnEnable runs again without
		// OnDisable in between.
		GameEventManager.Instance.EventForcedTutorialClicked -= OnForcedtutClicked;
		GameEventManager.Instance.EventForcedTutorialClicked += OnForcedtutClicked;

		// With 1.04 and 20%, largeSize = 0.208 + 1.04 = 1.248 and smallSize = (5.2 − 1.248) / 4 =
		// 0.988.
		largeSize = (normalVectorSize * sizePercentage / 100f) + normalVectorSize;
		float defaultTotSize = normalVectorSize * 5f;
		smallSize = (defaultTotSize - largeSize) / 4f;

		// smallSize is 95% of normalVectorSize (0.988 / 1.04), so the small pixel width is 95% of
		// 184 = 174.8, and the large one is 184 + 36.8 = 220.8.
		largePixelSize = (normalPixelSize * sizePercentage / 100f) + normalPixelSize;
		float percentage = smallSize * 100f / normalVectorSize;
		smallPixelSize = normalPixelSize * percentage / 100f;

		// chefScreenDetails needs at least two entries, and each panel root needs a RectTransform.
		rectTrans = new RectTransform[2];
		rectTrans[0] = chefScreenDetails[0].m_FullScreen.GetComponent<RectTransform>();
		rectTrans[1] = chefScreenDetails[1].m_FullScreen.GetComponent<RectTransform>();

		// Sized to the button count, so m_IngradientButtonsExclaMarks needs at least as many
		// entries for setExclamationMark.
		mButtonsExclaMarkShow = new bool[m_IngradientButtons.Length];

		// Device-specific insets and header positions. On a device that passes both checks, the
		// second block's values win for the fields it sets, while
		// m_chefDescriptionTopPanel.offsetMin keeps the first block's value.
		if (RYUtilities.IsDeviceIPhoneX())
		{

			m_subChefUpgradePanel.offsetMax = new Vector2(0f, -54f);
			m_upgradeChefBottomPanel.offsetMax = new Vector2(0f, -200f);
			m_upgradeChefBottomPanel.offsetMin = new Vector2(0f, 125f);
			m_chefDescriptionTopPanel.offsetMax = new Vector2(0f, 20f);
			m_chefDescriptionTopPanel.offsetMin = new Vector3(0f, -20f);

			m_hatImage.transform.localPosition = new Vector3(120f, -165f, 0f);
			m_title.transform.localPosition = new Vector3(484f, -165f, 0f);
			m_homeButton.transform.localPosition = new Vector3(-97f, -160f, 0f);
            m_BackButtonObj.transform.localPosition = new Vector3(-268f, -160f, 0f);

		}
		if (RYUtilities.IsHighDisplayAndroidDevice())
		{

			m_subChefUpgradePanel.offsetMax = new Vector2(0f, -20f);
			m_upgradeChefBottomPanel.offsetMax = new Vector2(0f, -120f);
			m_upgradeChefBottomPanel.offsetMin = new Vector2(0f, 105f);
			m_chefDescriptionTopPanel.offsetMax = new Vector2(0f, 5f);

			m_hatImage.transform.localPosition = new Vector3(115f, -113f, 0f);
			m_title.transform.localPosition = new Vector3(480f, -115f, 0f);
			m_homeButton.transform.localPosition = new Vector3(-97f, -111f, 0f);
            m_BackButtonObj.transform.localPosition = new Vector3(-286f, -111f, 0f);

		}


	}


	private RYChefDescriptionScreen GetMyObject()
	{
		return gameObject.GetComponent<RYChefDescriptionScreen>();
	}


    /// <summary>
    /// Clears the special offer tag and confetti before laying out the categories, so an offer from
    /// a previously shown chef does not carry over on entry.
    /// </summary>
    public override void OnDialogueEntryAnimationStarted()
    {
        mCanAllowClickforRing = false;
		confittiLeft.Stop();
		confittiRight.Stop();
		mSpecialOffer.transform.localScale = Vector3.zero;
		mSpecialOffer.SetActive(false);
        InitializeChefDescriptionScreen();
		base.OnDialogueEntryAnimationStarted();
    }

	void SetCurrentIngredientType(IngredientsType type)
	{
		CurrentIngredientType = type;
	}

    void InitializeChefDescriptionScreen()
    {
        InitializeText();
		// Keeps Update from preloading or reading drags until the first slide ends in
		// screenReached.
		isScreenMoving = true;
        isScreenCloseThroughTutorial = false;

		// A zero duration makes the first category appear without a slide or color fade.
		screenSwitchTime = 0f;

		rectWidth = rectTrans[0].rect.width;
		// With a 1080-pixel panel, scrolLimit is 108, so a drag must pass 108 pixels to switch
		// category.
		scrolLimit = rectWidth * 10f / 100f;
		if (!mFromAutoUpgrade)
		{
			// The auto-upgrade view hides the category buttons, so they are shown again here.
			for (int i = 0; i < m_IngradientButtons.Length; i++)
			{
				m_IngradientButtons[i].SetActive(true);
			}
				//Bob is unlocked if tutorial for bob is completed one time atleast
			int leoLock = RYUserConfigManager.SharedInstance().GetSkillcardTutorialProgress(ChefType.eLeo);
			int bobUnlock = RYUserConfigManager.SharedInstance().GetSkillcardTutorialProgress(ChefType.eBob);

			// Opens fruits when the eBob progress is 1 and the eLeo progress is 0, and veggies
			// otherwise. isFromInit lets the click through while mTutorialExecuting is still true.
			if (bobUnlock == 1 && leoLock == 0)
			{
				OnClickRedButton(true);
			}
			else
			{
				OnClickGreenButton(true);
			}
		}
		else
		{

			FromAutoChefScreen();

		}
    }

	/// <summary>
	/// Returns true while a slide is running and false once screenReached has run.
	/// </summary>
	public bool isScreenMoveFinish()
	{
		return isScreenMoving;
	}


	private bool hasTutCheckBegan = false;
	private Dictionary<string, bool> chefLoadingDictionary = new Dictionary<string, bool>();
	/// <summary>
	/// Works in two modes. While a tutorial runs or the tutorial check is pending, it only preloads
	/// chef skeletons; otherwise it handles a horizontal drag on the current panel and preloads
	/// only when no drag is in progress. Preloading takes one chef per frame, skips ids already in
	/// chefLoadingDictionary and stops at the end of SameIngredientChifIds.
	/// </summary>
	void Update()
	{
		if (mTutorialExecuting || hasTutCheckBegan)
		{
			if (!isScreenMoving)
			{
				// SameIngredientChifIds is filled by updateRingScreen, which the first category
				// click runs before isScreenMoving can be cleared.
				if (loadingIndex < SameIngredientChifIds.Count)
				{
					int chefId = SameIngredientChifIds[loadingIndex].chefId;

					if (!chefLoadingDictionary.ContainsKey(chefId.ToString()))
					{
						// Requesting skeleton data one chef per frame spreads the loading cost;
						// IsChefLoaded reports the ids reached so far.
						RYSpineAnimationController.SharedInstance().GetChefSpineAnimationAsset((ChefType)chefId).GetSkeletonData(false);
						chefLoadingDictionary.Add(chefId.ToString(), true);
					}

					loadingIndex++;
				}
			}
		}
		else
		{
			if (isUpdate)
			{
				if (Input.GetMouseButtonDown(0))
				{

					isChecking = true;
					// Only x is kept; the drag is measured from this press point.
					prevPressedValue = new Vector3(Input.mousePosition.x, 0f, 0f);
				}

				if (isChecking)
				{


					if (Input.GetMouseButtonUp(0))
					{



						// A release inside the limit eases the panel back to 0 over 0.1 s. A zero
						// offset, such as a tap, re-enables input without a tween.
						if (xDifference < scrolLimit && xDifference > -scrolLimit && xDifference != 0)
						{
							isScreenMoving = true;
							isUpdate = false;
							isChecking = false;
							// Every slide tween uses the id "ringTween".
							DOTween.To(UpdateMoveScreen_1, xDifference, 0f, 0.1f).SetEase(Ease.InFlash).SetId("ringTween").OnComplete(screenReached);
						}
						else
						{
							isUpdate = true;
							isChecking = false;
						}


					}
					else if (Input.GetMouseButton(0))
					{
						currentPressedValue = new Vector3(Input.mousePosition.x, 0f, 0f);
						// Positive when dragging right. Moving both offsets by the same amount
						// shifts the current panel with the finger without resizing it.
						xDifference = currentPressedValue.x - prevPressedValue.x;
						int ringIndex = GetSelectIngredientButtonIndex();
						rectTrans[currentScreen].offsetMin = new Vector2(xDifference, 0f);
						rectTrans[currentScreen].offsetMax = new Vector2(xDifference, 0f);
						// Dragging right past the limit steps to the category on the left; for
						// example, from veggies (index 2) it selects fruits (index 1), and
						// ClickButton slides with direction −1. At the first category the panel
						// springs back instead.
						if (xDifference > scrolLimit)
						{
							if (ringIndex > 0)
							{
								// Both panels must be active for the incoming and outgoing slides.
								rectTrans[0].gameObject.SetActive(true);
								rectTrans[1].gameObject.SetActive(true);
								isScreenMoving = true;
								ringIndex--;
								FindIngradientButton(ringIndex);
								isUpdate = false;
								isChecking = false;
							}
							else
							{
								isScreenMoving = true;
								isUpdate = false;
								isChecking = false;
								DOTween.To(UpdateMoveScreen_1, xDifference, 0f, 0.15f).SetEase(Ease.Linear).SetId("ringTween").OnComplete(screenReached);
							}

						}
						else if (xDifference < -scrolLimit)
						{
							if (ringIndex < m_IngradientButtons.Length - 1)
							{
								rectTrans[0].gameObject.SetActive(true);
								rectTrans[1].gameObject.SetActive(true);

								isScreenMoving = true;
								ringIndex++;
								FindIngradientButton(ringIndex);
								isUpdate = false;
								isChecking = false;
							}
							else
							{
								isScreenMoving = true;
								isUpdate = false;
								isChecking = false;
								DOTween.To(UpdateMoveScreen_1, xDifference, 0f, 0.15f).SetEase(Ease.Linear).SetId("ringTween").OnComplete(screenReached);
							}
						}


					}

				}
				else
				{
					if (!isScreenMoving)
					{
						if (loadingIndex < SameIngredientChifIds.Count)
						{
							int chefId = SameIngredientChifIds[loadingIndex].chefId;

							if (!chefLoadingDictionary.ContainsKey(chefId.ToString()))
							{
								RYSpineAnimationController.SharedInstance().GetChefSpineAnimationAsset((ChefType)chefId).GetSkeletonData(false);
								chefLoadingDictionary.Add(chefId.ToString(), true);
							}

							loadingIndex++;
						}
					}
				}




			}
		}
	}


	/// <summary>
	/// True only for chef ids that Update has requested since the last close; ResetChefScreen(true)
	/// empties the record.
	/// </summary>
	public bool IsChefLoaded(int chefId)
	{
		bool isLoaded = false;

		if (chefLoadingDictionary.ContainsKey(chefId.ToString()))
		{
			isLoaded = chefLoadingDictionary[chefId.ToString()];
		}

		return isLoaded;
	}



	/* Button on Inparticular index , on select direction it should not call */
	void FindIngradientButton(int index)
	{
		// The index order must match GetSelectIngredientButtonIndex and the button array: 0
		// spices, 1 fruits, 2 veggies, 3 milk products, 4 meat. Indexes outside 0–4 do nothing.
		switch (index)
		{
			case 0:
				OnClickBrownButton();
				break;
			case 1:
				OnClickRedButton();
				break;
			case 2:
				OnClickGreenButton();
				break;
			case 3:
				OnClickYellowButton();
				break;
			case 4:
				OnClickPinkButton();
				break;
		}
	}




	//Move Forward direction , if direction is -1 move Backward direction
	void updateScreens(int direction)
	{
		// Order matters: colors and ring data are set on the incoming panel before MoveScreen
		// slides it in.
		updateCommonScreen();
		updateRingScreen();
		MoveScreen(direction);
	}

	/// <summary>
	/// Places the incoming panel one width away on the side given by direction and tweens it to 0,
	/// while the other panel tweens from the current drag offset to one width on the opposite side.
	/// With direction 1 and a 1080-pixel panel, the new panel goes 1080 → 0 and the old one goes
	/// xDifference → −1080. Only the incoming tween calls screenReached.
	/// </summary>
	void MoveScreen(int direction)
	{
		rectTrans[currentScreen].offsetMin = new Vector2(rectWidth * direction, 0f);
		rectTrans[currentScreen].offsetMax = new Vector2(rectWidth * direction, 0f);

		for (int i = 0; i < chefScreenDetails.Length; i++)
		{
			if (i == currentScreen)
			{
				DOTween.To(UpdateMoveScreen_1, rectWidth * direction, 0f, screenSwitchTime).SetEase(Ease.Linear).SetId("ringTween").OnComplete(screenReached);
			}
			else
			{
				DOTween.To(UpdateMoveScreen_2, xDifference, rectWidth * -direction, screenSwitchTime).SetEase(Ease.Linear).SetId("ringTween");
			}
		}

	}

	/// <summary>
	/// Tween setter for the incoming panel, currentScreen.
	/// </summary>
	void UpdateMoveScreen_1(float value)
	{
		rectTrans[currentScreen].offsetMin = new Vector2(value, 0f);
		rectTrans[currentScreen].offsetMax = new Vector2(value, 0f);
	}
	/// <summary>
	/// Tween setter for the panel that is not currentScreen.
	/// </summary>
	void UpdateMoveScreen_2(float value)
	{
		int nextScreen = 0;
		if (nextScreen == currentScreen)
		{
			nextScreen = 1;
		}
		rectTrans[nextScreen].offsetMin = new Vector2(value, 0f);
		rectTrans[nextScreen].offsetMax = new Vector2(value, 0f);
	}

	/// <summary>
	/// Snaps the incoming panel to rest, makes later slides take 0.25 s, re-enables drag input and
	/// deactivates the other panel, so only one panel stays active between slides.
	/// </summary>
	void screenReached()
	{
		rectTrans[currentScreen].offsetMin = new Vector2(0f, 0f);
		rectTrans[currentScreen].offsetMax = new Vector2(0f, 0f);
		screenSwitchTime = .25f;
		isUpdate = true;
		isChecking = false;
		isScreenMoving = false;

		if (currentScreen == 0)
		{
			rectTrans[1].gameObject.SetActive(false);
		}
		else
		{
			rectTrans[0].gameObject.SetActive(false);
		}

	}



	/// <summary>
	/// Serialized contents of one of the two alternating panels: its root object and the ring
	/// objects that RYRingController fills with chefs.
	/// </summary>
	[Serializable]
	class ChefScreenDetails
	{
		[SerializeField]
		public GameObject[] m_TotalRingsObj;

		[SerializeField]
		public GameObject m_FullScreen;
	}


	/// <summary>
	/// Restores the generic localized title in white; SelectChefButton and SetForUpgradeUI replace
	/// it with a chef name.
	/// </summary>
	void InitializeText()
	{
		m_ChefsText.text = RYLocalizationManager.SharedInstance().getLocalizedString("chefs");
		m_ChefsText.color = Color.white;
        mSpecialOfferText.text = RYLocalizationManager.SharedInstance().getLocalizedString("special_chef");
	}

	//Button Mark value

	void setButtonMarkValue(int index, int chefId)
	{
		// Sets, and never clears, the mark flag for a button index; updateRingScreen clears all
		// flags first. The flag is set for a displayable chef that has not yet been opened once,
		// or whose upgrade level has been passed while its evolve level is under 5. Entries 0 and
		// 1 of the upgrade data are read as required stars and next level.
		List<int> chefUpgradeData = new List<int>();
		chefUpgradeData = RYUserConfigManager.SharedInstance().GetChefNextUpgradeLevel((ChefType)chefId);

		int nextChefLevel = chefUpgradeData[1];
		int requiredStars = chefUpgradeData[0];

		// For example, with 12 entries in LevelProgress, currentLevel is 13, so an availableLevel
		// of 10 and an evolve level of 3 set the mark.
		int currentLevel = RYUserConfigManager.SharedInstance().LevelProgress.Count + 1;
		int availableLevel = RYChefDetailManager.SharedInstance().GetChefUpgradeAvailableLevel(chefId, nextChefLevel, requiredStars);
		int evolveLevel = RYUserConfigManager.SharedInstance().GetChefEvolveLevel((ChefType)chefId);
		if (!mButtonsExclaMarkShow[index])
		{

			if (RYChefDetailManager.SharedInstance().CanDisplayChef(chefId))
			{
				if ((!RYUserConfigManager.SharedInstance().GetChefDisplayForOneTime(chefId)) || (currentLevel > availableLevel && evolveLevel < 5))
				{
					mButtonsExclaMarkShow[index] = true;
				}
			}

		}
	}

	void updateExclamationMark(int chefId, IngredientsType ingredientType)
	{
		// Maps a category to its button index in the same order as GetSelectIngredientButtonIndex.
		switch (ingredientType)
		{
			case IngredientsType.eSpices:
				setButtonMarkValue(0, chefId);

				break;
			case IngredientsType.eFruits:
				setButtonMarkValue(1, chefId);

				break;
			case IngredientsType.eVeggies:
				setButtonMarkValue(2, chefId);

				break;
			case IngredientsType.eMilkProducts:
				setButtonMarkValue(3, chefId);

				break;
			case IngredientsType.eMeat:
				setButtonMarkValue(4, chefId);

				break;
		}
	}

	void setExclamationMark()
	{
		for (int i = 0; i < m_IngradientButtons.Length; i++)
		{
			m_IngradientButtonsExclaMarks[i].SetActive(mButtonsExclaMarkShow[i]);
		}
	}

	/// <summary>
	/// Fades the frame colors to the current category over screenSwitchTime and hides the back
	/// button, which only shows once a chef is open.
	/// </summary>
	void updateCommonScreen()
	{
		m_BorderShadowImg.DOColor(RYColorDataManager.SharedInstance().GetChefScreenDotPatternColor(CurrentIngredientType), screenSwitchTime);
		m_UpperBarImg.DOColor(RYColorDataManager.SharedInstance().GetChefScreenCardPanelColor(CurrentIngredientType), screenSwitchTime);
		mGradientColor.DOColor(RYColorDataManager.SharedInstance().GetChefScreenGradientColor(CurrentIngredientType), screenSwitchTime);
		m_SepratorImg.DOColor(RYColorDataManager.SharedInstance().GetCardBasePanelColor(CurrentIngredientType), screenSwitchTime);
		UpdateBackButtonState(false);

	}

	public void UpdateBackButtonState(bool status)
	{
		m_BackButtonObj.SetActive(status);
	}

	/// <summary>
	/// Rebuilds the chef list for the current category and the marks for all categories, then fills
	/// the rings of currentScreen. Chefs that cannot be displayed get the lock sprite, and rings
	/// beyond the end of the list show coming-soon data. loadingIndex restarts so that Update
	/// preloads the new list.
	/// </summary>
	void updateRingScreen()
	{
		List<int> allChefIdList = RYChefDetailManager.SharedInstance().GetAllChefIds();
		SameIngredientChifIds = new List<SameIngredientData>();
        loadingIndex = 0;

		for (int i = 0; i < mButtonsExclaMarkShow.Length; i++)
		{
			mButtonsExclaMarkShow[i] = false;
		}

		for (int j = 0; j < allChefIdList.Count; j++)
		{
			// Every chef is checked for exclamation marks, not only the chefs of the current
			// category.
			IngredientsType tempIngredientType = (IngredientsType)Convert.ToInt16(RYChefDetailManager.SharedInstance().GetChefDataFromParam(allChefIdList[j], ChefParam.eIngredientType));
			if (tempIngredientType == CurrentIngredientType)
			{

				bool isSpecial = false;
				ChefSpecialType tempchefType = (ChefSpecialType)Convert.ToInt32(RYChefDetailManager.SharedInstance().GetChefDataFromParam(allChefIdList[j], ChefParam.eChefSpecialType));
				if (tempchefType == ChefSpecialType.eSpecial)
				{
					isSpecial = true;
				}

				if (RYChefDetailManager.SharedInstance().CanDisplayChef(allChefIdList[j]))
				{
					SameIngredientChifIds.Add(new SameIngredientData(allChefIdList[j], true, m_UnlockRingSprite, isSpecial));
				}
				else
				{
					SameIngredientChifIds.Add(new SameIngredientData(allChefIdList[j], false, m_LockRingSprite, isSpecial));
				}
			}


			updateExclamationMark(allChefIdList[j], tempIngredientType);
			// Runs once per chef, so the marks reflect all chefs by the end of the loop.
			setExclamationMark();
		}


        // Rings are filled in ascending unlock level, so ring 0 holds the chef with the lowest
        // unlock level.
        SameIngredientChifIds = SortAccordingUnlockLevel(SameIngredientChifIds);
		for (int i = 0; i < chefScreenDetails[currentScreen].m_TotalRingsObj.Length; i++)
		{
			RYRingController tempRing = chefScreenDetails[currentScreen].m_TotalRingsObj[i].GetComponent<RYRingController>();

			if (i < SameIngredientChifIds.Count)
			{
				tempRing.SetRingData(SameIngredientChifIds[i].ringSprite, SameIngredientChifIds[i].isUnlock
				, SameIngredientChifIds[i].chefId, SameIngredientChifIds[i].isSpecialChef, CurrentIngredientType, m_spineDefaultMat, m_grayScaleMat);
			}
			else
			{
				tempRing.SetCommingSoonData(m_LockRingSprite);
			}




		}
	}


	/// <summary>
	/// Orders chefs by ascending unlock level through a map from level to chef; for example, levels
	/// 30, 10, 20 come back as 10, 20, 30. Two chefs with the same unlock level would make
	/// Dictionary.Add throw, so unlock levels within one category must be distinct.
	/// </summary>
	List<SameIngredientData> SortAccordingUnlockLevel(List<SameIngredientData> SameIngredientChifIds)
	{
        List<SameIngredientData> newSameIngredientChifIds = new List<SameIngredientData>();
        List<int> chefUnLockLevel = new List<int>();
        Dictionary<int, SameIngredientData> unlockLevelWithData = new Dictionary<int, SameIngredientData>();

        for (int i = 0; i < SameIngredientChifIds.Count; i++)
        {
            int unlockLevel = Convert.ToInt32(RYChefDetailManager.SharedInstance().GetChefDataFromParam(SameIngredientChifIds[i].chefId, ChefParam.eChefUnlockLevel));
            chefUnLockLevel.Add(unlockLevel);
            unlockLevelWithData.Add(unlockLevel, SameIngredientChifIds[i]);
        }

        chefUnLockLevel.Sort();

        for (int i = 0; i < chefUnLockLevel.Count; i++)
        {
            newSameIngredientChifIds.Add(unlockLevelWithData[chefUnLockLevel[i]]);
        }

        chefUnLockLevel.Clear();
        unlockLevelWithData.Clear();

        return newSameIngredientChifIds;
	}


	public void OnPressedCloseButton(bool isChefClosed)
	{
		// The tap sound plays even when a running upgrade animation or tutorial refuses the close.
		RYSoundManager.SharedInstance().PlaySFX(AudioClips.sx_ui_default_tap_01);
		if (mChefUpgradeUI.IsAnimationRunning())
		{
			return;
		}
		if (mTutorialExecuting)
		{
			return;
		}

		// Turns back on the environment camera that OnDialogueEntryAnimationCompleted turned off,
		// and clears the category and preload state.
		RYEnvtCamController.SharedInstance().setCameraActiveState(true);
		ResetChefScreen(true);
		hasTutCheckBegan = false;
		// Screens opened from a level-fail path go to the level map through SwitchToLevelMap
		// instead of returning with callback data.
		if (isFromLevelFailReminderScreen)
		{
			PlayerPrefs.SetInt("SetValue", 1);
			RYUserInterfaceManager.SharedInstance().SetCommonSplashActive(true);
			StartCoroutine(SwitchToLevelMap());

		}
		else
		{


			Dictionary<string, object> otherData = new Dictionary<string, object>();

			// Ads_Display is 0 when isChefClosed is true and 1 otherwise; Chef_id carries mChefId
			// in the close callback data.
			if (isChefClosed)
			{
				otherData["Ads_Display"] = 0;
			}
			else
			{
				otherData["Ads_Display"] = 1;
			}

			otherData["Chef_id"] = mChefId;
			UserInterfaceCommunicationData popCloseData = new UserInterfaceCommunicationData(UI_STATE, AlertStatus.eNuetral, otherData);
			SetPopUpCloseCallbackData(popCloseData);
            base.OnBackButtonClick();

		}





		// Set by the final tutorial steps, so the level map gets PrePointerChecks after the close.
		// Any exception during the lookup leaves tempLevelMap null and the call is skipped.
		if (isScreenCloseThroughTutorial)
		{
			isScreenCloseThroughTutorial = false;
			RYLevelMapScreen tempLevelMap = null;
			try
			{
				tempLevelMap =
					RYUserInterfaceManager.SharedInstance().GetAnyUSerInterfaceInHierarchy(UserInterfaceStates.LevelMap).gameObject.GetComponent<RYLevelMapScreen>();
			}
			catch { }

			if (tempLevelMap != null)
			{
				tempLevelMap.PrePointerChecks();
			}

		}
	}

	/// <summary>
	/// Waits one frame after the splash is turned on, then shows the level map and closes this
	/// screen.
	/// </summary>
	IEnumerator SwitchToLevelMap()
	{
		yield return null;
		RYUserInterfaceManager.SharedInstance().DisplayUserInterface(UserInterfaceStates.LevelMap);

		base.OnBackButtonClick();

		yield return null;
	}

	/// <summary>
	/// Steps back one level. From the upgrade view, or from an info view opened by bypass, it
	/// returns to the ring list of the current category; from a normal info view it returns to the
	/// upgrade view through OnInfoButtonClicked. The special offer tag is hidden before the guards,
	/// so it hides even when the back press is refused.
	/// </summary>
	public void OnClickBackButton()
	{
		mSpecialOffer.transform.localScale = Vector3.zero;
		mSpecialOffer.SetActive(false);

		if (mChefUpgradeUI.IsAnimationRunning())
		{
			return;
		}
		if (mTutorialExecuting)
		{
			return;
		}

		RYSoundManager.SharedInstance().PlaySFX(AudioClips.sx_ui_default_tap_01);

		if (mChefUpgradeUI.gameObject.activeSelf)
		{
			mChefInfoUI.gameObject.SetActive(false);
			mChefUpgradeUI.gameObject.SetActive(false);
			ResetChefScreen(false);
		}
		else if (mChefInfoUI.gameObject.activeSelf)
		{
			if (mChefInfoUI.IS_BYPASS)
			{
				mChefInfoUI.gameObject.SetActive(false);
				mChefUpgradeUI.gameObject.SetActive(false);
				ResetChefScreen(false);
			}
			else
			{
				mChefInfoUI.OnInfoButtonClicked();
				mChefUpgradeUI.KillAllTweens();
			}
		}

		if (mTutorialExecuting)
		{
			return;
		}
	}

	/// <summary>
	/// Back input follows the on-screen back button when it is visible and otherwise closes the
	/// screen.
	/// </summary>
	public override void OnBackButtonClick()
	{
		if (m_BackButtonObj.activeSelf)
		{
			OnClickBackButton();
		}
		else
		{
			OnPressedCloseButton(false);
		}
	}


	/// <summary>
	/// After a pop-up on top closes, ring clicks stay off until tutorials are checked again, and
	/// the special offer tag returns to full scale without the entry tween.
	/// </summary>
	public override void OnPopUpClosed(UserInterfaceCommunicationData inData)
	{
		mCanAllowClickforRing = false;
		hasTutCheckBegan = false;

		mChefUpgradeUI.OnPopUpClosed();
		mChefInfoUI.OnPopClosed();

		base.OnPopUpClosed(inData);

		StartCoroutine(CheckForTutorials());
		mSpecialOffer.transform.localScale = Vector3.one;

	}

	/// <summary>
	/// Kills the tag's scale tween without completing it, so the OnComplete that starts the
	/// confetti does not run.
	/// </summary>
	public void HideSpecialOfferTag()
	{
		mSpecialOffer.transform.DOKill(false);
		mSpecialOffer.transform.localScale = Vector3.zero;
	}

	/// <summary>
	/// Closes the chef views, stops their tweens and restores every ring on the current panel. With
	/// isPressClosed it forgets the category and the preload record so that the next open starts
	/// over; otherwise it redraws the current category in place.
	/// </summary>
	void ResetChefScreen(bool isPressClosed)
	{

		mChefUpgradeUI.gameObject.SetActive(false);
		mChefInfoUI.gameObject.SetActive(false);
		mChefUpgradeUI.KillAllTweens();
		mChefInfoUI.KillAllTweens();

		isUpdate = false;
		isChefSelected = false;
		for (int i = 0; i < chefScreenDetails[currentScreen].m_TotalRingsObj.Length; i++)
		{
			chefScreenDetails[currentScreen].m_TotalRingsObj[i].transform.DOKill(false);
			RYRingController tempRing = chefScreenDetails[currentScreen].m_TotalRingsObj[i].GetComponent<RYRingController>();
			tempRing.ScaleRing(Vector3.one, 0f);
			tempRing.ResetRingController();
		}

		for (int i = 0; i < m_IngradientButtons.Length; i++)
		{
			m_IngradientButtons[i].transform.DOKill(false);
		}

		screenSwitchTime = 0f;

		if (isPressClosed)
		{
			// eNone makes GetSelectIngredientButtonIndex return −1, so the next category click
			// slides with direction 1.
			CurrentIngredientType = IngredientsType.eNone;
            loadingIndex = 0;
            chefLoadingDictionary.Clear();
		}
		else
		{
			m_ChefsText.text = RYLocalizationManager.SharedInstance().getLocalizedString("chefs");
			m_ChefsText.color = Color.white;
			updateButtons(GetSelectIngredientButtonIndex());
			// screenSwitchTime was just set to 0, so the redraw appears at once.
			updateScreens(1);
		}
	}


	/// <summary>
	/// Flips between the two panels and returns the new index.
	/// </summary>
	int getNextScreen()
	{
		if (currentScreen == 0)
		{
			currentScreen = 1;
		}
		else
		{
			currentScreen = 0;
		}

		return currentScreen;
	}


	/// <summary>
	/// Selects a category: it switches to the idle panel, fills it and slides it in. Outside init,
	/// and unless in auto-upgrade mode, it does nothing during a tutorial, during the tutorial
	/// check or while a chef is open. Direction is −1 when the new button lies left of the old one,
	/// for example veggies (2) to spices (0); from eNone (−1) it is always 1.
	/// </summary>
	void ClickButton(IngredientsType type, bool isFromInit = false)
	{

		bool hasTutTriggerBegan;
		if (!isFromInit)
		{
			hasTutTriggerBegan = false;
			hasTutTriggerBegan = hasTutCheckBegan;
			if (!mFromAutoUpgrade)
			{
				if (mTutorialExecuting || hasTutTriggerBegan || isChefSelected)
				{
					return;
				}
			}
		}
		rectTrans[0].gameObject.SetActive(true);
		rectTrans[1].gameObject.SetActive(true);

		isScreenMoving = true;
		isUpdate = false;

		int prevIndex = GetSelectIngredientButtonIndex();

		// The type must be set before updateButtons and updateScreens, which read it.
		SetCurrentIngredientType(type);
		int currentIndex = GetSelectIngredientButtonIndex();
		int direction = 1;

		if (currentIndex < prevIndex)
		{
			direction = -1;
		}
		updateButtons(currentIndex);
		// Flipping first makes updateRingScreen fill the panel that is about to slide in.
		getNextScreen();

		updateScreens(direction);
	}

	/// <summary>
	/// Each colored button maps to one category and ignores a click on the category already shown.
	/// </summary>
	public void OnClickGreenButton(bool isFromInit = false)
	{
		if (CurrentIngredientType != IngredientsType.eVeggies)
		{
			ClickButton(IngredientsType.eVeggies, isFromInit);
		}
	}

	public void OnClickYellowButton()
	{
		if (CurrentIngredientType != IngredientsType.eMilkProducts)
		{
			ClickButton(IngredientsType.eMilkProducts);
		}
	}

	public void OnClickRedButton(bool isFromInit = false)
	{
		if (CurrentIngredientType != IngredientsType.eFruits)
		{
			ClickButton(IngredientsType.eFruits, isFromInit);
		}
	}

	public void OnClickBrownButton()
	{
		if (CurrentIngredientType != IngredientsType.eSpices)
		{
			ClickButton(IngredientsType.eSpices);
		}
	}

	public void OnClickPinkButton()
	{
		if (CurrentIngredientType != IngredientsType.eMeat)
		{
			ClickButton(IngredientsType.eMeat);
		}
	}




	/// <summary>
	/// Returns −1 for eNone and for any type outside the five categories.
	/// </summary>
	int GetSelectIngredientButtonIndex()
	{
		int index = -1;
		switch (CurrentIngredientType)
		{
			case IngredientsType.eSpices:
				index = 0;
				break;
			case IngredientsType.eFruits:
				index = 1;
				break;
			case IngredientsType.eVeggies:
				index = 2;
				break;
			case IngredientsType.eMilkProducts:
				index = 3;
				break;
			case IngredientsType.eMeat:
				index = 4;
				break;
		}
		return index;
	}

	/// <summary>
	/// Scales the selected button to largeSize and the rest to smallSize, then places them left to
	/// right, each advanced by its pixel width plus a 7-pixel gap. With index 2, the x positions
	/// are −477.68, −295.88, −114.08, 113.72 and 295.52. An index of −1 leaves every button small.
	/// </summary>
	void updateButtons(int index)
	{

		int i = 0;
		for (i = 0; i < m_IngradientButtons.Length; i++)
		{
			if (i == index)
			{
				m_IngradientButtons[i].transform.localScale = new Vector3(largeSize, largeSize, largeSize);
			}
			else
			{
				m_IngradientButtons[i].transform.localScale = new Vector3(smallSize, smallSize, smallSize);
			}
		}

		float pixelXPos = 0;

		for (int j = 0; j < m_IngradientButtons.Length; j++)
		{
			if (j == 0)
			{
				m_IngradientButtons[j].GetComponent<RectTransform>().localPosition = new Vector3(firstXPos, firstYPos, 0f);
				pixelXPos = firstXPos;
			}
			else
			{
				m_IngradientButtons[j].GetComponent<RectTransform>().localPosition = new Vector3(pixelXPos, firstYPos, 0f);
			}

			float pixel = smallPixelSize;
			if (j == index)
			{
				pixel = largePixelSize;
			}

			pixelXPos = pixelXPos + pixel + 7f;

		}
	}

	/// <summary>
	/// Shrinks the scale of the listed chef ids only on screens narrower than 0.67 width to height.
	/// For example, 1080×1920 gives 0.5625, so chef 221 at scale 1 becomes 0.75. Other ids and
	/// wider screens keep prevScale.
	/// </summary>
	public float GetAdjustScaleValue(float prevScale, int chefId)
	{

		float finalScale = prevScale;
		float aspectRatio = (float)Screen.width / (float)Screen.height;
		if (aspectRatio < 0.67f)
		{
			switch (chefId)
			{
				case 221:
					finalScale = prevScale * 75f / 100;
					break;
				case 223:
					finalScale = prevScale * 82f / 100;
					break;
				case 207:
					finalScale = prevScale * 84f / 100;
					break;
				case 205:
					finalScale = prevScale * 85f / 100;
					break;
				case 213:
					finalScale = prevScale * 84f / 100;
					break;
				case 201:
					finalScale = prevScale * 88f / 100;
					break;

				case 217:
					finalScale = prevScale * 88f / 100;
					break;
				case 208:
					finalScale = prevScale * 80f / 100;
					break;
				case 210:
					finalScale = prevScale * 75f / 100;
					break;
				case 220:
					finalScale = prevScale * 78f / 100;
					break;
				case 202:
					finalScale = prevScale * 85f / 100;
					break;
				case 216:
					finalScale = prevScale * 88f / 100;
					break;
				case 212:
					finalScale = prevScale * 76f / 100;
					break;

				case 218:
					finalScale = prevScale * 78f / 100;
					break;
				case 209:
					finalScale = prevScale * 78f / 100;
					break;
				case 214:
					finalScale = prevScale * 74f / 100;
					break;
				case 206:
					finalScale = prevScale * 84f / 100;
					break;

				case 203:
					finalScale = prevScale * 82f / 100;
					break;
				case 211:
					finalScale = prevScale * 84f / 100;
					break;
				case 215:
					finalScale = prevScale * 82f / 100;
					break;
				case 222:
					finalScale = prevScale * 76f / 100;
					break;

				case 219:
					finalScale = prevScale * 84f / 100;
					break;
				case 227:
					finalScale = prevScale * 78f / 100;
					break;
			}
		}

		return finalScale;

	}

	/// <summary>
	/// Shows one chef directly in upgrade view: frame colors for its category, its localized name
	/// as the title, the direct upgrade background, then the upgrade UI and its idle chef. The back
	/// button stays hidden because there is no ring list to return to.
	/// </summary>
	void SetForUpgradeUI(int chefId, IngredientsType inType)
	{
		m_BorderShadowImg.DOColor(RYColorDataManager.SharedInstance().GetChefScreenDotPatternColor(inType), screenSwitchTime);
		m_UpperBarImg.DOColor(RYColorDataManager.SharedInstance().GetChefScreenCardPanelColor(inType), screenSwitchTime);
		mGradientColor.DOColor(RYColorDataManager.SharedInstance().GetChefScreenGradientColor(inType), screenSwitchTime);
		m_SepratorImg.DOColor(RYColorDataManager.SharedInstance().GetCardBasePanelColor(inType), screenSwitchTime);
		UpdateBackButtonState(false);
		m_ChefsText.text = RYLocalizationManager.SharedInstance().getLocalizedString(RYChefDetailManager.SharedInstance().GetChefDataFromParam(chefId, ChefParam.eChefName).ToString());
		m_ChefsText.color = RYColorDataManager.SharedInstance().GetChefScreenTextColor(inType);

		mDirectUpgradeUIBg.color = RYColorDataManager.SharedInstance().GetChefScreenDotPatternColor(inType);
		mDirectUpgradeUIBg.gameObject.SetActive(true);

		mChefUpgradeUI.InitializeScreen(chefId, inType);
		mChefUpgradeUI.CenterImageAnimated(false);
		FinishIdleAnimationChef();

		m_BackButtonObj.gameObject.SetActive(false);
	}



	/// <summary>
	/// Handles a chosen ring. It titles the screen with the chef's name, opens the upgrade UI for
	/// that chef, shrinks the other rings to zero over 0.08 s and flattens the category buttons'
	/// height to 0 over 0.2 s.
	/// </summary>
	public void SelectChefButton(int index, int ChefId, GameObject m_ChefSpineObj, bool isSpecialChef, bool isChefPurchesed, bool isBypass)
	{
		isUpdate = false;
		isChefSelected = true;
		m_ChefsText.text = RYLocalizationManager.SharedInstance().getLocalizedString(RYChefDetailManager.SharedInstance().GetChefDataFromParam(ChefId, ChefParam.eChefName).ToString());
		m_ChefsText.color = RYColorDataManager.SharedInstance().GetChefScreenTextColor(CurrentIngredientType);

		mChefUpgradeUI.InitializeScreen(ChefId, CurrentIngredientType, isBypass);

		for (int i = 0; i < chefScreenDetails[currentScreen].m_TotalRingsObj.Length; i++)
		{
			if (i != index)
			{

				chefScreenDetails[currentScreen].m_TotalRingsObj[i].GetComponent<RYRingController>().ScaleRing(Vector3.zero, .08f, true);

			}
		}

		for (int i = 0; i < m_IngradientButtons.Length; i++)
		{
			m_IngradientButtons[i].transform.DOScale(new Vector3(normalVectorSize, 0f, normalVectorSize), .2f);
		}







		OnClickingChefCellInTutorials();


		// Marking the chef as displayed once removes the not-yet-opened reason for its exclamation
		// mark.
		RYUserConfigManager.SharedInstance().SetChefDisplayForOneTime(ChefId);

	}



	/// <summary>
	/// Returns the world position for the chef animation: the info anchor, the full-center anchor
	/// at evolve level 5 or more, or otherwise the center anchor lowered per device. If both device
	/// checks pass, the two offsets add up to 0.73.
	/// </summary>
	public Vector3 GetChefPossition(bool isInfoScreenPos, int ChefId)
	{
		Vector3 chefAnimPos;
        int chefEvolveLevel = RYUserConfigManager.SharedInstance().GetChefEvolveLevel((ChefType)ChefId);
		if (isInfoScreenPos)
		{
			chefAnimPos = mCenterInfoAnimPosition.position;
		}
		else
		{
			if(chefEvolveLevel >= 5)
            {
                chefAnimPos = mFullCenterChefAnim.position;
            }
            else
            {
                chefAnimPos = mCenterAnimPosition.position;
                if (RYUtilities.IsDeviceIPhoneX())
                {
                    chefAnimPos.y = chefAnimPos.y - 0.43f;
                }
                if (RYUtilities.IsHighDisplayAndroidDevice())
                {

                    chefAnimPos.y = chefAnimPos.y - 0.3f;
                }
            }
		}

		return chefAnimPos;
	}
	/// <summary>
	/// Runs when the chef has reached its place. It shows the back button and, for a chef that is
	/// not unlocked, grows the special offer tag over 1 s after a 0.5 s delay, then plays both
	/// confetti systems.
	/// </summary>
	public void FinishChefMove(bool isByPassToInfoScreen)
	{
		m_BackButtonObj.gameObject.SetActive(true);
		if (!RYChefDetailManager.SharedInstance().IsCharacterUnlocked(mChefUpgradeUI.CURRENT_CHEF))
		{
			mSpecialOffer.SetActive(true);
			mSpecialOffer.transform.DOScale(new Vector3(1f, 1f, 1f), 1f).SetEase(Ease.OutExpo).SetDelay(0.5f).OnComplete(() =>
			{
				confittiLeft.Play();
				confittiRight.Play();
			});

		}


		mChefUpgradeUI.CenterImageAnimated(isByPassToInfoScreen);
	}

	public void FinishIdleAnimationChef(bool isBypass = false)
	{
		mChefUpgradeUI.EnableCenterChef(isBypass);
	}

	

	public Image getSubUpgradeBaseImg()
	{
		return mDirectUpgradeUIBg;
	}

	public void ScaleAnim()
	{

	}
	public void HideCurrentChef()
	{

	}







	public override void OnDialogueEntryAnimationCompleted()
	{
		// The environment camera stays off while this screen is fully shown; OnPressedCloseButton
		// turns it back on.
		RYEnvtCamController.SharedInstance().setCameraActiveState(false);
		base.OnDialogueEntryAnimationCompleted();
		StartCoroutine(CheckForTutorials());
	}

	/// <summary>
	/// Resets per-open state, then reads the source screen from the communication data in two
	/// passes. The first pass sets the auto-upgrade and level-fail flags; the second handles the
	/// splash, game scene, pay gate and in-game team selection sources. For the auto-upgrade and
	/// game scene sources, mOtherData must be a dictionary with a "chef" key.
	/// </summary>
	public override void UpdateDetails(object data)
	{

		mDirectUpgradeUIBg.gameObject.SetActive(false);

		// Resets the home button to its default size and sprite; the team selection source below
		// swaps both.
		m_HomeButtonObj.GetComponent<RectTransform>().sizeDelta = new Vector2(160f,160f);
		m_HomeButtonObj.sprite = m_homeBtnImage;

		m_PayGateIndex.Clear();

		shouldcheckTut = true;
		mFromAutoUpgrade = false;
		mFromTeamSelectionInGame = false;
		m_autoClose = false;
        isFromLevelFailReminderScreen = false;
		if (data != null)
		{


			UserInterfaceCommunicationData tempData = data as UserInterfaceCommunicationData;

			UserInterfaceStates tempSourceState = tempData.mSourceState;
			switch (tempSourceState)
			{

				// mFromAutoUpgrade when skill - link , automanual
				case UserInterfaceStates.AutoChefUpgrade:
					mFromAutoUpgrade = true;
					Dictionary<string, object> tempOtherData = tempData.mOtherData as Dictionary<string, object>;
					mChefId = Convert.ToInt32(tempOtherData["chef"]);
					mState = (UserInterfaceStates)Convert.ToInt32(tempOtherData["ui"]);

					// Coming from the out-of-moves pop-up makes the close return to the level map.
					if (mState == UserInterfaceStates.OutOfMovesPopUp)
					{
						isFromLevelFailReminderScreen = true;
					}

					break;

				case UserInterfaceStates.LevelFailReminderScreen:

					isFromLevelFailReminderScreen = true;

					break;
			}

			switch (tempSourceState)
			{
				// from paygate directly 
				// Main purpose , chef locked and open Description Screen
				case UserInterfaceStates.SplashScreen:
					// This source skips the tutorial check, so CheckForTutorials only enables ring
					// clicks.
					shouldcheckTut = false;

					break;

				// from main game for leo evolving
				case UserInterfaceStates.GameScene:
					mFromAutoUpgrade = true;
					Dictionary<string, object> tempOtherData = tempData.mOtherData as Dictionary<string, object>;
					mChefId = Convert.ToInt32(tempOtherData["chef"]);
					break;

				// Description open after paygate popup
				case UserInterfaceStates.PayGate:
					if (tempData != null && tempData.mOtherData != null)
					{
						Dictionary<string, object> tempOtherDataA = tempData.mOtherData as Dictionary<string, object>;
						if (tempOtherDataA != null && tempOtherDataA.ContainsKey("chef"))
						{
							mFromAutoUpgrade = true;
							mChefId = Convert.ToInt32(tempOtherDataA["chef"]);
						}
					}
					break;

				// Team Selection Screen Inside Game Play
				case UserInterfaceStates.TeamSelectionInGameplay:

					// In this flow the home button becomes a larger close button.
					m_HomeButtonObj.GetComponent<RectTransform>().sizeDelta = new Vector2(185f,185f);
					m_HomeButtonObj.sprite = m_closeBtnImage;

					if (tempData != null && tempData.mOtherData != null)
					{
						Dictionary<string, object> tempOtherDataA = tempData.mOtherData as Dictionary<string, object>;
						//if chef intimation from Game Play to team selection to here to chef description
						if (tempOtherDataA != null && tempOtherDataA.ContainsKey("chef"))
						{
							mFromAutoUpgrade = true;
							mFromTeamSelectionInGame = true;
							mChefId = Convert.ToInt32(tempOtherDataA["chef"]);
						}
						//if after two consequetive level fail show evovle chef preview, from Game Play  to here to chef description
						if (tempOtherDataA != null && tempOtherDataA.ContainsKey("autoclose_after_evolve"))
						{
							m_autoClose = true;
						}
					}

					break;

			}
		}

	}

	// For Team Selection in Game Play Evolve Flow
	public IEnumerator AutoCloseRequestFromTeamSelcnInGame()
	{

		// Closes two seconds after the call, and only in the in-game team selection flow with the
		// autoclose key.
		if (mFromTeamSelectionInGame && m_autoClose)
		{
			yield return new WaitForSeconds(2f);
			OnPressedCloseButton(false);
		}

	}



	/// <summary>
	/// Hides both ring panels and every category button, then goes straight to the chef's upgrade
	/// view in the chef's own category.
	/// </summary>
	void FromAutoChefScreen()
	{
		int chefId = mChefId;

		IngredientsType chefIngradientType = (IngredientsType)System.Convert.ToInt32(RYChefDetailManager.SharedInstance().GetChefDataFromParam(chefId, ChefParam.eIngredientType));
		for (int i = 0; i < chefScreenDetails.Length; i++)
		{
			chefScreenDetails[i].m_FullScreen.gameObject.SetActive(false);
		}
		for (int i = 0; i < m_IngradientButtons.Length; i++)
		{
			m_IngradientButtons[i].gameObject.SetActive(false);
		}

		SetForUpgradeUI(chefId, chefIngradientType);


	}

    /// <summary>
    /// Closes when every pay gate condition index in m_PayGateIndex is met for the current level;
    /// for example, indexes 0 and 2 with statuses true, false, true close the screen. An empty list
    /// does nothing.
    /// </summary>
    public void CheckForPaygateAutoClose()
	{
		if(m_PayGateIndex.Count > 0)
		{
			// Each saved index must lie within the status list, which is indexed directly.
			List<bool> paygateItemAchieved = RYPayGateManager.SharedInstance().conditionsStatus(RYGamePlayer.SharedInstance().CURRENT_LEVEL);

			bool autoclose = true;
			for(int i = 0;i<m_PayGateIndex.Count;i++)
			{
				if(!paygateItemAchieved[m_PayGateIndex[i]])
				{
					autoclose = false;
					break;
				}
			}

			if(autoclose)
			{
				OnPressedCloseButton(false);
			}
		}
	}


	/// <summary>
	/// Starts the tutorial for the next level, waits 0.4 s, then enables ring clicks and sets up
	/// the current tutorial by id. Tutorials 201 and 281 move the first ring and its chef above the
	/// overlay, and 406 moves the upgrade button. Any other id leaves mTutorialExecuting as it was,
	/// and no current tutorial clears it.
	/// </summary>
	IEnumerator CheckForTutorials()
	{
		if (shouldcheckTut)
		{
			// hasTutCheckBegan keeps Update in preload mode and blocks category clicks until the
			// check ends.
			hasTutCheckBegan = true;
			RYTutorialManager.SharedInstance().InitiateTutorialForLevel(UserInterfaceStates.ChefDescriptionScreen, RYUserConfigManager.SharedInstance().LevelProgress.Count + 1);

			yield return new WaitForSeconds(0.4f);

			mCanAllowClickforRing = true;

			RYTutorialDetail currentTut = RYTutorialManager.SharedInstance().CURRENT_TUTORIAL;
			if (currentTut != null)
			{
				switch (currentTut.TUTORIAL_ID)
				{
					// 201:Leo unlock tut SEQ-2
					case 201:
						mTutorialExecuting = true;
						RYTutorialManager.SharedInstance().DisplayTheCurrentTutorial();
						if (chefScreenDetails[currentScreen].m_TotalRingsObj.Length > 0 &&
						chefScreenDetails[currentScreen].m_TotalRingsObj[0] != null)
						{

							// Raises the star balance to this upgrade cost when it is lower, so
							// the balance covers the cost the tutorial step shows.
							long spcValueForLeo = Convert.ToInt32(RYChefDetailManager.SharedInstance().GetChefUpgradeData((int)ChefType.eBob, ChefParam.eChefCurrencyValue, 0, 2));
							long userCurrentSPC = RYUserConfigManager.SharedInstance().GetUserBalance(CurrencyType.eStars);
							if (spcValueForLeo > userCurrentSPC)
							{
								RYUserConfigManager.SharedInstance().SetUserBalance(CurrencyType.eStars, spcValueForLeo, true);
							}

							// Moves the first ring and its spine under the tutorial overlay,
							// saving both locations for OnClickingChefCellInTutorials.
							Transform tempButton = chefScreenDetails[currentScreen].m_TotalRingsObj[0].transform;
							mButtonParent = tempButton.parent;
							mButtonIndex = tempButton.GetSiblingIndex();
							GameObject tempChefObj = chefScreenDetails[currentScreen].m_TotalRingsObj[0].GetComponent<RYRingController>().GetSpineObj();

							mChefSpineParent = tempChefObj.transform.parent;
							mChefSpineIndex = tempChefObj.transform.GetSiblingIndex();
							tempButton.SetParent(RYUserInterfaceManager.SharedInstance().mTutorials.transform);
							tempChefObj.transform.SetParent(RYUserInterfaceManager.SharedInstance().mTutorials.transform);
							RYUserInterfaceManager.SharedInstance().mTutorials.AnimateHand(tempButton.localPosition, TutorialHandAnimElements.eChefUpgradeScreenLeo);
						}
						break;
					// 281 bob unlock tut
					case 281:
						mTutorialExecuting = true;
						RYTutorialManager.SharedInstance().DisplayTheCurrentTutorial();
						if (chefScreenDetails[currentScreen].m_TotalRingsObj.Length > 0 &&
						chefScreenDetails[currentScreen].m_TotalRingsObj[0] != null)
						{

							long spcValueForLeo = Convert.ToInt32(RYChefDetailManager.SharedInstance().GetChefUpgradeData((int)ChefType.eLeo, ChefParam.eChefCurrencyValue, 0, 2));
							long userCurrentSPC = RYUserConfigManager.SharedInstance().GetUserBalance(CurrencyType.eStars);
							if (spcValueForLeo > userCurrentSPC)
							{
								RYUserConfigManager.SharedInstance().SetUserBalance(CurrencyType.eStars, spcValueForLeo, true);
							}

							Transform tempButton = chefScreenDetails[currentScreen].m_TotalRingsObj[0].transform;
							mButtonParent = tempButton.parent;
							mButtonIndex = tempButton.GetSiblingIndex();
							GameObject tempChefObj = chefScreenDetails[currentScreen].m_TotalRingsObj[0].GetComponent<RYRingController>().GetSpineObj();

							mChefSpineParent = tempChefObj.transform.parent;
							mChefSpineIndex = tempChefObj.transform.GetSiblingIndex();
							tempButton.SetParent(RYUserInterfaceManager.SharedInstance().mTutorials.transform);
							tempChefObj.transform.SetParent(RYUserInterfaceManager.SharedInstance().mTutorials.transform);
							RYUserInterfaceManager.SharedInstance().mTutorials.AnimateHand(tempButton.localPosition, TutorialHandAnimElements.eChefUpgradeScreenLeo);
						}
						break;

					// 406 Evolve Chef After Fail 2times
					case 406:

						// Shown only in the in-game team selection flow on the first failed
						// attempt with no replays; in every other case the tutorial ends without
						// being shown.
						if (mFromTeamSelectionInGame)
						{
							if (RYUserConfigManager.SharedInstance().getFailedAttemptCountForLevel(RYGamePlayer.SharedInstance().CURRENT_LEVEL) == 1
							&& RYUserConfigManager.SharedInstance().getReplayCount(RYGamePlayer.SharedInstance().CURRENT_LEVEL) == 0)
							{
								mTutorialExecuting = true;
								RYTutorialManager.SharedInstance().DisplayTheCurrentTutorial();
								RYUserInterfaceManager.SharedInstance().mTutorials.EnableOverlay(1f);
								mButtonParent = mChefUpgradeUI.GetUpgradeButton().transform.parent;
								mButtonIndex = mChefUpgradeUI.GetUpgradeButton().transform.GetSiblingIndex();
								mChefUpgradeUI.GetUpgradeButton().transform.SetParent(RYUserInterfaceManager.SharedInstance().mTutorials.transform);

                                RYUserInterfaceManager.SharedInstance().mTutorials.AnimateHand(new Vector3(200f, -800f, 0f), TutorialHandAnimElements.eChefEvolvChangeBtnChefUpgrade, null); 
							}
							else
							{
								RYTutorialManager.SharedInstance().EndTutorial(false);
								mTutorialExecuting = false;
							}
						}
						else
						{
							RYTutorialManager.SharedInstance().EndTutorial(false);
							mTutorialExecuting = false;
						}

						break;
				}
			}
			else
			{
				mTutorialExecuting = false;
			}

			hasTutCheckBegan = false;


		}
		else
		{
			mCanAllowClickforRing = true;
			mTutorialExecuting = false;
		}

	}

	/// <summary>
	/// Called from SelectChefButton. For tutorials 201 and 281 it advances the tutorial and puts
	/// the first ring and its spine back where CheckForTutorials saved them, so it needs that
	/// tutorial's lift to have happened first.
	/// </summary>
	public void OnClickingChefCellInTutorials()
	{
		if (RYTutorialManager.SharedInstance().CURRENT_TUTORIAL != null)
		{
			switch (RYTutorialManager.SharedInstance().CURRENT_TUTORIAL.TUTORIAL_ID)
			{
				// 201:Leo unlock tut SEQ-2
				case 201:
					RYTutorialManager.SharedInstance().TriggerCurrentTutorialExecuted();
					chefScreenDetails[currentScreen].m_TotalRingsObj[0].transform.SetParent(mButtonParent);
					chefScreenDetails[currentScreen].m_TotalRingsObj[0].transform.SetSiblingIndex(mButtonIndex);

					GameObject tempChefObj = chefScreenDetails[currentScreen].m_TotalRingsObj[0].GetComponent<RYRingController>().GetSpineObj();

					tempChefObj.transform.SetParent(mChefSpineParent);
					tempChefObj.transform.SetSiblingIndex(mChefSpineIndex);

					break;

				// Bob Unlock Tut
				case 281:
					RYTutorialManager.SharedInstance().TriggerCurrentTutorialExecuted();
					chefScreenDetails[currentScreen].m_TotalRingsObj[0].transform.SetParent(mButtonParent);
					chefScreenDetails[currentScreen].m_TotalRingsObj[0].transform.SetSiblingIndex(mButtonIndex);

					GameObject tempChefObj2 = chefScreenDetails[currentScreen].m_TotalRingsObj[0].GetComponent<RYRingController>().GetSpineObj();

					tempChefObj2.transform.SetParent(mChefSpineParent);
					tempChefObj2.transform.SetSiblingIndex(mChefSpineIndex);
					break;
			}
		}
	}

	/// <summary>
	/// Handles clicks on the forced tutorial overlay by tutorial id; the argument is not read.
	/// </summary>
	void OnForcedtutClicked(int f)
	{
		if (RYTutorialManager.SharedInstance().CURRENT_TUTORIAL != null)
		{
			switch (RYTutorialManager.SharedInstance().CURRENT_TUTORIAL.TUTORIAL_ID)
			{

				// SEQ-2 Focused to chef upgrade butto
				case 271:
					// Puts the chef back from the lift made in
					// TutorialAfterUpgradeScreenAnimation, advances to the next step, then lifts
					// the chef and the upgrade button again for that step.
					mChefUpgradeUI.GetChefForTut().transform.SetParent(mChefForTutParent);
					mChefUpgradeUI.GetChefForTut().transform.SetSiblingIndex(mChefIndex);
					RYTutorialManager.SharedInstance().TriggerCurrentTutorialExecuted();

					RYTutorialManager.SharedInstance().DisplayTheCurrentTutorial();

					mChefForTutParent = mChefUpgradeUI.GetChefForTut().transform.parent;
					mChefIndex = mChefUpgradeUI.GetChefForTut().transform.GetSiblingIndex();
					mChefUpgradeUI.GetChefForTut().transform.SetParent(RYUserInterfaceManager.SharedInstance().mTutorials.transform);
					mButtonParent = mChefUpgradeUI.GetUpgradeButton().transform.parent;
					mButtonIndex = mChefUpgradeUI.GetUpgradeButton().transform.GetSiblingIndex();
					mChefUpgradeUI.GetUpgradeButton().transform.SetParent(RYUserInterfaceManager.SharedInstance().mTutorials.transform);
					mChefUpgradeUI.GetChefForTut().transform.SetParent(RYUserInterfaceManager.SharedInstance().mTutorials.transform);

					mChefUpgradeUI.GetChefForTut().PlayChefAnimation(ChefAnimationStatus.eIdleAnim, true);

					RYUserInterfaceManager.SharedInstance().mTutorials.AnimateHand(mChefUpgradeUI.GetUpgradeButton().transform.localPosition, TutorialHandAnimElements.ChefUpgradeButton);

					break;

				// End Tut for Leo
				case 274:
					// Final step of a chef tutorial: it records completion, flags a tutorial close
					// so the level map gets PrePointerChecks, returns the chef and closes.
					mChefUpgradeUI.GetChefForTut().PlayChefAnimation(ChefAnimationStatus.eTutHappy, true);
					mTutorialExecuting = false;
					RYTutorialManager.SharedInstance().TriggerCurrentTutorialExecuted();
					isScreenCloseThroughTutorial = true;
					RYUserConfigManager.SharedInstance().SaveSkillcardTutorialCompleted(ChefType.eBob, 1);
					mChefUpgradeUI.GetChefForTut().transform.SetParent(mChefForTutParent);
					mChefUpgradeUI.GetChefForTut().transform.SetSiblingIndex(mChefIndex);
					OnPressedCloseButton(false);
					break;

				//End TUt for bob
				case 283:
					mChefUpgradeUI.GetChefForTut().PlayChefAnimation(ChefAnimationStatus.eTutHappy, true);
					mTutorialExecuting = false;
					RYTutorialManager.SharedInstance().TriggerCurrentTutorialExecuted();
					isScreenCloseThroughTutorial = true;
					RYUserConfigManager.SharedInstance().SaveSkillcardTutorialCompleted(ChefType.eLeo, 1);
					mChefUpgradeUI.GetChefForTut().transform.SetParent(mChefForTutParent);
					mChefUpgradeUI.GetChefForTut().transform.SetSiblingIndex(mChefIndex);
					OnPressedCloseButton(false);
					break;

				// Evolve Chef Upgrade Button Enable after the fail 2 times
				case 406:

					// Returns the upgrade button lifted in CheckForTutorials and unlocks input.
					mTutorialExecuting = false;
					mChefUpgradeUI.GetUpgradeButton().transform.SetParent(mButtonParent.transform);
					mChefUpgradeUI.GetUpgradeButton().transform.SetSiblingIndex(mButtonIndex);
					RYTutorialManager.SharedInstance().TriggerCurrentTutorialExecuted();

					break;
			}
		}

	}
	/// <summary>
	/// After a promote animation, tutorials 274 and 283 lift the chef above the overlay and play
	/// its booster animation; OnForcedtutClicked later puts the chef back.
	/// </summary>
	public void TutorialAfterPromoteAnimation()
	{
		if (RYTutorialManager.SharedInstance().CURRENT_TUTORIAL != null)
		{
			switch (RYTutorialManager.SharedInstance().CURRENT_TUTORIAL.TUTORIAL_ID)
			{
				// End Tut for Leo
				case 274:

					RYTutorialManager.SharedInstance().DisplayTheCurrentTutorial();
					mChefForTutParent = mChefUpgradeUI.GetChefForTut().transform.parent;
					mChefIndex = mChefUpgradeUI.GetChefForTut().transform.GetSiblingIndex();
					mChefUpgradeUI.GetChefForTut().transform.SetParent(RYUserInterfaceManager.SharedInstance().mTutorials.transform);

					mChefUpgradeUI.GetChefForTut().PlayChefAnimation(ChefAnimationStatus.eBoosterAnim, false);

					break;

				// Bob end Tut
				case 283:
					RYTutorialManager.SharedInstance().DisplayTheCurrentTutorial();
					mChefForTutParent = mChefUpgradeUI.GetChefForTut().transform.parent;
					mChefIndex = mChefUpgradeUI.GetChefForTut().transform.GetSiblingIndex();
					mChefUpgradeUI.GetChefForTut().transform.SetParent(RYUserInterfaceManager.SharedInstance().mTutorials.transform);

					mChefUpgradeUI.GetChefForTut().PlayChefAnimation(ChefAnimationStatus.eBoosterAnim, false);
					break;


			}
		}
	}

	/// <summary>
	/// After the upgrade view appears, 271 lifts the chef, and 282 also lifts the upgrade button
	/// and points the hand at it; OnForcedtutClicked or OnPromoteClicked restores them.
	/// </summary>
	public void TutorialAfterUpgradeScreenAnimation()
	{
		if (RYTutorialManager.SharedInstance().CURRENT_TUTORIAL != null)
		{
			switch (RYTutorialManager.SharedInstance().CURRENT_TUTORIAL.TUTORIAL_ID)
			{
				//Forced Tut while Upgrade View
				case 271:
					RYTutorialManager.SharedInstance().DisplayTheCurrentTutorial();

					mChefForTutParent = mChefUpgradeUI.GetChefForTut().transform.parent;
					mChefIndex = mChefUpgradeUI.GetChefForTut().transform.GetSiblingIndex();
					mChefUpgradeUI.GetChefForTut().transform.SetParent(RYUserInterfaceManager.SharedInstance().mTutorials.transform);

					break;

				//Evolve Tut while Upgrade View
				case 282:
					RYTutorialManager.SharedInstance().DisplayTheCurrentTutorial();

					mChefForTutParent = mChefUpgradeUI.GetChefForTut().transform.parent;
					mChefIndex = mChefUpgradeUI.GetChefForTut().transform.GetSiblingIndex();
					mChefUpgradeUI.GetChefForTut().transform.SetParent(RYUserInterfaceManager.SharedInstance().mTutorials.transform);

					mButtonParent = mChefUpgradeUI.GetUpgradeButton().transform.parent;
					mButtonIndex = mChefUpgradeUI.GetUpgradeButton().transform.GetSiblingIndex();
					mChefUpgradeUI.GetUpgradeButton().transform.SetParent(RYUserInterfaceManager.SharedInstance().mTutorials.transform);

					RYUserInterfaceManager.SharedInstance().mTutorials.AnimateHand(mChefUpgradeUI.GetUpgradeButton().transform.localPosition, TutorialHandAnimElements.ChefUpgradeButton);

					break;
			}
		}
	}

	/// <summary>
	/// Handles a promote press during a tutorial. For 273 and 282 it advances the tutorial, returns
	/// the upgrade button and chef to their saved places and stores that chef's upgrade cost under
	/// a PlayerPrefs key; for 406 it returns the button and unlocks input.
	/// </summary>
	public void OnPromoteClicked()
	{
		if (RYTutorialManager.SharedInstance().CURRENT_TUTORIAL != null)
		{

			switch (RYTutorialManager.SharedInstance().CURRENT_TUTORIAL.TUTORIAL_ID)
			{
				//At Forced tut Chef upgrade
				case 273:
					RYTutorialManager.SharedInstance().TriggerCurrentTutorialExecuted();
					mChefUpgradeUI.GetUpgradeButton().transform.SetParent(mButtonParent.transform);
					mChefUpgradeUI.GetUpgradeButton().transform.SetSiblingIndex(mButtonIndex);
					mChefUpgradeUI.GetChefForTut().transform.SetParent(mChefForTutParent);
					mChefUpgradeUI.GetChefForTut().transform.SetSiblingIndex(mChefIndex);
					PlayerPrefs.SetInt("tutorial_bob", Convert.ToInt32(RYChefDetailManager.SharedInstance().GetChefUpgradeData((int)ChefType.eBob, ChefParam.eChefCurrencyValue, 0, 2)));

					break;

				//Chef Evolve Tut in Upgrade View mode
				case 282:
					RYTutorialManager.SharedInstance().TriggerCurrentTutorialExecuted();
					mChefUpgradeUI.GetUpgradeButton().transform.SetParent(mButtonParent.transform);
					mChefUpgradeUI.GetUpgradeButton().transform.SetSiblingIndex(mButtonIndex);
					mChefUpgradeUI.GetChefForTut().transform.SetParent(mChefForTutParent);
					mChefUpgradeUI.GetChefForTut().transform.SetSiblingIndex(mChefIndex);
					PlayerPrefs.SetInt("tutorial_leo", Convert.ToInt32(RYChefDetailManager.SharedInstance().GetChefUpgradeData((int)ChefType.eLeo, ChefParam.eChefCurrencyValue, 0, 2)));

					break;

				// Evolve Tut After Fail 2 Times
				case 406:
					mTutorialExecuting = false;
					mChefUpgradeUI.GetUpgradeButton().transform.SetParent(mButtonParent.transform);
					mChefUpgradeUI.GetUpgradeButton().transform.SetSiblingIndex(mButtonIndex);
					RYTutorialManager.SharedInstance().TriggerCurrentTutorialExecuted();
					break;
			}

		}
	}
}
