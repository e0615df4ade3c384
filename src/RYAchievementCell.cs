/*
 * Builds one row of an achievement list and lets the player claim its reward. InitializeCell
 * stores the id and sets the goal image, then calls setMedels, which caches the achieved and
 * claimed counts and the stage count. It then calls setStageData, which reads those cached values
 * to show either a finished row or the first unclaimed stage with its reward, description and
 * progress bar. setButtonStatus keeps m_availableToClaim in step with the button look. The pointer
 * handlers send a release to OnClickClaim, which records the claim, credits gold and calls
 * InitializeCell again so the row moves on to the next stage.
 */
using UnityEngine;
using System.Collections.Generic;
using System;
using TMPro;
using DG.Tweening;
using UnityEngine.UI;
using Remy;

public partial class RYAchievementCell : MonoBehaviour
{

	[SerializeField]
	private TextMeshProUGUI m_StageNameText;
	[SerializeField]
	private TextMeshProUGUI m_DiscriptionText;
	[SerializeField]
	private TextMeshProUGUI m_RewardCountText;
	[SerializeField]
	private TextMeshProUGUI m_RewardClaimText;
	[SerializeField]
	private Material m_grayScaleMaterial;

	[SerializeField]
	private Image m_RewardImageIcon;
	[SerializeField]
	private Sprite m_SingleGold;
	[SerializeField]
	private Sprite m_MultipleGold;

	[SerializeField]
	private Image m_ButtonImg;
	[SerializeField]
	private Sprite m_GreenButton;
	[SerializeField]
	private Sprite m_PinkButton;

	[SerializeField]
	Image m_Medal_Pos1;
	[SerializeField]
	Image m_Medal_Pos2;
	[SerializeField]
	Image m_Medal_Pos3;

	[SerializeField]
	Image m_CompleateImg;
	[SerializeField]
	Image m_AchievementImg;
	[SerializeField]
	Image m_AchievementFillImg;

	[SerializeField]
	Sprite m_MedalSpriteNull;
	[SerializeField]
	Sprite m_MedalSpriteB;
	[SerializeField]
	Sprite m_MedalSpriteS;
	[SerializeField]
	Sprite m_MedalSpriteG;

	/// <summary>
	/// Filled by setMedels and read by setStageData and OnClickClaim; the claimed count is also the
	/// index of the stage entry the row shows.
	/// </summary>
	AchievedAndClaimedStruct achievedAndClaimedStruct;

	AchievementId myAchievementId;
	int totalStageCount;

	/// <summary>
	/// Set only in the in-progress branch of setStageData; OnClickClaim credits rewardCount as gold
	/// bars.
	/// </summary>
	RewardTypes rewardType;
	int rewardCount;

	private string mCurrentUrl = string.Empty;
	/// <summary>
	/// Set when the pointer enters and cleared when it leaves or is released, so a release only
	/// counts as a tap if the pointer stayed over the cell.
	/// </summary>
	bool isClickEnabled = false;

	public AchievementId ACHIEVEMENT_ID {
		get {
			return this.myAchievementId;
		}
	}

	public void InitializeCell(AchievementId achievementId)
	{
		myAchievementId = achievementId;

		m_AchievementImg.sprite = RYAchievementManager.SharedInstance().GetAchievementGoalSprite(myAchievementId);
		// setMedels must run first because it fills achievedAndClaimedStruct and totalStageCount,
		// which setStageData reads.
		setMedels();
		setStageData();
	}

	private void setMedels() {
		achievedAndClaimedStruct = RYAchievementManager.SharedInstance().GetAchievedAndClaimedCount(myAchievementId);

		totalStageCount = RYAchievementDetailManager.SharedInstance().GetTotalStageCount((int)myAchievementId);
		// The number of visible slots equals the stage count, and earned medals fill from slot 1.
		// With 3 stages the order is bronze, silver, gold; with 2 it is silver, gold; with 1 it is
		// gold only. For example, 3 stages with 2 achieved shows bronze, silver, empty. An
		// achieved count outside the listed cases leaves the sprites unchanged, and a stage count
		// other than 1 to 3 changes nothing.
		switch (totalStageCount) {
		case 1:
			m_Medal_Pos1.gameObject.SetActive(true);
			m_Medal_Pos2.gameObject.SetActive(false);
			m_Medal_Pos3.gameObject.SetActive(false);

			switch (achievedAndClaimedStruct.AchievedCountPerAchievement) {
			case 0:
				m_Medal_Pos1.sprite = m_MedalSpriteNull;
				break;
			case 1:
				m_Medal_Pos1.sprite = m_MedalSpriteG;
				break;
			}
			break;
		case 2:
			m_Medal_Pos1.gameObject.SetActive(true);
			m_Medal_Pos2.gameObject.SetActive(true);
			m_Medal_Pos3.gameObject.SetActive(false);

			switch (achievedAndClaimedStruct.AchievedCountPerAchievement) {
			case 0:
				m_Medal_Pos1.sprite = m_MedalSpriteNull;
				m_Medal_Pos2.sprite = m_MedalSpriteNull;
				break;
			case 1:
				m_Medal_Pos1.sprite = m_MedalSpriteS;
				m_Medal_Pos2.sprite = m_MedalSpriteNull;
				break;
			case 2:
				m_Medal_Pos1.sprite = m_MedalSpriteS;
				m_Medal_Pos2.sprite = m_MedalSpriteG;
				break;

			}
			break;
		case 3:
			m_Medal_Pos1.gameObject.SetActive(true);
			m_Medal_Pos2.gameObject.SetActive(true);
			m_Medal_Pos3.gameObject.SetActive(true);

			switch (achievedAndClaimedStruct.AchievedCountPerAchievement) {
			case 0:
				m_Medal_Pos1.sprite = m_MedalSpriteNull;
				m_Medal_Pos2.sprite = m_MedalSpriteNull;
				m_Medal_Pos3.sprite = m_MedalSpriteNull;
				break;
			case 1:
				m_Medal_Pos1.sprite = m_MedalSpriteB;
				m_Medal_Pos2.sprite = m_MedalSpriteNull;
				m_Medal_Pos3.sprite = m_MedalSpriteNull;
				break;
			case 2:
				m_Medal_Pos1.sprite = m_MedalSpriteB;
				m_Medal_Pos2.sprite = m_MedalSpriteS;
				m_Medal_Pos3.sprite = m_MedalSpriteNull;
				break;
			case 3:
				m_Medal_Pos1.sprite = m_MedalSpriteB;
				m_Medal_Pos2.sprite = m_MedalSpriteS;
				m_Medal_Pos3.sprite = m_MedalSpriteG;
				break;
			}

			break;
		}
	}

	private void setStageData() {
		int AchievedCountPerAchievement = achievedAndClaimedStruct.AchievedCountPerAchievement;
		int ClaimedCountPerAchievement = achievedAndClaimedStruct.ClaimedCountPerAchievement;

		// The row is finished once every stage is claimed; it then hides the button and shows a
		// full bar with no animation.
		if (ClaimedCountPerAchievement >= totalStageCount) { // achievement level is completed

			m_ButtonImg.gameObject.SetActive(false);
			m_CompleateImg.gameObject.SetActive(true);

			m_DiscriptionText.gameObject.SetActive(true);
			m_DiscriptionText.text = RYLocalizationManager.SharedInstance().getLocalizedString("achievement_completed");

			List<System.Object> achievemntArray = RYAchievementDetailManager.SharedInstance().GetServerData((int)myAchievementId, AchivementParam.eAchivementTotalStages) as List<System.Object>;
			// totalStageCount - 1 is the last stage entry, so a finished row shows the final
			// stage's name.
			Dictionary<string, System.Object> achiveStageDictionary = achievemntArray[totalStageCount - 1] as Dictionary<string, System.Object>;
			string stageName = (RYAchievementDetailManager.SharedInstance().GetServerStageData(achiveStageDictionary, AchivementStageParam.eAchivementName)).ToString();
			m_StageNameText.gameObject.SetActive(true);
			m_StageNameText.text = RYLocalizationManager.SharedInstance().getLocalizedString(stageName);


			m_AchievementFillImg.fillAmount = 1f;

		} else {  // achievement level is in progress
			// The bar is reset to empty so that AnimateFillEffect at the end of this branch tweens
			// from 0 up to the current ratio on every refresh.
			m_AchievementFillImg.fillAmount = 0f;

			m_ButtonImg.gameObject.SetActive(true);
			m_CompleateImg.gameObject.SetActive(false);

			string serverMainDiscription = (RYAchievementDetailManager.SharedInstance().GetServerData((int)myAchievementId, AchivementParam.eAchivementMainDesc)).ToString();
			rewardType = (RewardTypes)Convert.ToInt32((RYAchievementDetailManager.SharedInstance().GetServerData((int)myAchievementId, AchivementParam.eAchivementRewardType)));

			List<System.Object> achievemntArray = RYAchievementDetailManager.SharedInstance().GetServerData((int)myAchievementId, AchivementParam.eAchivementTotalStages) as List<System.Object>;
			// Indexing by the claimed count picks the first unclaimed stage; for example, 1
			// claimed shows entry 1, the second stage.
			Dictionary<string, System.Object> achiveStageDictionary = achievemntArray[ClaimedCountPerAchievement] as Dictionary<string, System.Object>;
			rewardCount = Convert.ToInt32((RYAchievementDetailManager.SharedInstance().GetServerStageData(achiveStageDictionary, AchivementStageParam.eAchivementRewardCount)));
			int totalTargetCount = Convert.ToInt32((RYAchievementDetailManager.SharedInstance().GetServerStageData(achiveStageDictionary, AchivementStageParam.eAchivementTargetCount)));
			// chef level
			int ChefLevel = Convert.ToInt32((RYAchievementDetailManager.SharedInstance().GetServerStageData(achiveStageDictionary, AchivementStageParam.eAchivementOtherTargetCount)));
			int currentProgress = RYAchievementManager.SharedInstance ().GetAchievementCurrentProgress (myAchievementId);

			setRewardImg(rewardType, rewardCount);

			m_RewardCountText.text = rewardCount.ToString();

			string localizedMainDiscription = RYLocalizationManager.SharedInstance().getLocalizedString(serverMainDiscription);
			m_DiscriptionText.gameObject.SetActive(true);
			m_StageNameText.gameObject.SetActive(true);

			string strStageName = (RYAchievementDetailManager.SharedInstance().GetServerStageData(achiveStageDictionary, AchivementStageParam.eAchivementName)).ToString();
			m_StageNameText.text = RYLocalizationManager.SharedInstance().getLocalizedString(strStageName);

			// More achieved than claimed means a stage is earned but not yet claimed, so the
			// progress shows in green and the button is enabled; otherwise it shows in red and the
			// button is greyed.
			if (AchievedCountPerAchievement > ClaimedCountPerAchievement) { // achieved but not claimed, active claim button

				if (myAchievementId == AchievementId.eUpgrade_x_chefsTo_lvl_y) {
					// For the chef-upgrade achievement, progress is recomputed from this stage's
					// target and chef level, but only in the claimable branch.
					currentProgress = RYAchievementManager.SharedInstance ().getChefUpgradeCurrentProgress (totalTargetCount, ChefLevel);
				}

                string targetCounttoDisplay = string.Empty;
                // Level-unlock achievements show only the target number, not a current/target
                // fraction.
                if(!CheckForLevelAchievement())
                {
                    targetCounttoDisplay = "<color=#00ff00ff>" + currentProgress.ToString() + "</color>" + "/" + totalTargetCount.ToString();
                }
                else
                {
                    targetCounttoDisplay = totalTargetCount.ToString();
                }

				string chefLevelCount = "<color=#FF8231FF>" + ChefLevel.ToString () + "</color>";
				// {0} receives the progress text and {1} the chef level in orange; a localized
				// string without {1} simply leaves the chef level out.
				m_DiscriptionText.text = string.Format (localizedMainDiscription, targetCounttoDisplay, chefLevelCount);
                setButtonStatus(true);
			} else { // need to achieve, deactivte claim button
				string targetCounttoDisplay = string.Empty;
                if (!CheckForLevelAchievement())
                {
                    targetCounttoDisplay = "<color=#ff0000ff>" + currentProgress.ToString() + "</color>" + "/" + totalTargetCount.ToString();
                }
                else
                {
                    targetCounttoDisplay = totalTargetCount.ToString();
                }

				string chefLevelCount = "<color=#FF8231FF>" + ChefLevel.ToString () + "</color>";
				m_DiscriptionText.text = string.Format (localizedMainDiscription, targetCounttoDisplay, chefLevelCount);
                setButtonStatus(false);
			}
			// For example, progress 3 of target 4 gives a fill of 0.75 over half a second.
			AnimateFillEffect (GetFillAmountValue (currentProgress, totalTargetCount), 0.5f);

		}
	}

    /// <summary>
    /// Returns true only for the listed unlock-level ids; every other id returns false.
    /// </summary>
    private bool CheckForLevelAchievement()
    {
        bool isLevelAchievement = false;

        switch (myAchievementId)
        {
            case AchievementId.eUnlockLevel_11:
            case AchievementId.eUnlockLevel_21:
            case AchievementId.eUnlockLevel_41:
            case AchievementId.eUnlockLevel_61:
            case AchievementId.eUnlockLevel_81:
            case AchievementId.eUnlockLevel_101:
            case AchievementId.eUnlockLevel_121:
            case AchievementId.eUnlockLevel_141:
            case AchievementId.eUnlockLevel_161:
            case AchievementId.eUnlockLevel_181:
            case AchievementId.eUnlockLevel_201:
            case AchievementId.eUnlockLevel_221:
            case AchievementId.eUnlockLevel_241:
            case AchievementId.eUnlockLevel_261:
            case AchievementId.eUnlockLevel_281:
            case AchievementId.eUnlockLevel_301:
            case AchievementId.eUnlockLevel_321:
            case AchievementId.eUnlockLevel_341:
                isLevelAchievement = true;
                break;

        }

        return isLevelAchievement;
    }

	/// <summary>
	/// A claimable button is green with no material; otherwise it is pink with the grayscale
	/// material. m_availableToClaim is the flag OnClickClaim checks.
	/// </summary>
	private void setButtonStatus(bool isAvailabelForClaim) {

		if (isAvailabelForClaim) {
			m_RewardClaimText.text = RYLocalizationManager.SharedInstance().getLocalizedString("claim");
			m_ButtonImg.sprite = m_GreenButton;
			m_ButtonImg.material = null;
			m_availableToClaim = true;
		} else {
			m_RewardClaimText.text = RYLocalizationManager.SharedInstance().getLocalizedString("reward");
			m_ButtonImg.sprite = m_PinkButton;
			m_ButtonImg.material = m_grayScaleMaterial;
			m_availableToClaim = false;
		}
	}

	/// <summary>
	/// The icon is reset to single gold at unit scale on each call, so every reward type, including
	/// stars, ends up showing the single-gold sprite.
	/// </summary>
	private void setRewardImg(RewardTypes rewardType, int rewardCount) {
		m_RewardImageIcon.sprite = m_SingleGold;
		m_RewardImageIcon.transform.localScale = Vector3.one;

		switch (rewardType) {
		case RewardTypes.eGoldBars:
			m_RewardImageIcon.sprite = m_SingleGold;
			break;

		case RewardTypes.eStars:

			break;
		}
	}

	private float GetFillAmountValue(int currentProgress, int target)
	{
		// Integer division truncates the percentage before scaling. For example, 7 of 9 gives 700
		// / 9 = 77, so 0.77. Progress past the target is clamped to 1.
		float progress = (float)(currentProgress * 100 / target) ;
		float value = (progress / 100);
		if (value >= 1)
		{
			value = 1;
		}
		return value;
	}

	private void AnimateFillEffect(float fillValue, float inTime) {
		//Cache old fill amount value before animating to new fill value
		float oldFillAmount = m_AchievementFillImg.fillAmount;

		// The tween starts from the bar's current fill; since setStageData just set it to 0, it
		// runs linearly from empty.
		DOTween.To (UpdateFillAmount, oldFillAmount, fillValue, inTime).SetEase (Ease.Linear);
	}

	void UpdateFillAmount(float value) {
		m_AchievementFillImg.fillAmount = value;
	}

	bool m_availableToClaim = false;
	public void OnClickClaim() {

		RYSoundManager.SharedInstance().PlaySFX (AudioClips.sx_ui_default_tap_01, false, 0f, 1f, 1f);

		// The flag is cleared first so that further taps cannot claim again. InitializeCell sets
		// it back to true only if another earned stage is waiting.
		if (m_availableToClaim) {
			m_availableToClaim = false;
			// Marks the stage at index ClaimedCountPerAchievement, the one the row is showing, as
			// claimed.
			RYAchievementManager.SharedInstance().SetClaimStatus(myAchievementId, achievedAndClaimedStruct.ClaimedCountPerAchievement, true);


			// The reward is always added as gold bars, whatever rewardType holds.
			RYUserConfigManager.SharedInstance().SetUserBalance(CurrencyType.eGoldBars , RYUserConfigManager.SharedInstance().GetUserBalance (CurrencyType.eGoldBars) + rewardCount, true);

			RYAnalyticsEventManager.SharedInstance().GoldSourceByLevel(rewardCount, "achievemnets");

			if ( myAchievementId == AchievementId.eUpgrade_x_chefsTo_lvl_y ) {
				RYAchievementManager.SharedInstance ().AchievementCheckAfterChefUpgrade ();
			}

			// Re-reads the counts, so the row moves to the next stage or to the finished state
			// before the claim event fires.
			InitializeCell(myAchievementId);

			GameEventManager.Instance.onEventAchievementClaimed ( ( int ) myAchievementId );

		}
	}

	/// <summary>
	/// Returns true only when the button is visible and the flag is set; finished rows hide the
	/// button and so return false.
	/// </summary>
	public bool IsReadyForClaim() {
		bool isReadyForClaim = false;
		if (m_ButtonImg.gameObject.activeSelf) {
			isReadyForClaim = m_availableToClaim;
		}
		return isReadyForClaim;
	}

	public void PointerEnterEvent() {
		isClickEnabled = true;
	}

	public void OnPointerOutEvent() {
		isClickEnabled = false;
	}

	/// <summary>
	/// Claims only if the pointer went down inside the cell and was not dragged out, then clears
	/// the flag for the next press.
	/// </summary>
	public void OnPointerUpEvent() {
		if (isClickEnabled) {
			OnClickClaim ();
		}
		isClickEnabled = false;

	}




}
