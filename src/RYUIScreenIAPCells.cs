/*
 * Runs one row of a shop list, which shows either a regular currency pack (a single pack or a
 * combo with boosters) or a time-limited special offer. It does this by switching among seven
 * panel layouts that all live under this component. InitializeIAPCells or InitializeRobinhoodCells
 * hides every panel, fills at most one, and points the shared fields (loading image, price text,
 * background, title and timer) at that panel's widgets. The later code then works the same
 * whatever layout is showing. For offers, SetUpBoosterPositionForCount lays out up to four reward
 * slots and stores the booster counts in fields, and Update counts down to the offer's end time.
 * Tapping a regular pack hands its product ID to an Android billing class. Tapping an offer checks
 * the connection, buys through RYInAppManager and, on success, credits the rewards, records spend
 * and analytics, and hides the row.
 */
using Facebook.Unity;
using Remy;
using Spine.Unity;
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

public class RYUIScreenIAPCells : MonoBehaviour
{
	/// <summary>
	/// The seven panel groups below are alternative layouts inside the same row. Both Initialize
	/// methods deactivate all of them before activating the one they need.
	/// </summary>
	[SerializeField]
	private RYUIScreenIAPCells.IAP_Normal_Cell m_normal_cell;

	[SerializeField]
	private RYUIScreenIAPCells.IAP_Normal_FPC_Cell m_normal_fpc_cell;

	[SerializeField]
	private RYUIScreenIAPCells.IAP_Combo_Cell m_combo_cell;

	/// <summary>
	/// Holds inspector-assigned sprites and the spine data shared by every layout. Its
	/// m_robinhoodPurchaseSucessDesc is rewritten at runtime by InitializeRobinhoodCells and read
	/// back by the offer success dialogue.
	/// </summary>
	[SerializeField]
	private RYUIScreenIAPCells.UtilitiesData utilitie_data;

	[SerializeField]
	private RYUIScreenIAPCells.IAP_RobinHood_Chef_Cell robinhood_chef_cell;

	[SerializeField]
	private RYUIScreenIAPCells.IAP_RobinHood_CurencyBooster_Cell robinhood_curency_booster_cell;

	[SerializeField]
	private RYUIScreenIAPCells.IAP_RobinHood_SingleCurency_Cell robinhood_single_curency_cell;

	[SerializeField]
	private RYUIScreenIAPCells.IAP_RobinHood_Curency_Combo_Cell robinhood_curency_combo_cell;

	/// <summary>
	/// Set only when the pack being shown has a non-empty tag. It then points at the tag text of
	/// that pack's panel.
	/// </summary>
	private TextMeshProUGUI m_tagText;

	private TextMeshProUGUI m_unlimitedLivesText;

	/// <summary>
	/// A parent layout group reads preferredHeight from this element to size the row. The code sets
	/// 550 for combo packs, 187 for a plain single pack, 220 for a single pack with a
	/// first-purchase bonus, and 620 for every special offer.
	/// </summary>
	[SerializeField]
	private LayoutElement m_layoutSize;

	private int m_itemID;

	private int m_itemCreditCount;

	private int m_unlimitedHeartDuration;

	private string m_packName;

	private bool enableUnlimitedLives;

	private CurrencyType inType;

	/// <summary>
	/// Chosen by InitializeIAPCells. eCombo and eSingle are the only values that fill a panel; any
	/// other value leaves all seven panels hidden.
	/// </summary>
	private IAPCellType m_cellType;

	private Sprite m_iapIconSprite;

	private string tagText;

	/// <summary>
	/// True only while the internet check started by OnClickRobinhoodIAPIAP is pending. Both click
	/// handlers return early while it is set, so repeated taps cannot start a second purchase.
	/// </summary>
	private bool m_networkCheckInProgress;

	private string mComboPackName;

	private int m_extraCreditCount;

	/// <summary>
	/// Points at the loading image of whichever panel was last filled, so shared code can reach it
	/// without knowing the layout.
	/// </summary>
	private GameObject m_loadingImage;

	/// <summary>
	/// Price label object of the active panel. The offer purchase callback re-activates it whatever
	/// the outcome.
	/// </summary>
	private GameObject m_priceTextObject;

	/// <summary>
	/// The offer last passed to InitializeRobinhoodCells. Its mOfferType decides chef-specific slot
	/// handling, and its ids and names feed the purchase and the analytics calls.
	/// </summary>
	private RYSpecialOfferManagerBundle.OFFER_DETAILS m_currentOfferDetail;

	private float m_price;

	/// <summary>
	/// Price taken from the offer data. It is the amount passed to BuyOfferPack and added to the
	/// spend totals, while the store's price string only changes the label.
	/// </summary>
	private float m_localfilePrice;

	private string m_storeSpecificID;

	/// <summary>
	/// Offer currency amounts, copied from the offer in InitializeRobinhoodCells. The offer
	/// purchase adds them to the user's balances.
	/// </summary>
	private int goldCounts;

	private int starCounts;

	/// <summary>
	/// Booster counts for the current offer. InitializeRobinhoodCells zeroes them, and
	/// SetUpBoosterPositionForCount fills them for the rewards that get a slot.
	/// </summary>
	private int cbCount;

	private int magicWandCount;

	private int pickerCount;

	private int swaperCount;

	/// <summary>
	/// Unlimited-lives reward in minutes: a reward of 2 hours is stored as 120.
	/// </summary>
	private int unlimitedDuration;

	/// <summary>
	/// Slot array of the offer panel in use. It must be assigned before
	/// SetUpBoosterPositionForCount runs, since that method writes every slot through it.
	/// </summary>
	private RYUIScreenIAPCells.BoosterDetails[] robinhoodBoosterDetails;

	private TextMeshProUGUI m_offerTitleText;

	private TextMeshProUGUI m_timevalidForText;

	private TextMeshProUGUI m_timerText;

	/// <summary>
	/// Enables the countdown in Update. InitializeRobinhoodCells sets it, InitializeIAPCells clears
	/// it, and Update clears it once the offer has expired.
	/// </summary>
	private bool m_canUpdateTime;

	/// <summary>
	/// Offer end time that Update compares with DateTime.Now each frame.
	/// </summary>
	private DateTime endDate;

	private TimeSpan remainingDays;

	/// <summary>
	/// Background image of the active panel. Both Initialize methods swap its sprite for the one
	/// from RYCellDisplayManager.
	/// </summary>
	private Image m_iapBgPanel;

	/// <summary>
	/// Non-zero combo boosters of the current pack, keyed by booster id as a string (1 color bomb,
	/// 2 smasher, 3 swapper, 4 unlimited-lives hours, 5 magic wand).
	/// </summary>
	private Dictionary<string, object> m_comboBoosters = new Dictionary<string, object>();

	/// <summary>
	/// Google store id of the regular pack. The single-pack branch checks the user config for it to
	/// decide whether the first-purchase bonus still applies.
	/// </summary>
	private string storeID = string.Empty;

	/// <summary>
	/// Set after a successful offer purchase and never cleared in this class, so this row accepts
	/// only one offer purchase.
	/// </summary>
	private bool m_purchased;

	/// <summary>
	/// Booster-source label. It starts as "none_iap"; combo packs and the booster and chef offers
	/// overwrite it, and other pack types keep whatever value the row last had.
	/// </summary>
	private string m_analyticsNameForBoosterSource = "none_iap";

	public RYUIScreenIAPCells()
	{
	}

	/// <summary>
	/// Fills the row for a regular pack. It reads the pack's name, counts, tag and price from
	/// RYInAppManager and RYInAppDetailManager, hides all panels, then fills either the combo panel
	/// or one of the two single-pack panels. Either branch repoints the shared widget fields at
	/// that panel.
	/// </summary>
	public void InitializeIAPCells(int indexID, int id, CurrencyType currencyType, Sprite iapSprite, IAPCellType cellType, Dictionary<string, object> boosterItems)
	{
		// Read before the branches, because the single-pack branch needs it to test whether this
		// pack was bought before.
		this.storeID = (string)RYInAppManager.SharedInstance().GetInAppData(id, currencyType, InAppParam.eGoogleStoreId);
		this.m_canUpdateTime = false;
		this.m_cellType = cellType;
		this.m_itemID = id;
		this.inType = currencyType;
		this.m_networkCheckInProgress = false;
		// A reused cell must not keep the boosters of the pack it showed before.
		this.m_comboBoosters.Clear();
		this.m_iapIconSprite = iapSprite;
		this.m_packName = (string)RYInAppManager.SharedInstance().GetInAppData(id, currencyType, InAppParam.eProductName);
		this.m_extraCreditCount = RYInAppDetailManager.SharedInstance().GetExtraCurrencyCount(currencyType, id);
		// Convert.ToInt32 turns a null count into 0 and throws on text that is not a number.
		this.m_itemCreditCount = Convert.ToInt32(RYInAppManager.SharedInstance().GetInAppData(id, currencyType, InAppParam.eProductCount));
		// The tag name from the pack data is localized here. An empty result later hides the tag
		// object.
		this.tagText = RYLocalizationManager.SharedInstance().getLocalizedString((string)RYInAppManager.SharedInstance().GetInAppData(id, currencyType, InAppParam.eProductTagName));
		// Every panel is switched off first, so a reused row never shows two layouts at once.
		this.m_normal_cell.m_mainObject.SetActive(false);
		this.m_normal_fpc_cell.m_noramalCellsDetails.m_mainObject.SetActive(false);
		this.m_combo_cell.m_mainObject.SetActive(false);
		this.robinhood_chef_cell.m_robinhoodComonData.m_mainObject.SetActive(false);
		this.robinhood_curency_booster_cell.m_robinhoodComonData.m_mainObject.SetActive(false);
		this.robinhood_single_curency_cell.m_robinhoodComonData.m_mainObject.SetActive(false);
		this.robinhood_curency_combo_cell.m_robinhoodComonData.m_mainObject.SetActive(false);
		// Combo layout: currency count, price, up to four booster slots and a spine animation
		// picked from the set of boosters.
		if (this.m_cellType == IAPCellType.eCombo)
		{
			this.m_combo_cell.m_mainObject.SetActive(true);
			this.m_layoutSize.preferredHeight = 550f;
			this.m_iapBgPanel = this.m_combo_cell.m_iapBgPanel;
			this.m_combo_cell.m_iapImage.sprite = iapSprite;
			this.m_combo_cell.m_itemCountText.text = this.m_itemCreditCount.ToString();
			this.m_combo_cell.m_priceText.text = this.Chinesization((string)RYInAppManager.SharedInstance().GetInAppData(id, currencyType, InAppParam.eProductPriceString));
			this.m_priceTextObject = this.m_combo_cell.m_priceText.gameObject;
			this.m_loadingImage = this.m_combo_cell.m_loadingImage;
			// Star combos and all other combos get different booster-source labels.
			if (currencyType == CurrencyType.eStars)
			{
				this.m_analyticsNameForBoosterSource = "iap_combo_stars";
			}
			else
			{
				this.m_analyticsNameForBoosterSource = "iap_combo_golds";
			}
			// Collects the slot objects in fill order, so they can be positioned by how many were
			// filled.
			List<GameObject> gameObjects = new List<GameObject>();
			int slotIndex = 0;
			// Hides four slots up front, so slots left over from a previous pack stay hidden. The
			// array must hold at least four entries.
			for (int i = 0; i < 4; i++)
			{
				this.m_combo_cell.m_BoosterDeatils[i].m_mainObj.gameObject.SetActive(false);
			}
			// Fills slots in dictionary order. A zero count uses no slot, and every other booster
			// takes the next one, with ids 1 to 5 using sprites 0 to 4. Example: {"2":0, "3":5,
			// "4":2} puts 5 with sprite 2 in slot 0 and "2H" with sprite 3 in slot 1, giving a
			// count of 2.
			foreach (KeyValuePair<string, object> boosterItem in boosterItems)
			{
				int boosterId = Convert.ToInt32(boosterItem.Key);
				// Looks the count up by key, which gives the same object as boosterItem.Value.
				int boosterCount = Convert.ToInt32(boosterItems[boosterItem.Key]);
				if (boosterCount != 0)
				{
					this.m_comboBoosters.Add(boosterItem.Key, boosterItem.Value);
					switch (boosterId)
					{
						case 1:
							{
								gameObjects.Add(this.m_combo_cell.m_BoosterDeatils[slotIndex].m_mainObj.gameObject);
								this.m_combo_cell.m_BoosterDeatils[slotIndex].m_boosterCount.text = boosterCount.ToString();
								this.m_combo_cell.m_BoosterDeatils[slotIndex].m_mainImage.sprite = this.utilitie_data.m_boosterImageSprite[0];
								break;
							}
						case 2:
							{
								gameObjects.Add(this.m_combo_cell.m_BoosterDeatils[slotIndex].m_mainObj.gameObject);
								this.m_combo_cell.m_BoosterDeatils[slotIndex].m_boosterCount.text = boosterCount.ToString();
								this.m_combo_cell.m_BoosterDeatils[slotIndex].m_mainImage.sprite = this.utilitie_data.m_boosterImageSprite[1];
								break;
							}
						case 3:
							{
								gameObjects.Add(this.m_combo_cell.m_BoosterDeatils[slotIndex].m_mainObj.gameObject);
								this.m_combo_cell.m_BoosterDeatils[slotIndex].m_boosterCount.text = boosterCount.ToString();
								this.m_combo_cell.m_BoosterDeatils[slotIndex].m_mainImage.sprite = this.utilitie_data.m_boosterImageSprite[2];
								break;
							}
						case 4:
							{
								gameObjects.Add(this.m_combo_cell.m_BoosterDeatils[slotIndex].m_mainObj.gameObject);
								// Booster 4 is an unlimited-lives duration, so its count is shown
								// in hours with an "H" suffix.
								this.m_combo_cell.m_BoosterDeatils[slotIndex].m_boosterCount.text = boosterCount + "H";
								this.m_combo_cell.m_BoosterDeatils[slotIndex].m_mainImage.sprite = this.utilitie_data.m_boosterImageSprite[3];
								break;
							}
						case 5:
							{
								gameObjects.Add(this.m_combo_cell.m_BoosterDeatils[slotIndex].m_mainObj.gameObject);
								this.m_combo_cell.m_BoosterDeatils[slotIndex].m_boosterCount.text = boosterCount.ToString();
								this.m_combo_cell.m_BoosterDeatils[slotIndex].m_mainImage.sprite = this.utilitie_data.m_boosterImageSprite[4];
								break;
							}
					}
					// The slot index advances for every non-zero booster. This includes ids
					// outside 1 to 5, which add no object to gameObjects.
					slotIndex++;
				}
			}
			// Arranges the filled slots by how many there are. One sits alone on the top row, two
			// share the top row at x -384 and -180, three add a third on the lower row at y -120,
			// and four form a 2 by 2 grid.
			int count = gameObjects.Count;
			switch (count)
			{
				case 1:
					{
						gameObjects[0].transform.localPosition = new Vector3(-276f, -30f, 0f);
						break;
					}
				case 2:
					{
						gameObjects[0].transform.localPosition = new Vector3(-384f, -30f, 0f);
						gameObjects[1].transform.localPosition = new Vector3(-180f, -30f, 0f);
						break;
					}
				case 3:
					{
						gameObjects[0].transform.localPosition = new Vector3(-384f, -30f, 0f);
						gameObjects[1].transform.localPosition = new Vector3(-180f, -30f, 0f);
						gameObjects[2].transform.localPosition = new Vector3(-276f, -120f, 0f);
						break;
					}
				case 4:
					{
						gameObjects[0].transform.localPosition = new Vector3(-384f, -30f, 0f);
						gameObjects[1].transform.localPosition = new Vector3(-180f, -30f, 0f);
						gameObjects[2].transform.localPosition = new Vector3(-384f, -120f, 0f);
						gameObjects[3].transform.localPosition = new Vector3(-180f, -120f, 0f);
						break;
					}
			}
			// Slots are activated only after they are positioned, and any slot not in the list
			// stays hidden from the earlier loop.
			for (int j = 0; j < gameObjects.Count; j++)
			{
				gameObjects[j].SetActive(true);
			}
			// Stars use the "star" skin of the shared skeleton; every other currency uses "gold".
			string currencySkin = (currencyType != CurrencyType.eStars ? "gold" : "star");
			this.m_combo_cell.m_mainImageSpine.AssignUISpineProperties(this.utilitie_data.m_itemDataAsset, currencySkin);
			// The animation name depends on which boosters the combo contains; see
			// GetAnimationNameForCurrencyBundle.
			this.m_combo_cell.m_mainImageSpine.PlayAnimation(this.GetAnimationNameForCurrencyBundle(this.m_comboBoosters), null);
			// The combo title comes from RYInAppDetailManager's eComboPackName and is localized
			// before display. SetTextMat then applies the title font material to it.
			this.m_combo_cell.m_comboTitle.text = RYLocalizationManager.SharedInstance().getLocalizedString(RYInAppDetailManager.SharedInstance().GetInAppData(id, this.inType, InAppParam.eComboPackName).ToString());
			RYLocalizationManager.SharedInstance().SetTextMat(this.m_combo_cell.m_comboTitle, FontMatType.eTitleMat, null);
			// Shows the tag badge only when the localized tag is non-empty.
			if (!string.IsNullOrEmpty(this.tagText))
			{
				this.m_combo_cell.m_tagObject.SetActive(true);
				this.m_combo_cell.m_tagText.text = this.tagText;
				this.m_tagText = this.m_combo_cell.m_tagText;
			}
			else
			{
				this.m_combo_cell.m_tagObject.SetActive(false);
			}
		}
		else if (this.m_cellType == IAPCellType.eSingle)
		{
			this.m_extraCreditCount = RYInAppDetailManager.SharedInstance().GetExtraCurrencyCount(currencyType, id);
			// Duration in hours. OnClickIAP converts it to minutes when the value is positive.
			this.m_unlimitedHeartDuration = Convert.ToInt32(RYInAppManager.SharedInstance().GetInAppData(id, currencyType, InAppParam.eUnlimitedLivesDurationHours));
			this.enableUnlimitedLives = false;
			// Uses the plain layout when the pack has no bonus or the user config already lists
			// this store id. Example: with an extra count of 50 and the id not yet stored, the
			// first-purchase layout shows +50; once the id is stored, the same pack shows the
			// plain layout with the extra count forced to 0.
			if (this.m_extraCreditCount <= 0 || RYUserConfigManager.SharedInstance().IsIAPIDPresent(this.storeID))
			{
				this.m_extraCreditCount = 0;
				this.m_normal_cell.m_mainObject.SetActive(true);
				// The plain single layout is the shortest row.
				this.m_layoutSize.preferredHeight = 187f;
				this.m_iapBgPanel = this.m_normal_cell.m_iapBgPanel;
				this.m_normal_cell.m_unlimitedLivesPanel.SetActive(this.enableUnlimitedLives);
				if (this.enableUnlimitedLives)
				{
					this.m_normal_cell.m_unlimitedLivesText.text = RYLocalizationManager.SharedInstance().getLocalizedString("unlimited_lives");
					this.m_unlimitedLivesText = this.m_normal_cell.m_unlimitedLivesText;
					this.m_normal_cell.m_unlimitedLivesDurationText.text = this.m_unlimitedHeartDuration + "H";
				}
				this.m_normal_cell.m_iapImage.sprite = iapSprite;
				this.m_normal_cell.m_itemCountText.text = this.m_itemCreditCount.ToString();
				this.m_normal_cell.m_priceText.text = this.Chinesization((string)RYInAppManager.SharedInstance().GetInAppData(id, currencyType, InAppParam.eProductPriceString));
				this.m_priceTextObject = this.m_normal_cell.m_priceText.gameObject;
				this.m_loadingImage = this.m_normal_cell.m_loadingImage;
				if (!string.IsNullOrEmpty(this.tagText))
				{
					this.m_normal_cell.m_tagObject.SetActive(true);
					this.m_normal_cell.m_tagText.text = this.tagText;
					this.m_tagText = this.m_normal_cell.m_tagText;
				}
				else
				{
					this.m_normal_cell.m_tagObject.SetActive(false);
				}
			}
			else
			{
				// First-purchase layout: the normal cell details plus a bonus badge showing the
				// extra currency.
				this.m_normal_fpc_cell.m_noramalCellsDetails.m_mainObject.SetActive(true);
				this.m_layoutSize.preferredHeight = 220f;
				this.m_iapBgPanel = this.m_normal_fpc_cell.m_noramalCellsDetails.m_iapBgPanel;
				// This default format is used when the currency is neither stars nor gold bars.
				string bonusFormat = "+{0} gold";
				this.m_normal_fpc_cell.m_firstPurchaseBonusText.text = RYLocalizationManager.SharedInstance().getLocalizedString("first_purchase_bonus");
				if (currencyType == CurrencyType.eStars)
				{
					this.m_normal_fpc_cell.m_bonusCurencyImage.sprite = RYCellDisplayManager.SharedInstance().getSpriteForReward(RewardTypes.eStars);
					bonusFormat = RYLocalizationManager.SharedInstance().getLocalizedString("extra_count_star");
				}
				else if (currencyType == CurrencyType.eGoldBars)
				{
					this.m_normal_fpc_cell.m_bonusCurencyImage.sprite = RYCellDisplayManager.SharedInstance().getSpriteForReward(RewardTypes.eGoldBars);
					bonusFormat = RYLocalizationManager.SharedInstance().getLocalizedString("extra_count_gold");
				}
				// The localized format receives the extra count as {0}. Under the default format,
				// an extra count of 50 gives "+50 gold".
				this.m_normal_fpc_cell.m_bonusCurencyCountText.text = string.Format(bonusFormat, this.m_extraCreditCount);
				this.m_normal_fpc_cell.m_noramalCellsDetails.m_unlimitedLivesPanel.SetActive(this.enableUnlimitedLives);
				if (this.enableUnlimitedLives)
				{
					this.m_normal_fpc_cell.m_noramalCellsDetails.m_unlimitedLivesText.text = RYLocalizationManager.SharedInstance().getLocalizedString("unlimited_lives");
					this.m_unlimitedLivesText = this.m_normal_fpc_cell.m_noramalCellsDetails.m_unlimitedLivesText;
					this.m_normal_fpc_cell.m_noramalCellsDetails.m_unlimitedLivesDurationText.text = this.m_unlimitedHeartDuration + "H";
				}
				this.m_normal_fpc_cell.m_noramalCellsDetails.m_iapImage.sprite = iapSprite;
				this.m_normal_fpc_cell.m_noramalCellsDetails.m_itemCountText.text = this.m_itemCreditCount.ToString();
				// The store's price string goes through Chinesization, which rewrites yen-marked
				// prices before display.
				this.m_normal_fpc_cell.m_noramalCellsDetails.m_priceText.text = this.Chinesization((string)RYInAppManager.SharedInstance().GetInAppData(id, currencyType, InAppParam.eProductPriceString));
				this.m_priceTextObject = this.m_normal_fpc_cell.m_noramalCellsDetails.m_priceText.gameObject;
				this.m_loadingImage = this.m_normal_fpc_cell.m_noramalCellsDetails.m_loadingImage;
				if (!string.IsNullOrEmpty(this.tagText))
				{
					this.m_normal_fpc_cell.m_noramalCellsDetails.m_tagObject.SetActive(true);
					this.m_normal_fpc_cell.m_noramalCellsDetails.m_tagText.text = this.tagText;
					this.m_tagText = this.m_normal_fpc_cell.m_noramalCellsDetails.m_tagText;
				}
				else
				{
					this.m_normal_fpc_cell.m_noramalCellsDetails.m_tagObject.SetActive(false);
				}
			}
		}
		this.EnableLoading(false);
		// The panel reference is null only if no branch of either Initialize method has ever set
		// it on this component.
		if (this.m_iapBgPanel != null)
		{
			this.m_iapBgPanel.sprite = RYCellDisplayManager.SharedInstance().GetIAPCellPanelSprite();
		}
	}

	/// <summary>
	/// Fills the row for a special offer. It copies the offer's counts, price, store id and end
	/// time into fields and zeroes the booster counts. It then fills the one panel that matches
	/// mOfferType, repoints the shared widget fields at it, and finally sets the title, validity
	/// label and countdown that every offer type shares.
	/// </summary>
	public void InitializeRobinhoodCells(RYSpecialOfferManagerBundle.OFFER_DETAILS offerDetail)
	{
		this.m_currentOfferDetail = offerDetail;
		// Every offer type uses the same row height.
		this.m_layoutSize.preferredHeight = 620f;
		this.m_networkCheckInProgress = false;
		this.m_normal_cell.m_mainObject.SetActive(false);
		this.m_normal_fpc_cell.m_noramalCellsDetails.m_mainObject.SetActive(false);
		this.m_combo_cell.m_mainObject.SetActive(false);
		this.robinhood_chef_cell.m_robinhoodComonData.m_mainObject.SetActive(false);
		this.robinhood_curency_booster_cell.m_robinhoodComonData.m_mainObject.SetActive(false);
		this.robinhood_single_curency_cell.m_robinhoodComonData.m_mainObject.SetActive(false);
		this.robinhood_curency_combo_cell.m_robinhoodComonData.m_mainObject.SetActive(false);
		this.goldCounts = offerDetail.mGoldCount;
		this.starCounts = offerDetail.mStarCount;
		// Only the booster offers set these, so a reused cell must not keep an earlier offer's.
		this.cbCount = 0;
		this.pickerCount = 0;
		this.swaperCount = 0;
		this.magicWandCount = 0;
		this.unlimitedDuration = 0;
		// Kept even when the store supplies a price string, because purchase and analytics calls
		// use this figure.
		this.m_localfilePrice = offerDetail.mPrice;
		this.m_storeSpecificID = offerDetail.mStoreSpecificID;
		this.endDate = offerDetail.m_OfferEndTime;
		// Each case points the same shared fields (loading image, title, validity text, timer and
		// price text) at its own panel, and sets the description key used by the success dialogue.
		switch (offerDetail.mOfferType)
		{
			case RYSpecialOfferManagerBundle.OfferType.eStarPack:
				{
					this.utilitie_data.m_robinhoodPurchaseSucessDesc = "purchase_success_stars_desc";
					this.m_loadingImage = this.robinhood_single_curency_cell.m_robinhoodComonData.m_loadingImage;
					this.m_offerTitleText = this.robinhood_single_curency_cell.m_robinhoodComonData.m_offerTitleText;
					this.m_timevalidForText = this.robinhood_single_curency_cell.m_robinhoodComonData.m_offerValidForText;
					this.m_timerText = this.robinhood_single_curency_cell.m_robinhoodComonData.m_offerValidTimerText;
					this.robinhood_single_curency_cell.m_robinhoodComonData.m_offText.text = RYLocalizationManager.SharedInstance().getLocalizedString("off");
					// The percentage is cast to int before formatting, so a fractional value such
					// as 33.9 shows as "33%".
					this.robinhood_single_curency_cell.m_robinhoodComonData.m_percentageValueText.text = string.Format("{0}%", ((int)offerDetail.mOffPercent).ToString());
					this.robinhood_single_curency_cell.m_robinhoodComonData.m_saleText.text = RYLocalizationManager.SharedInstance().getLocalizedString("sale");
					this.m_priceTextObject = this.robinhood_single_curency_cell.m_robinhoodComonData.m_priceText.gameObject;
					this.robinhood_single_curency_cell.m_mainImageSpine.AssignUISpineProperties(this.utilitie_data.m_itemDataAsset, "star");
					this.robinhood_single_curency_cell.m_mainImageSpine.PlayAnimation("level_31", null);
					// Asks RYInAppManager for the store's display price for this id. A null result
					// means none is available, and the offer's own price is used instead.
					object localPrice = RYInAppManager.SharedInstance().GetSpecialOfferCurrencyDataShopScreen(true, this.m_storeSpecificID);
					if (localPrice == null)
					{
						this.m_price = this.m_localfilePrice;
						// "c2" formats with the current culture's currency symbol and two
						// decimals; for example 4.99 gives "$4.99" under an en-US culture.
						this.robinhood_single_curency_cell.m_robinhoodComonData.m_priceText.text = this.m_price.ToString("c2");
					}
					else
					{
						// A second call with false fetches the price as a number.
						// Convert.ToDecimal throws if that value is not numeric.
						this.m_price = (float)Convert.ToDecimal(RYInAppManager.SharedInstance().GetSpecialOfferCurrencyDataShopScreen(false, this.m_storeSpecificID));
						localPrice.ToString().ToCharArray()[0].ToString();
						this.robinhood_single_curency_cell.m_robinhoodComonData.m_priceText.text = localPrice.ToString();
					}
					// A star pack shows only the star count, and the gold case below shows only
					// the gold count.
					this.robinhood_single_curency_cell.m_itemCreditCount.text = this.starCounts.ToString();
					this.robinhood_single_curency_cell.m_robinhoodComonData.m_mainObject.SetActive(true);
					this.m_iapBgPanel = this.robinhood_single_curency_cell.m_robinhoodComonData.m_iapBgPanel;
					break;
				}
			case RYSpecialOfferManagerBundle.OfferType.eGoldBars:
				{
					this.utilitie_data.m_robinhoodPurchaseSucessDesc = "purchase_success_gold_desc";
					this.m_loadingImage = this.robinhood_single_curency_cell.m_robinhoodComonData.m_loadingImage;
					this.m_offerTitleText = this.robinhood_single_curency_cell.m_robinhoodComonData.m_offerTitleText;
					this.m_timevalidForText = this.robinhood_single_curency_cell.m_robinhoodComonData.m_offerValidForText;
					this.m_timerText = this.robinhood_single_curency_cell.m_robinhoodComonData.m_offerValidTimerText;
					this.robinhood_single_curency_cell.m_robinhoodComonData.m_offText.text = RYLocalizationManager.SharedInstance().getLocalizedString("off");
					this.robinhood_single_curency_cell.m_robinhoodComonData.m_percentageValueText.text = string.Format("{0}%", ((int)offerDetail.mOffPercent).ToString());
					this.robinhood_single_curency_cell.m_robinhoodComonData.m_saleText.text = RYLocalizationManager.SharedInstance().getLocalizedString("sale");
					this.m_priceTextObject = this.robinhood_single_curency_cell.m_robinhoodComonData.m_priceText.gameObject;
					this.robinhood_single_curency_cell.m_mainImageSpine.AssignUISpineProperties(this.utilitie_data.m_itemDataAsset, "gold");
					this.robinhood_single_curency_cell.m_mainImageSpine.PlayAnimation("level_31", null);
					object localPrice = RYInAppManager.SharedInstance().GetSpecialOfferCurrencyDataShopScreen(true, this.m_storeSpecificID);
					if (localPrice == null)
					{
						this.m_price = this.m_localfilePrice;
						this.robinhood_single_curency_cell.m_robinhoodComonData.m_priceText.text = this.m_price.ToString("c2");
					}
					else
					{
						this.m_price = (float)Convert.ToDecimal(RYInAppManager.SharedInstance().GetSpecialOfferCurrencyDataShopScreen(false, this.m_storeSpecificID));
						localPrice.ToString().ToCharArray()[0].ToString();
						this.robinhood_single_curency_cell.m_robinhoodComonData.m_priceText.text = localPrice.ToString();
					}
					this.robinhood_single_curency_cell.m_itemCreditCount.text = this.goldCounts.ToString();
					this.robinhood_single_curency_cell.m_robinhoodComonData.m_mainObject.SetActive(true);
					this.m_iapBgPanel = this.robinhood_single_curency_cell.m_robinhoodComonData.m_iapBgPanel;
					break;
				}
			case RYSpecialOfferManagerBundle.OfferType.eCombos:
				{
					// A combo offer shows gold and stars side by side, each with its own spine set
					// to the matching skin.
					this.utilitie_data.m_robinhoodPurchaseSucessDesc = "purchase_success_combo_desc";
					this.m_loadingImage = this.robinhood_curency_combo_cell.m_robinhoodComonData.m_loadingImage;
					this.m_offerTitleText = this.robinhood_curency_combo_cell.m_robinhoodComonData.m_offerTitleText;
					this.m_timevalidForText = this.robinhood_curency_combo_cell.m_robinhoodComonData.m_offerValidForText;
					this.m_timerText = this.robinhood_curency_combo_cell.m_robinhoodComonData.m_offerValidTimerText;
					this.robinhood_curency_combo_cell.m_robinhoodComonData.m_offText.text = RYLocalizationManager.SharedInstance().getLocalizedString("off");
					this.robinhood_curency_combo_cell.m_robinhoodComonData.m_percentageValueText.text = string.Format("{0}%", ((int)offerDetail.mOffPercent).ToString());
					this.robinhood_curency_combo_cell.m_robinhoodComonData.m_saleText.text = RYLocalizationManager.SharedInstance().getLocalizedString("sale");
					this.m_priceTextObject = this.robinhood_curency_combo_cell.m_robinhoodComonData.m_priceText.gameObject;
					this.robinhood_curency_combo_cell.m_GoldImageSpine.AssignUISpineProperties(this.utilitie_data.m_itemDataAsset, "gold");
					this.robinhood_curency_combo_cell.m_GoldImageSpine.PlayAnimation("level_32", null);
					this.robinhood_curency_combo_cell.m_StarImageSpine.AssignUISpineProperties(this.utilitie_data.m_itemDataAsset, "star");
					this.robinhood_curency_combo_cell.m_StarImageSpine.PlayAnimation("level_32", null);
					object localPrice = RYInAppManager.SharedInstance().GetSpecialOfferCurrencyDataShopScreen(true, this.m_storeSpecificID);
					if (localPrice == null)
					{
						this.m_price = this.m_localfilePrice;
						this.robinhood_curency_combo_cell.m_robinhoodComonData.m_priceText.text = this.m_price.ToString("c2");
					}
					else
					{
						this.m_price = (float)Convert.ToDecimal(RYInAppManager.SharedInstance().GetSpecialOfferCurrencyDataShopScreen(false, this.m_storeSpecificID));
						localPrice.ToString().ToCharArray()[0].ToString();
						this.robinhood_curency_combo_cell.m_robinhoodComonData.m_priceText.text = localPrice.ToString();
					}
					this.robinhood_curency_combo_cell.m_starCreditCount.text = this.starCounts.ToString();
					this.robinhood_curency_combo_cell.m_goldCreditCount.text = this.goldCounts.ToString();
					this.robinhood_curency_combo_cell.m_robinhoodComonData.m_mainObject.SetActive(true);
					this.m_iapBgPanel = this.robinhood_curency_combo_cell.m_robinhoodComonData.m_iapBgPanel;
					break;
				}
			// Star pack with boosters. The spine animation is picked from the reward set, and the
			// slots are laid out only when rewards exist.
			case RYSpecialOfferManagerBundle.OfferType.eStarPackWithBoosters:
				{
					this.utilitie_data.m_robinhoodPurchaseSucessDesc = "purchase_success_stars_desc";
					this.m_loadingImage = this.robinhood_curency_booster_cell.m_robinhoodComonData.m_loadingImage;
					this.m_offerTitleText = this.robinhood_curency_booster_cell.m_robinhoodComonData.m_offerTitleText;
					this.m_timevalidForText = this.robinhood_curency_booster_cell.m_robinhoodComonData.m_offerValidForText;
					this.m_timerText = this.robinhood_curency_booster_cell.m_robinhoodComonData.m_offerValidTimerText;
					this.robinhood_curency_booster_cell.m_robinhoodComonData.m_offText.text = RYLocalizationManager.SharedInstance().getLocalizedString("off");
					this.robinhood_curency_booster_cell.m_robinhoodComonData.m_percentageValueText.text = string.Format("{0}%", ((int)offerDetail.mOffPercent).ToString());
					this.robinhood_curency_booster_cell.m_robinhoodComonData.m_saleText.text = RYLocalizationManager.SharedInstance().getLocalizedString("sale");
					this.m_priceTextObject = this.robinhood_curency_booster_cell.m_robinhoodComonData.m_priceText.gameObject;
					this.m_analyticsNameForBoosterSource = "iap_robinhood_stars";
					this.robinhood_curency_booster_cell.m_mainImageSpine.AssignUISpineProperties(this.utilitie_data.m_itemDataAsset, "star");
					// A null reward dictionary is accepted here and yields the first animation.
					this.robinhood_curency_booster_cell.m_mainImageSpine.PlayAnimation(this.GetAnimationNameForCurrencyBundle(offerDetail.mRewards), null);
					this.robinhood_curency_booster_cell.m_itemImage.sprite = this.utilitie_data.m_boosterPannelStarImage;
					this.robinhood_curency_booster_cell.m_itemCreditCount.text = this.starCounts.ToString();
					object localPrice = RYInAppManager.SharedInstance().GetSpecialOfferCurrencyDataShopScreen(true, this.m_storeSpecificID);
					if (localPrice == null)
					{
						this.m_price = this.m_localfilePrice;
						this.robinhood_curency_booster_cell.m_robinhoodComonData.m_priceText.text = this.m_price.ToString("c2");
					}
					else
					{
						this.m_price = (float)Convert.ToDecimal(RYInAppManager.SharedInstance().GetSpecialOfferCurrencyDataShopScreen(false, this.m_storeSpecificID));
						localPrice.ToString().ToCharArray()[0].ToString();
						this.robinhood_curency_booster_cell.m_robinhoodComonData.m_priceText.text = localPrice.ToString();
					}
					// Without rewards the slots keep their previous state, and the booster counts
					// stay at the zeros set above.
					if (offerDetail.mRewards != null)
					{
						// Point the shared slot array at this panel before laying it out, since
						// SetUpBoosterPositionForCount writes through it.
						this.robinhoodBoosterDetails = this.robinhood_curency_booster_cell.m_BoosterDeatils;
						this.SetUpBoosterPositionForCount(offerDetail.mRewards);
					}
					this.robinhood_curency_booster_cell.m_robinhoodComonData.m_mainObject.SetActive(true);
					this.m_iapBgPanel = this.robinhood_curency_booster_cell.m_robinhoodComonData.m_iapBgPanel;
					break;
				}
			case RYSpecialOfferManagerBundle.OfferType.eGoldPackWithBoosters:
				{
					this.utilitie_data.m_robinhoodPurchaseSucessDesc = "purchase_success_gold_desc";
					this.m_loadingImage = this.robinhood_curency_booster_cell.m_robinhoodComonData.m_loadingImage;
					this.m_offerTitleText = this.robinhood_curency_booster_cell.m_robinhoodComonData.m_offerTitleText;
					this.m_timevalidForText = this.robinhood_curency_booster_cell.m_robinhoodComonData.m_offerValidForText;
					this.m_timerText = this.robinhood_curency_booster_cell.m_robinhoodComonData.m_offerValidTimerText;
					this.robinhood_curency_booster_cell.m_robinhoodComonData.m_offText.text = RYLocalizationManager.SharedInstance().getLocalizedString("off");
					this.robinhood_curency_booster_cell.m_robinhoodComonData.m_percentageValueText.text = string.Format("{0}%", ((int)offerDetail.mOffPercent).ToString());
					this.robinhood_curency_booster_cell.m_robinhoodComonData.m_saleText.text = RYLocalizationManager.SharedInstance().getLocalizedString("sale");
					this.m_priceTextObject = this.robinhood_curency_booster_cell.m_robinhoodComonData.m_priceText.gameObject;
					this.m_analyticsNameForBoosterSource = "iap_robinhood_gold";
					this.robinhood_curency_booster_cell.m_mainImageSpine.AssignUISpineProperties(this.utilitie_data.m_itemDataAsset, "gold");
					this.robinhood_curency_booster_cell.m_mainImageSpine.PlayAnimation(this.GetAnimationNameForCurrencyBundle(offerDetail.mRewards), null);
					this.robinhood_curency_booster_cell.m_itemImage.sprite = this.utilitie_data.m_boosterPannelGoldImage;
					this.robinhood_curency_booster_cell.m_itemCreditCount.text = this.goldCounts.ToString();
					object localPrice = RYInAppManager.SharedInstance().GetSpecialOfferCurrencyDataShopScreen(true, this.m_storeSpecificID);
					if (localPrice == null)
					{
						this.m_price = this.m_localfilePrice;
						this.robinhood_curency_booster_cell.m_robinhoodComonData.m_priceText.text = this.m_price.ToString("c2");
					}
					else
					{
						this.m_price = (float)Convert.ToDecimal(RYInAppManager.SharedInstance().GetSpecialOfferCurrencyDataShopScreen(false, this.m_storeSpecificID));
						localPrice.ToString().ToCharArray()[0].ToString();
						this.robinhood_curency_booster_cell.m_robinhoodComonData.m_priceText.text = localPrice.ToString();
					}
					if (offerDetail.mRewards != null)
					{
						this.robinhoodBoosterDetails = this.robinhood_curency_booster_cell.m_BoosterDeatils;
						this.SetUpBoosterPositionForCount(offerDetail.mRewards);
					}
					this.robinhood_curency_booster_cell.m_robinhoodComonData.m_mainObject.SetActive(true);
					this.m_iapBgPanel = this.robinhood_curency_booster_cell.m_robinhoodComonData.m_iapBgPanel;
					break;
				}
			// Chef offer: shows the chef's spine, power name, cooking speed and description, with
			// gold, stars and boosters sharing the four slots.
			case RYSpecialOfferManagerBundle.OfferType.eChefWithBoosters:
				{
					this.robinhood_chef_cell.m_robinhoodComonData.m_mainObject.SetActive(true);
					this.m_iapBgPanel = this.robinhood_chef_cell.m_robinhoodComonData.m_iapBgPanel;
					this.m_analyticsNameForBoosterSource = "iap_robinhood_chef";
					this.utilitie_data.m_robinhoodPurchaseSucessDesc = "purchase_success_specialChef_offer_desc";
					this.m_loadingImage = this.robinhood_chef_cell.m_robinhoodComonData.m_loadingImage;
					this.m_offerTitleText = this.robinhood_chef_cell.m_robinhoodComonData.m_offerTitleText;
					this.m_timevalidForText = this.robinhood_chef_cell.m_robinhoodComonData.m_offerValidForText;
					this.m_timerText = this.robinhood_chef_cell.m_robinhoodComonData.m_offerValidTimerText;
					this.m_priceTextObject = this.robinhood_chef_cell.m_robinhoodComonData.m_priceText.gameObject;
					this.robinhood_chef_cell.m_cookingSpeedText.text = RYLocalizationManager.SharedInstance().getLocalizedString("cooking_speed");
					this.robinhood_chef_cell.m_powerText.text = RYLocalizationManager.SharedInstance().getLocalizedString("power");
					this.robinhood_chef_cell.m_robinhoodComonData.m_offerTitleText.text = RYLocalizationManager.SharedInstance().getLocalizedString(RYChefDetailManager.SharedInstance().GetChefDataFromParam(offerDetail.mChef_id, ChefParam.eChefName).ToString());
					// The chef's ingredient type selects the booster animation on the grid
					// preview.
					IngredientsType ingredientsType = (IngredientsType)Convert.ToInt16(RYChefDetailManager.SharedInstance().GetChefDataFromParam(offerDetail.mChef_id, ChefParam.eIngredientType));
					this.robinhood_chef_cell.m_ChefSpine.AssignChefProperties(offerDetail.mChef_id);
					// Plays the cooking animation; the callback passed here switches the chef to
					// the idle animation.
					this.robinhood_chef_cell.m_ChefSpine.PlayChefAnimation(ChefAnimationStatus.eCookingAnim, false, 1f, (bool resp) => this.robinhood_chef_cell.m_ChefSpine.PlayChefAnimation(ChefAnimationStatus.eIdleAnim, true, 1f, null, true), true);
					this.robinhood_chef_cell.m_GridAnim.PlayBoosterAnimation(this.robinhood_chef_cell.m_ChefSpine.CHEF_BOOSTER, ingredientsType);
					RYCellDisplayManager.SharedInstance().getIngredientBoosterAnimationNames(offerDetail.mChef_id, ingredientsType, this.robinhood_chef_cell.m_ChefSpine.CHEF_BOOSTER, -1);
					// The chef spine's BOOSTER_RANGE minus one, floored at 0, selects the booster
					// details. Example: 3 gives 2, and 0 gives -1, which is raised to 0.
					int boosterRange = this.robinhood_chef_cell.m_ChefSpine.BOOSTER_RANGE;
					boosterRange--;
					boosterRange = (boosterRange <= -1 ? 0 : boosterRange);
					this.robinhood_chef_cell.m_powerNameText.text = RYChefDetailManager.SharedInstance().GetBoosterDetails(this.robinhood_chef_cell.m_ChefSpine.CHEF_BOOSTER, BoosterParam.eName, boosterRange);
					// Cooking speed reflects the user's current upgrade and evolve levels for this
					// chef. Convert.ToInt16 throws if the stored value exceeds 32767.
					int chefEvolveLevel = RYUserConfigManager.SharedInstance().GetChefEvolveLevel((ChefType)offerDetail.mChef_id);
					int chefUpgradeLevel = RYUserConfigManager.SharedInstance().GetChefUpgradeLevel((ChefType)offerDetail.mChef_id);
					int cookingSpeed = Convert.ToInt16(RYChefDetailManager.SharedInstance().GetChefUpgradeData(offerDetail.mChef_id, ChefParam.eChefHitPoint, chefUpgradeLevel, chefEvolveLevel));
					this.robinhood_chef_cell.m_cookingSpeedValueText.text = cookingSpeed.ToString();
					this.robinhood_chef_cell.m_descriptionText.text = RYChefDetailManager.SharedInstance().GetBoosterDetails(this.robinhood_chef_cell.m_ChefSpine.CHEF_BOOSTER, BoosterParam.eDescription, boosterRange);
					object localPrice = RYInAppManager.SharedInstance().GetSpecialOfferCurrencyDataShopScreen(true, this.m_storeSpecificID);
					if (localPrice == null)
					{
						this.m_price = this.m_localfilePrice;
						this.robinhood_chef_cell.m_robinhoodComonData.m_priceText.text = this.m_price.ToString("c2");
					}
					else
					{
						this.m_price = (float)Convert.ToDecimal(RYInAppManager.SharedInstance().GetSpecialOfferCurrencyDataShopScreen(false, this.m_storeSpecificID));
						localPrice.ToString().ToCharArray()[0].ToString();
						this.robinhood_chef_cell.m_robinhoodComonData.m_priceText.text = localPrice.ToString();
					}
					if (offerDetail.mRewards != null)
					{
						this.robinhoodBoosterDetails = this.robinhood_chef_cell.m_BoosterDeatils;
						this.SetUpBoosterPositionForCount(offerDetail.mRewards);
					}
					// The buy-info text is only for seasonal chefs, so it is hidden here in case
					// the panel was last used for one.
					this.robinhood_chef_cell.m_chefBuyInfoText.gameObject.SetActive(false);
					break;
				}
			// Seasonal chef offer: the same chef display, but with no reward slots. Only a
			// localized purchase note is shown.
			case RYSpecialOfferManagerBundle.OfferType.eSeasonalChef:
				{
					this.robinhood_chef_cell.m_robinhoodComonData.m_mainObject.SetActive(true);
					this.m_iapBgPanel = this.robinhood_chef_cell.m_robinhoodComonData.m_iapBgPanel;
					this.m_analyticsNameForBoosterSource = "iap_robinhood_chef";
					this.utilitie_data.m_robinhoodPurchaseSucessDesc = "purchase_success_specialChef_offer_desc";
					this.m_loadingImage = this.robinhood_chef_cell.m_robinhoodComonData.m_loadingImage;
					this.m_offerTitleText = this.robinhood_chef_cell.m_robinhoodComonData.m_offerTitleText;
					this.m_timevalidForText = this.robinhood_chef_cell.m_robinhoodComonData.m_offerValidForText;
					this.m_timerText = this.robinhood_chef_cell.m_robinhoodComonData.m_offerValidTimerText;
					this.m_priceTextObject = this.robinhood_chef_cell.m_robinhoodComonData.m_priceText.gameObject;
					this.robinhood_chef_cell.m_cookingSpeedText.text = RYLocalizationManager.SharedInstance().getLocalizedString("cooking_speed");
					this.robinhood_chef_cell.m_powerText.text = RYLocalizationManager.SharedInstance().getLocalizedString("power");
					this.robinhood_chef_cell.m_robinhoodComonData.m_offerTitleText.text = RYLocalizationManager.SharedInstance().getLocalizedString(RYChefDetailManager.SharedInstance().GetChefDataFromParam(offerDetail.mChef_id, ChefParam.eChefName).ToString());
					IngredientsType ingredientsType = (IngredientsType)Convert.ToInt16(RYChefDetailManager.SharedInstance().GetChefDataFromParam(offerDetail.mChef_id, ChefParam.eIngredientType));
					this.robinhood_chef_cell.m_ChefSpine.AssignChefProperties(offerDetail.mChef_id);
					this.robinhood_chef_cell.m_ChefSpine.PlayChefAnimation(ChefAnimationStatus.eCookingAnim, false, 1f, (bool resp) => this.robinhood_chef_cell.m_ChefSpine.PlayChefAnimation(ChefAnimationStatus.eIdleAnim, true, 1f, null, true), true);
					this.robinhood_chef_cell.m_GridAnim.PlayBoosterAnimation(this.robinhood_chef_cell.m_ChefSpine.CHEF_BOOSTER, ingredientsType);
					RYCellDisplayManager.SharedInstance().getIngredientBoosterAnimationNames(offerDetail.mChef_id, ingredientsType, this.robinhood_chef_cell.m_ChefSpine.CHEF_BOOSTER, -1);
					int boosterRange = this.robinhood_chef_cell.m_ChefSpine.BOOSTER_RANGE;
					boosterRange--;
					boosterRange = (boosterRange <= -1 ? 0 : boosterRange);
					this.robinhood_chef_cell.m_powerNameText.text = RYChefDetailManager.SharedInstance().GetBoosterDetails(this.robinhood_chef_cell.m_ChefSpine.CHEF_BOOSTER, BoosterParam.eName, boosterRange);
					int chefEvolveLevel = RYUserConfigManager.SharedInstance().GetChefEvolveLevel((ChefType)offerDetail.mChef_id);
					int chefUpgradeLevel = RYUserConfigManager.SharedInstance().GetChefUpgradeLevel((ChefType)offerDetail.mChef_id);
					int cookingSpeed = Convert.ToInt16(RYChefDetailManager.SharedInstance().GetChefUpgradeData(offerDetail.mChef_id, ChefParam.eChefHitPoint, chefUpgradeLevel, chefEvolveLevel));
					this.robinhood_chef_cell.m_cookingSpeedValueText.text = cookingSpeed.ToString();
					this.robinhood_chef_cell.m_descriptionText.text = RYChefDetailManager.SharedInstance().GetBoosterDetails(this.robinhood_chef_cell.m_ChefSpine.CHEF_BOOSTER, BoosterParam.eDescription, boosterRange);
					object localPrice = RYInAppManager.SharedInstance().GetSpecialOfferCurrencyDataShopScreen(true, this.m_storeSpecificID);
					if (localPrice == null)
					{
						this.m_price = this.m_localfilePrice;
						this.robinhood_chef_cell.m_robinhoodComonData.m_priceText.text = this.m_price.ToString("c2");
					}
					else
					{
						this.m_price = (float)Convert.ToDecimal(RYInAppManager.SharedInstance().GetSpecialOfferCurrencyDataShopScreen(false, this.m_storeSpecificID));
						localPrice.ToString().ToCharArray()[0].ToString();
						this.robinhood_chef_cell.m_robinhoodComonData.m_priceText.text = localPrice.ToString();
					}
					// All four slots are hidden, and the booster counts stay at zero, so only gold
					// and stars are credited for this type.
					for (int i = 0; i < 4; i++)
					{
						this.robinhood_chef_cell.m_BoosterDeatils[i].m_mainObj.gameObject.SetActive(false);
					}
					this.robinhood_chef_cell.m_chefBuyInfoText.gameObject.SetActive(true);
					this.robinhood_chef_cell.m_chefBuyInfoText.text = RYLocalizationManager.SharedInstance().getLocalizedString(offerDetail.mSeasonalChefDesc);
					break;
				}
		}
		this.EnableLoading(false);
		// The title, validity and timer fields are assigned only inside the switch, so the offer
		// type must be one of the handled cases, or the row must have been filled before.
		this.m_offerTitleText.text = RYLocalizationManager.SharedInstance().getLocalizedString(offerDetail.mOfferName);
		this.m_timevalidForText.text = RYLocalizationManager.SharedInstance().getLocalizedString("offer_valid_till");
		RYLocalizationManager.SharedInstance().SetTextMat(this.m_offerTitleText, FontMatType.eTitleMat, null);
		// Starts the per-frame countdown in Update.
		this.m_canUpdateTime = true;
		if (this.m_iapBgPanel != null)
		{
			this.m_iapBgPanel.sprite = RYCellDisplayManager.SharedInstance().GetIAPCellPanelSprite();
		}
		// Update overwrites this text on the next frame while the countdown is enabled.
		this.m_timerText.text = "00:00:-1";
	}

	/// <summary>
	/// Builds a spine animation name "level_0N" from the set of positive rewards. Four or more
	/// rewards give N = 7; otherwise the first matching pair of booster ids decides N, and none,
	/// one, or no matching pair leaves N at 1.
	/// </summary>
	private string GetAnimationNameForCurrencyBundle(Dictionary<string, object> rewardDetails)
	{
		string nameFormat = "level_{0}{1}";
		int animationIndex = 1;
		Dictionary<string, object> positiveRewards = new Dictionary<string, object>();
		// An offer without rewards has no dictionary, and keeps the first animation.
		rewardDetails = rewardDetails ?? new Dictionary<string, object>();
		foreach (KeyValuePair<string, object> rewardDetail in rewardDetails)
		{
			// Rewards whose value converts to zero or less do not count towards the animation.
			if (Convert.ToInt32(rewardDetail.Value) <= 0)
			{
				continue;
			}
			positiveRewards.Add(rewardDetail.Key, rewardDetail.Value);
		}
		if (positiveRewards != null && positiveRewards.Count > 0)
		{
			// Four or more positive rewards always select the seventh animation, whatever they
			// are.
			if (positiveRewards.Count >= 4)
			{
				animationIndex = 7;
			}
			else
			{
				bool[] hasBooster = new bool[4];
				foreach (KeyValuePair<string, object> keyValuePair in positiveRewards)
				{
					// Ids above 4 are clamped to 4, so booster 5 shares the flag of booster 4.
					// Keys must parse as integers of at least 1, since the id minus one indexes
					// the array.
					int boosterId = Convert.ToInt16(keyValuePair.Key);
					if (boosterId > 4)
					{
						boosterId = 4;
					}
					hasBooster[boosterId - 1] = true;
				}
				// Pairs are tested in a fixed order and the first match wins: {2,1} gives 1, {2,3}
				// 2, {2,4} 3, {1,3} 4, {1,4} 5, {3,4} 6. Example: {"3":2, "5":1} sets flags 2 and
				// 3 and gives 6; three rewards {1,2,3} match the first test and give 1.
				if (hasBooster[1] && hasBooster[0])
				{
					animationIndex = 1;
				}
				else if (hasBooster[1] && hasBooster[2])
				{
					animationIndex = 2;
				}
				else if (hasBooster[1] && hasBooster[3])
				{
					animationIndex = 3;
				}
				else if (hasBooster[0] && hasBooster[2])
				{
					animationIndex = 4;
				}
				else if (hasBooster[0] && hasBooster[3])
				{
					animationIndex = 5;
				}
				else if (hasBooster[2] && hasBooster[3])
				{
					animationIndex = 6;
				}
			}
		}
		// The leading 0 is fixed, so the result is "level_01" to "level_07".
		return string.Format(nameFormat, 0, animationIndex);
	}

	/// <summary>
	/// Shows and positions the offer's reward slots, fills their sprites and counts, and stores the
	/// booster counts that the offer purchase later credits.
	/// </summary>
	private void SetUpBoosterPositionForCount(Dictionary<string, object> mRewardDectn)
	{
		Dictionary<string, object> positiveRewards = new Dictionary<string, object>();
		foreach (KeyValuePair<string, object> keyValuePair in mRewardDectn)
		{
			if (Convert.ToInt32(keyValuePair.Value) <= 0)
			{
				continue;
			}
			positiveRewards.Add(keyValuePair.Key, keyValuePair.Value);
		}
		// Chef offers also spend slots on gold and stars when those are positive. The total is
		// capped at the four slots.
		int count = positiveRewards.Count;
		if (this.m_currentOfferDetail.mOfferType == RYSpecialOfferManagerBundle.OfferType.eChefWithBoosters)
		{
			if (this.goldCounts > 0)
			{
				count++;
			}
			if (this.starCounts > 0)
			{
				count++;
			}
		}
		if (count > 4)
		{
			count = 4;
		}
		// Slots below the count are shown and the rest hidden. The slot array must have four
		// entries.
		for (int i = 0; i < 4; i++)
		{
			this.robinhoodBoosterDetails[i].m_mainObj.gameObject.SetActive(i < count);
		}
		// Chef panels place the slots lower than the other offers (rows at -120/-200 or -165,
		// instead of -90/-180 or -135), with the same column x values.
		if (this.m_currentOfferDetail.mOfferType != RYSpecialOfferManagerBundle.OfferType.eChefWithBoosters)
		{
			switch (count)
			{
				case 1:
					{
						this.robinhoodBoosterDetails[0].m_mainObj.localPosition = new Vector3(-250f, -135f, 0f);
						break;
					}
				case 2:
					{
						this.robinhoodBoosterDetails[0].m_mainObj.localPosition = new Vector3(-355f, -135f, 0f);
						this.robinhoodBoosterDetails[1].m_mainObj.localPosition = new Vector3(-150f, -135f, 0f);
						break;
					}
				case 3:
					{
						this.robinhoodBoosterDetails[0].m_mainObj.localPosition = new Vector3(-355f, -90f, 0f);
						this.robinhoodBoosterDetails[1].m_mainObj.localPosition = new Vector3(-150f, -90f, 0f);
						this.robinhoodBoosterDetails[2].m_mainObj.localPosition = new Vector3(-250f, -180f, 0f);
						break;
					}
				case 4:
					{
						this.robinhoodBoosterDetails[0].m_mainObj.localPosition = new Vector3(-355f, -90f, 0f);
						this.robinhoodBoosterDetails[1].m_mainObj.localPosition = new Vector3(-150f, -90f, 0f);
						this.robinhoodBoosterDetails[2].m_mainObj.localPosition = new Vector3(-355f, -180f, 0f);
						this.robinhoodBoosterDetails[3].m_mainObj.localPosition = new Vector3(-150f, -180f, 0f);
						break;
					}
			}
		}
		else
		{
			switch (count)
			{
				case 1:
					{
						this.robinhoodBoosterDetails[0].m_mainObj.localPosition = new Vector3(-250f, -165f, 0f);
						break;
					}
				case 2:
					{
						this.robinhoodBoosterDetails[0].m_mainObj.localPosition = new Vector3(-355f, -165f, 0f);
						this.robinhoodBoosterDetails[1].m_mainObj.localPosition = new Vector3(-150f, -165f, 0f);
						break;
					}
				case 3:
					{
						this.robinhoodBoosterDetails[0].m_mainObj.localPosition = new Vector3(-355f, -120f, 0f);
						this.robinhoodBoosterDetails[1].m_mainObj.localPosition = new Vector3(-150f, -120f, 0f);
						this.robinhoodBoosterDetails[2].m_mainObj.localPosition = new Vector3(-250f, -200f, 0f);
						break;
					}
				case 4:
					{
						this.robinhoodBoosterDetails[0].m_mainObj.localPosition = new Vector3(-355f, -120f, 0f);
						this.robinhoodBoosterDetails[1].m_mainObj.localPosition = new Vector3(-150f, -120f, 0f);
						this.robinhoodBoosterDetails[2].m_mainObj.localPosition = new Vector3(-355f, -200f, 0f);
						this.robinhoodBoosterDetails[3].m_mainObj.localPosition = new Vector3(-150f, -200f, 0f);
						break;
					}
			}
		}
		int slotIndex = 0;
		// On a chef offer, gold fills the first slot and stars the next, before any booster.
		if (this.m_currentOfferDetail.mOfferType == RYSpecialOfferManagerBundle.OfferType.eChefWithBoosters)
		{
			if (this.goldCounts > 0)
			{
				this.robinhoodBoosterDetails[slotIndex].m_mainImage.sprite = this.utilitie_data.m_boosterPannelGoldImage;
				this.robinhoodBoosterDetails[slotIndex].m_boosterCount.text = this.goldCounts.ToString();
				slotIndex++;
			}
			if (this.starCounts > 0)
			{
				this.robinhoodBoosterDetails[slotIndex].m_mainImage.sprite = this.utilitie_data.m_boosterPannelStarImage;
				this.robinhoodBoosterDetails[slotIndex].m_boosterCount.text = this.starCounts.ToString();
				slotIndex++;
			}
		}
		// Counts are rebuilt from scratch, so they reflect only this reward set.
		this.cbCount = 0;
		this.pickerCount = 0;
		this.swaperCount = 0;
		this.magicWandCount = 0;
		this.unlimitedDuration = 0;
		foreach (KeyValuePair<string, object> reward in positiveRewards)
		{
			// Once all four slots are used, later rewards are neither shown nor stored in the
			// count fields.
			if (slotIndex >= 4)
			{
				continue;
			}
			// Keys and values are parsed as Int16; text that is not a number, or out of range,
			// throws.
			int boosterId = Convert.ToInt16(reward.Key);
			int boosterCount = Convert.ToInt16(reward.Value);
			if (boosterId != 4)
			{
				this.robinhoodBoosterDetails[slotIndex].m_boosterCount.text = boosterCount.ToString();
			}
			else
			{
				this.robinhoodBoosterDetails[slotIndex].m_boosterCount.text = boosterCount + "H";
			}
			// The sprite index is the booster id minus one, so ids must lie from 1 to 5 to fit the
			// five-entry sprite array.
			this.robinhoodBoosterDetails[slotIndex].m_mainImage.sprite = this.utilitie_data.m_boosterImageSprite[boosterId - 1];
			switch (boosterId)
			{
				case 1:
					{
						this.cbCount = boosterCount;
						break;
					}
				case 2:
					{
						this.pickerCount = boosterCount;
						break;
					}
				case 3:
					{
						this.swaperCount = boosterCount;
						break;
					}
				case 4:
					{
						// Hours become minutes here: a reward of 3 gives 180.
						this.unlimitedDuration = boosterCount * 60;
						break;
					}
				case 5:
					{
						this.magicWandCount = boosterCount;
						break;
					}
			}
			slotIndex++;
		}
	}

	/// <summary>
	/// Starts a purchase for the regular pack shown in this row. It passes the product ID to an
	/// Android billing class; nothing in this method waits for the purchase result.
	/// </summary>
	public void OnClickIAP()
	{
		float price;
		Debug.Log("lordetec-RYUIScreenIAPCells-OnClickIAP");
		// Returns without any feedback while RYInAppManager reports busy or an internet check is
		// pending.
		if (RYInAppManager.SharedInstance().isIAPManagerBusy() || this.m_networkCheckInProgress)
		{
			return;
		}
		RYSoundManager.SharedInstance().PlaySFX(AudioClips.sx_ui_default_tap_01, false, 0f, 1f, 1f);
		this.EnableLoading(true);
		this.EnableBobLoadingAnimation(true);
		price = Convert.ToSingle(RYInAppDetailManager.SharedInstance().GetInAppData(this.m_itemID, this.inType, InAppParam.eProductPrice));
		CurrencyType currencyType = this.inType;
		// Gold and star purchases each pass their own code to the user config's play-through
		// record.
		if (currencyType == CurrencyType.eGoldBars)
		{
			RYUserConfigManager.SharedInstance().AddGamePlayThrough("23");
		}
		else if (currencyType == CurrencyType.eStars)
		{
			RYUserConfigManager.SharedInstance().AddGamePlayThrough("22");
		}
		this.m_networkCheckInProgress = true;
		this.m_networkCheckInProgress = false;
		Dictionary<string, object> purchaseDetails = new Dictionary<string, object>();
		Dictionary<string, object> boosterItemsToBeCredited = this.GetBoosterItemsToBeCredited(false);
		if (this.inType == CurrencyType.eGoldBars)
		{
			boosterItemsToBeCredited.Add("gold", this.m_itemCreditCount + this.m_extraCreditCount);
		}
		else if (this.inType == CurrencyType.eStars)
		{
			boosterItemsToBeCredited.Add("stars", this.m_itemCreditCount + this.m_extraCreditCount);
		}
		if (this.m_unlimitedHeartDuration > 0)
		{
			boosterItemsToBeCredited["ul"] = this.m_unlimitedHeartDuration * 60;
		}
		purchaseDetails.Add(this.storeID, boosterItemsToBeCredited);
		// Product ID resolved from this row's item id and currency, and handed to the billing call
		// below.
		string productIDByKeyID = RYInAppManager.SharedInstance().GetProductIDByKeyID(this.m_itemID, this.inType);
		Debug.Log("lordetec--购买产品的ID是：" + productIDByKeyID);
		// Sets two static string fields on the Java helper class, naming "LevelMap" and
		// "OnPurchaseSuccess", before the payment is started.
		AndroidJavaClass purchaseHelper = new AndroidJavaClass("org.roid.purchase.PurchaseHelper");
		purchaseHelper.SetStatic<string>("purchaseObject", "LevelMap");
		purchaseHelper.SetStatic<string>("purchaseFunction", "OnPurchaseSuccess");
		AndroidJavaClass billingManager = new AndroidJavaClass("org.roid.hms.billing.HMSBillingManager");
		// Calls the static Java method payNew with the product ID as its single argument.
		billingManager.CallStatic("payNew", new object[] { productIDByKeyID });
		// Disposing the AndroidJavaClass wrappers releases the Java class references they hold.
		purchaseHelper.Dispose();
		billingManager.Dispose();
	}

	private void CreditComboBoosters()
	{
		if (this.m_comboBoosters == null || this.m_comboBoosters.Count == 0)
		{
			return;
		}
		Dictionary<VirtualPurchaseItems, int> virtualPurchaseItems = new Dictionary<VirtualPurchaseItems, int>();
		foreach (KeyValuePair<string, object> mComboBooster in this.m_comboBoosters)
		{
			int boosterId = Convert.ToInt32(mComboBooster.Key);
			int boosterCount = Convert.ToInt32(this.m_comboBoosters[mComboBooster.Key]);
			switch (boosterId)
			{
				case 1:
					{
						int userInGameBoosterCount = RYUserConfigManager.SharedInstance().GetUserInGameBoosterCount(VirtualPurchaseItems.eColorBomb);
						RYUserConfigManager.SharedInstance().SetUserInGameBoosterCount(VirtualPurchaseItems.eColorBomb, userInGameBoosterCount + boosterCount, true);
						virtualPurchaseItems.Add(VirtualPurchaseItems.eColorBomb, boosterCount);
						break;
					}
				case 2:
					{
						int userInGameBoosterCount = RYUserConfigManager.SharedInstance().GetUserInGameBoosterCount(VirtualPurchaseItems.eSmasher);
						RYUserConfigManager.SharedInstance().SetUserInGameBoosterCount(VirtualPurchaseItems.eSmasher, userInGameBoosterCount + boosterCount, true);
						virtualPurchaseItems.Add(VirtualPurchaseItems.eSmasher, boosterCount);
						break;
					}
				case 3:
					{
						int userInGameBoosterCount = RYUserConfigManager.SharedInstance().GetUserInGameBoosterCount(VirtualPurchaseItems.eSwapper);
						RYUserConfigManager.SharedInstance().SetUserInGameBoosterCount(VirtualPurchaseItems.eSwapper, userInGameBoosterCount + boosterCount, true);
						virtualPurchaseItems.Add(VirtualPurchaseItems.eSwapper, boosterCount);
						break;
					}
				case 4:
					{
						RYUnlimitedLivesManager.SharedInstance().AddUnlimitedLives(boosterCount * 60, false, 0);
						break;
					}
				case 5:
					{
						int userInGameBoosterCount = RYUserConfigManager.SharedInstance().GetUserInGameBoosterCount(VirtualPurchaseItems.eMagicWand);
						RYUserConfigManager.SharedInstance().SetUserInGameBoosterCount(VirtualPurchaseItems.eMagicWand, userInGameBoosterCount + boosterCount, true);
						virtualPurchaseItems.Add(VirtualPurchaseItems.eMagicWand, boosterCount);
						break;
					}
			}
		}
		if (virtualPurchaseItems.Count > 0)
		{
			RYAnalyticsEventManager.SharedInstance().BoosterSources(this.m_analyticsNameForBoosterSource, virtualPurchaseItems);
		}
	}

	/// <summary>
	/// Maps booster counts to short keys: cb, pi, sw, ul and mw. With true it reads the offer count
	/// fields filled by SetUpBoosterPositionForCount and skips zeros. With false it reads
	/// m_comboBoosters and converts hours to minutes, so {"1":2, "4":3} gives {"cb":2, "ul":180}.
	/// </summary>
	private Dictionary<string, object> GetBoosterItemsToBeCredited(bool forOfferPack)
	{
		Dictionary<string, object> boosterItems = new Dictionary<string, object>();
		if (forOfferPack)
		{
			if (this.swaperCount > 0)
			{
				boosterItems.Add("sw", this.swaperCount);
			}
			if (this.pickerCount > 0)
			{
				boosterItems.Add("pi", this.pickerCount);
			}
			if (this.cbCount > 0)
			{
				boosterItems.Add("cb", this.cbCount);
			}
			if (this.magicWandCount > 0)
			{
				boosterItems.Add("mw", this.magicWandCount);
			}
			if (this.unlimitedDuration > 0)
			{
				boosterItems.Add("ul", this.unlimitedDuration);
			}
		}
		else if (this.m_comboBoosters != null && this.m_comboBoosters.Count != 0)
		{
			foreach (KeyValuePair<string, object> mComboBooster in this.m_comboBoosters)
			{
				int boosterId = Convert.ToInt32(mComboBooster.Key);
				int boosterCount = Convert.ToInt32(this.m_comboBoosters[mComboBooster.Key]);
				switch (boosterId)
				{
					case 1:
						{
							boosterItems.Add("cb", boosterCount);
							break;
						}
					case 2:
						{
							boosterItems.Add("pi", boosterCount);
							break;
						}
					case 3:
						{
							boosterItems.Add("sw", boosterCount);
							break;
						}
					case 4:
						{
							boosterItems.Add("ul", boosterCount * 60);
							break;
						}
					case 5:
						{
							boosterItems.Add("mw", boosterCount);
							break;
						}
				}
			}
		}
		return boosterItems;
	}

	/// <summary>
	/// Adds one purchase to the stored total spend: 10 plus 4.99 gives 14.99.
	/// </summary>
	private void updateSpend(float val)
	{
		float totalSpend = RYUserConfigManager.SharedInstance().getTotalSpendByUser();
		totalSpend += val;
		RYUserConfigManager.SharedInstance().setTotalSpendByUser(totalSpend);
	}

	private void EnableLoading(bool enable)
	{
		Debug.Log("lordetec--EnableLoading加载图片打开：" + enable);
		if (this.m_loadingImage != null)
		{
			this.m_loadingImage.SetActive(false);
		}
	}

	/// <summary>
	/// Closes the shop screen that matches this row's currency if it is the current screen, then
	/// shows the slide-in purchase-failed dialogue.
	/// </summary>
	private void displayPurchaseFailedDialogue()
	{
		// Any exception while finding or closing the screen is ignored, so the dialogue below is
		// still shown.
		try
		{
			if (this.inType != CurrencyType.eGoldBars)
			{
				if (this.inType == CurrencyType.eStars && RYUserInterfaceManager.SharedInstance().CURRENT_UI.UI_STATE == Remy.UserInterface.UserInterfaceStates.ShopStarUIScreen)
				{
					RYUserInterfaceManager.SharedInstance().GetAnyUSerInterfaceInHierarchy(Remy.UserInterface.UserInterfaceStates.ShopStarUIScreen).OnBackButtonClick();
				}
			}
			else if (RYUserInterfaceManager.SharedInstance().CURRENT_UI.UI_STATE == Remy.UserInterface.UserInterfaceStates.ShopGoldbarUIScreen)
			{
				RYUserInterfaceManager.SharedInstance().GetAnyUSerInterfaceInHierarchy(Remy.UserInterface.UserInterfaceStates.ShopGoldbarUIScreen).OnBackButtonClick();
			}
		}
		catch
		{
		}
		// The dialogue receives its alert type and three string entries: title, description, and
		// the name of the sad animation.
		Dictionary<string, object> dialogueData = new Dictionary<string, object>()
		{
			{ "alert_type", SimpleAlertTypes.eCommonSlideInPanel },
			{ "title", "purchase_failed" },
			{ "desc", "purchase_failed_desc" },
			{ "bob_animation_name", "sad" }
		};
		RYUserInterfaceManager.SharedInstance().mSimpleDialogue.DisplaySimpleDialogue(dialogueData);
	}

	private void displayNoNetworkDialogue()
	{
		try
		{
			if (this.inType != CurrencyType.eGoldBars)
			{
				if (this.inType == CurrencyType.eStars && RYUserInterfaceManager.SharedInstance().CURRENT_UI.UI_STATE == Remy.UserInterface.UserInterfaceStates.ShopStarUIScreen)
				{
					RYUserInterfaceManager.SharedInstance().GetAnyUSerInterfaceInHierarchy(Remy.UserInterface.UserInterfaceStates.ShopStarUIScreen).OnBackButtonClick();
				}
			}
			else if (RYUserInterfaceManager.SharedInstance().CURRENT_UI.UI_STATE == Remy.UserInterface.UserInterfaceStates.ShopGoldbarUIScreen)
			{
				RYUserInterfaceManager.SharedInstance().GetAnyUSerInterfaceInHierarchy(Remy.UserInterface.UserInterfaceStates.ShopGoldbarUIScreen).OnBackButtonClick();
			}
		}
		catch
		{
		}
		Dictionary<string, object> dialogueData = new Dictionary<string, object>()
		{
			{ "alert_type", SimpleAlertTypes.eNoNetwork },
			{ "title", "no_network_title" },
			{ "desc", "no_network_desc" }
		};
		RYUserInterfaceManager.SharedInstance().mSimpleDialogue.DisplaySimpleDialogue(dialogueData);
	}

	private void displayPurchaseSuccessDialogue()
	{
		Dictionary<string, object> dialogueData = new Dictionary<string, object>();
		dialogueData["alert_type"] = SimpleAlertTypes.eCommonIAPSuccessDialogue;
		dialogueData["title"] = "purchase_success";
		if (this.inType == CurrencyType.eGoldBars)
		{
			dialogueData["desc"] = "purchase_success_gold_desc";
		}
		else
		{
			dialogueData["desc"] = "purchase_success_stars_desc";
		}
		dialogueData["bob_animation_name"] = "encouraging";
		dialogueData["combo_items_decn"] = this.m_comboBoosters;
		if (this.inType == CurrencyType.eGoldBars)
		{
			dialogueData["iapItemCount_gold"] = this.m_itemCreditCount;
			dialogueData["purchased_item_gold"] = this.m_iapIconSprite;
		}
		else if (this.inType == CurrencyType.eStars)
		{
			dialogueData["iapItemCount_star"] = this.m_itemCreditCount;
			dialogueData["purchased_item_star"] = this.m_iapIconSprite;
		}
		dialogueData["extra_credit_count"] = this.m_extraCreditCount;
		if (this.m_cellType == IAPCellType.eSingle)
		{
			dialogueData["single_item_purchase"] = true;
		}
		dialogueData["unlimited_heart_duration"] = this.m_unlimitedHeartDuration;
		RYUserInterfaceManager.SharedInstance().mSimpleDialogue.DisplaySimpleDialogue(dialogueData);
	}

	private void EnableBobLoadingAnimation(bool val)
	{
	}

	private string GetLocationForAnalytics()
	{
		string locationForAnalytics = "ErrorInTry";
		try
		{
			if (this.inType != CurrencyType.eGoldBars)
			{
				if (this.inType == CurrencyType.eStars && RYUserInterfaceManager.SharedInstance().CURRENT_UI.UI_STATE == Remy.UserInterface.UserInterfaceStates.ShopStarUIScreen)
				{
					locationForAnalytics = RYUserInterfaceManager.SharedInstance().GetAnyUSerInterfaceInHierarchy(Remy.UserInterface.UserInterfaceStates.ShopStarUIScreen).GetComponent<RYUIScreenShopStars>().GetLocationForAnalytics();
				}
			}
			else if (RYUserInterfaceManager.SharedInstance().CURRENT_UI.UI_STATE == Remy.UserInterface.UserInterfaceStates.ShopGoldbarUIScreen)
			{
				locationForAnalytics = RYUserInterfaceManager.SharedInstance().GetAnyUSerInterfaceInHierarchy(Remy.UserInterface.UserInterfaceStates.ShopGoldbarUIScreen).GetComponent<RYUIScreenShopGoldBars>().GetLocationForAnalytics();
			}
		}
		catch
		{
		}
		return locationForAnalytics;
	}

	/// <summary>
	/// Buys the special offer. It first checks the connection, then calls
	/// RYInAppManager.BuyOfferPack. On success it credits currencies, boosters, chef and lives,
	/// updates the spend totals and analytics, and hides the row.
	/// </summary>
	public void OnClickRobinhoodIAPIAP()
	{
		Debug.Log("lordetec-RYUIScreenIAPCells-OnClickRobinhoodIAPIAP");
		// Returns if the IAP manager is busy, this row's offer was already bought, or a check is
		// pending.
		if (RYInAppManager.SharedInstance().isIAPManagerBusy() || this.m_purchased || this.m_networkCheckInProgress)
		{
			return;
		}
		RYSoundManager.SharedInstance().PlaySFX(AudioClips.sx_ui_default_tap_01, false, 0f, 1f, 1f);
		this.EnableLoading(true);
		this.EnableBobLoadingAnimation(true);
		// Set before the coroutine starts and cleared as soon as its callback runs, so taps during
		// the check are ignored.
		this.m_networkCheckInProgress = true;
		// The coroutine runs on this component, so deactivating the row stops it before the
		// callback fires.
		base.StartCoroutine(RYServerInterface.SharedInstance().CheckForInternet((bool isInternetAvailable) => {
			this.m_networkCheckInProgress = false;
			if (!isInternetAvailable)
			{
				this.displayPurchaseFailedDialogue();
				return;
			}
			Dictionary<string, object> purchaseDetails = new Dictionary<string, object>();
			// Only positive booster counts are included, and gold and stars are added below only
			// when positive.
			Dictionary<string, object> boosterItemsToBeCredited = this.GetBoosterItemsToBeCredited(true);
			if (this.goldCounts > 0)
			{
				boosterItemsToBeCredited.Add("gold", this.goldCounts);
			}
			if (this.starCounts > 0)
			{
				boosterItemsToBeCredited.Add("stars", this.starCounts);
			}
			// Only eChefWithBoosters adds the chef id here; a seasonal chef offer adds no chef
			// entry.
			if (this.m_currentOfferDetail.mOfferType == RYSpecialOfferManagerBundle.OfferType.eChefWithBoosters)
			{
				boosterItemsToBeCredited.Add("chef", this.m_currentOfferDetail.mChef_id);
			}
			// The items to credit are keyed by the offer's store id. BuyOfferPack receives them
			// together with the offer's configured price.
			purchaseDetails.Add(this.m_storeSpecificID, boosterItemsToBeCredited);
			RYInAppManager.SharedInstance().BuyOfferPack(this.m_storeSpecificID, this.m_currentOfferDetail.mAnalyticsName, this.m_localfilePrice, purchaseDetails, (bool isPurchaseDone, string msg) => {
				// The credit items are saved to file whatever the outcome, before anything else in
				// the callback runs.
				RYConfigManager.SharedInstance().InappCreditItemsSaveToFile(null);
				this.EnableLoading(false);
				this.EnableBobLoadingAnimation(false);
				this.m_priceTextObject.SetActive(true);
				if (isPurchaseDone)
				{
					RYRobinHoodEventManager.SharedInstance().CheckForEasyLevelOnIAP();
					RYUtilities.LogText("RemyReciept : " + msg);
					// Hiding the offer icon on the level map is best effort; if that screen or its
					// component is missing, the exception is ignored.
					try
					{
						RYUserInterfaceManager.SharedInstance().GetAnyUSerInterfaceInHierarchy(Remy.UserInterface.UserInterfaceStates.LevelMap).gameObject.GetComponent<RYLevelMapScreen>().HideSpecialOfferIcon();
					}
					catch
					{
					}
					// Balances are raised by the offer amounts; a zero amount writes the balance
					// back unchanged.
					RYUserConfigManager.SharedInstance().SetUserBalance(CurrencyType.eGoldBars, RYUserConfigManager.SharedInstance().GetUserBalance(CurrencyType.eGoldBars) + this.goldCounts, true);
					RYUserConfigManager.SharedInstance().SetUserBalance(CurrencyType.eStars, RYUserConfigManager.SharedInstance().GetUserBalance(CurrencyType.eStars) + this.starCounts, true);
					if (this.m_currentOfferDetail.mOfferType == RYSpecialOfferManagerBundle.OfferType.eChefWithBoosters)
					{
						// The chef is recorded as bought at the level after the current
						// LevelProgress count. The offer manager also keeps this chef id as the
						// last bundle bought.
						RYUserConfigManager.SharedInstance().SaveChefPurchasedLevel(this.m_currentOfferDetail.mChef_id, RYUserConfigManager.SharedInstance().LevelProgress.Count + 1, "robinhood_iap_ui", SpecialChefPurchaseLocation.eRobinhoodOffer, true);
						RYSpecialOfferManagerBundle.SharedInstance().CHEF_ID_BUNDLE_PURCHASED_LAST = this.m_currentOfferDetail.mChef_id;
						RYSpecialOfferManagerBundle.SharedInstance().IS_CHEF_BUNDLE_PURCHASED_LAST = true;
					}
					// All four booster counts are added; counts that stayed zero leave the stored
					// values unchanged.
					RYUserConfigManager.SharedInstance().SetUserInGameBoosterCount(VirtualPurchaseItems.eSwapper, RYUserConfigManager.SharedInstance().GetUserInGameBoosterCount(VirtualPurchaseItems.eSwapper) + this.swaperCount, true);
					RYUserConfigManager.SharedInstance().SetUserInGameBoosterCount(VirtualPurchaseItems.eSmasher, RYUserConfigManager.SharedInstance().GetUserInGameBoosterCount(VirtualPurchaseItems.eSmasher) + this.pickerCount, true);
					RYUserConfigManager.SharedInstance().SetUserInGameBoosterCount(VirtualPurchaseItems.eColorBomb, RYUserConfigManager.SharedInstance().GetUserInGameBoosterCount(VirtualPurchaseItems.eColorBomb) + this.cbCount, true);
					RYUserConfigManager.SharedInstance().SetUserInGameBoosterCount(VirtualPurchaseItems.eMagicWand, RYUserConfigManager.SharedInstance().GetUserInGameBoosterCount(VirtualPurchaseItems.eMagicWand) + this.magicWandCount, true);
					// Unlimited lives are granted in minutes and only when positive.
					if (this.unlimitedDuration > 0)
					{
						RYUnlimitedLivesManager.SharedInstance().AddUnlimitedLives(this.unlimitedDuration, false, 0);
					}
					// Set before the dialogue, so no later tap on this row can buy the offer
					// again.
					this.m_purchased = true;
					this.DisplayPurchaseSuccessDialogueRobinhood();
					// Two PlayerPrefs keys keep a running purchase count and cost: a count of 2
					// becomes 3, and a total of 10 becomes 14.99 after a 4.99 offer.
					int iapCount = PlayerPrefs.GetInt("Apsalar_IAP_Count", 0);
					iapCount++;
					PlayerPrefs.SetInt("Apsalar_IAP_Count", iapCount);
					float totalCost = this.m_localfilePrice;
					totalCost += PlayerPrefs.GetFloat("Apsalar_IAP_Total_Cost", 0f);
					PlayerPrefs.SetFloat("Apsalar_IAP_Total_Cost", totalCost);
					this.updateSpend(this.m_localfilePrice);
					RYRobinHoodEventManager.SharedInstance().SendInAppEvent(this.m_currentOfferDetail.mAnalyticsName, this.m_storeSpecificID, this.m_localfilePrice);
					RYRobinHoodEventManager.SharedInstance().OfferPurchased(this.m_currentOfferDetail.mCompaignID);
					RYAnalyticsEventManager.SharedInstance().OfferPackPurchaseDoneEvents(this.m_currentOfferDetail.mAnalyticsName, this.m_storeSpecificID, this.m_localfilePrice, this.goldCounts, this.starCounts);
					RYSpecialOfferManagerBundle.SharedInstance().OfferPurchased(this.m_currentOfferDetail.mCompaignID);
					RYUserConfigManager.SharedInstance().IN_APP_PURCHASE = true;
					// Deactivating the row also stops its Update countdown. The analytics call
					// after it still runs, since it is an ordinary method call.
					base.gameObject.SetActive(false);
					RYAnalyticsEventManager.SharedInstance().PurchaseEvent(true, this.m_currentOfferDetail.mAnalyticsName, this.m_storeSpecificID, msg);
				}
				else
				{
					// On failure m_purchased stays false, so the user can tap again to retry.
					RYAnalyticsEventManager.SharedInstance().PurchaseEvent(false, this.m_currentOfferDetail.mAnalyticsName, this.m_storeSpecificID, msg);
					this.displayPurchaseFailedDialogue();
				}
			}, this.m_currentOfferDetail.mCompaignID, this.m_currentOfferDetail.mOfferType, false, false);
		}));
	}

	/// <summary>
	/// Shows the success dialogue for an offer. It always passes both currency sprites and counts,
	/// even when one count is zero.
	/// </summary>
	private void DisplayPurchaseSuccessDialogueRobinhood()
	{
		Dictionary<string, object> dialogueData = new Dictionary<string, object>();
		dialogueData["alert_type"] = SimpleAlertTypes.eCommonIAPSuccessDialogue;
		dialogueData["title"] = "purchase_success";
		// The description key is the one the last InitializeRobinhoodCells call stored for this
		// offer type.
		dialogueData["desc"] = this.utilitie_data.m_robinhoodPurchaseSucessDesc;
		dialogueData["bob_animation_name"] = "encouraging";
		RYSpecialOfferManagerBundle.OfferType mOfferType = this.m_currentOfferDetail.mOfferType;
		// Reward lists are passed only for chef and booster offers, and chef offers also pass the
		// chef id.
		if (mOfferType == RYSpecialOfferManagerBundle.OfferType.eChefWithBoosters)
		{
			dialogueData["combo_items_decn"] = this.m_currentOfferDetail.mRewards;
			dialogueData["chefIdOfPurchase"] = this.m_currentOfferDetail.mChef_id;
		}
		else if (mOfferType == RYSpecialOfferManagerBundle.OfferType.eGoldPackWithBoosters || mOfferType == RYSpecialOfferManagerBundle.OfferType.eStarPackWithBoosters)
		{
			dialogueData["combo_items_decn"] = this.m_currentOfferDetail.mRewards;
		}
		dialogueData["purchased_item_star"] = this.utilitie_data.m_boosterPannelStarImage;
		dialogueData["purchased_item_gold"] = this.utilitie_data.m_boosterPannelGoldImage;
		dialogueData["iapItemCount_star"] = this.starCounts;
		dialogueData["iapItemCount_gold"] = this.goldCounts;
		RYUserInterfaceManager.SharedInstance().mSimpleDialogue.DisplaySimpleDialogue(dialogueData);
	}

	/// <summary>
	/// Refreshes the offer countdown every frame until it expires.
	/// </summary>
	private void Update()
	{
		if (!this.m_canUpdateTime)
		{
			return;
		}
		// DateTime.Subtract ignores DateTime.Kind, so endDate is compared with the local clock as
		// a plain value.
		this.remainingDays = this.endDate.Subtract(DateTime.Now);
		// Once time runs out, the timer shows the localized "time_is_up" text and the countdown
		// stops.
		if (this.remainingDays.TotalSeconds <= 0)
		{
			this.m_timerText.text = RYLocalizationManager.SharedInstance().getLocalizedString("time_is_up");
			this.m_canUpdateTime = false;
		}
		else if (this.remainingDays.TotalDays <= 2)
		{
			// Two days or less use the shorter format. Example: 1 day 5 hours left (TotalDays
			// about 1.21) uses timeDisplay, while 3.5 days uses the day-hour-minute-second format.
			this.m_timerText.text = RYUtilities.timeDisplay(this.remainingDays);
		}
		else
		{
			this.m_timerText.text = RYUtilities.timeDisplayWithDHMS(this.remainingDays, true);
		}
	}

	/// <summary>
	/// Rewrites yen-marked prices: "¥ 6.00" becomes "6.00 元". The replace removes only "¥" followed
	/// by a space, so "¥6.00" keeps its sign and gains the suffix. A null argument throws.
	/// </summary>
	private string Chinesization(string result)
	{
		if (result.Contains("¥"))
		{
			result = result.Replace("¥ ", "");
			result += " 元";
		}
		return result;
	}

	/// <summary>
	/// Widgets of the plain single-pack layout, assigned in the inspector.
	/// </summary>
	[System.Serializable]
	private class IAP_Normal_Cell
	{
		public Image m_iapBgPanel;

		public GameObject m_mainObject;

		public GameObject m_tagObject;

		public TextMeshProUGUI m_tagText;

		public TextMeshProUGUI m_itemCountText;

		public Text m_priceText;

		public Image m_iapImage;

		public GameObject m_loadingImage;

		public GameObject m_unlimitedLivesPanel;

		public TextMeshProUGUI m_unlimitedLivesText;

		public TextMeshProUGUI m_unlimitedLivesDurationText;

		public IAP_Normal_Cell()
		{
		}
	}

	/// <summary>
	/// First-purchase layout: a full plain cell plus the bonus badge, bonus currency image and
	/// bonus count.
	/// </summary>
	[System.Serializable]
	private class IAP_Normal_FPC_Cell
	{
		public RYUIScreenIAPCells.IAP_Normal_Cell m_noramalCellsDetails;

		public GameObject m_firstPurchaseBonusTag;

		public Image m_bonusCurencyImage;

		public TextMeshProUGUI m_bonusCurencyCountText;

		public TextMeshProUGUI m_firstPurchaseBonusText;

		public IAP_Normal_FPC_Cell()
		{
		}
	}

	/// <summary>
	/// Widgets of the combo layout, including the booster slots that InitializeIAPCells fills and
	/// positions.
	/// </summary>
	[System.Serializable]
	private class IAP_Combo_Cell
	{
		public Image m_iapBgPanel;

		public GameObject m_mainObject;

		public TextMeshProUGUI m_comboTitle;

		public TextMeshProUGUI m_itemCountText;

		public Text m_priceText;

		public Image m_iapImage;

		public GameObject m_loadingImage;

		public GameObject m_tagObject;

		public TextMeshProUGUI m_tagText;

		public RYGenericUISpineAnimation m_mainImageSpine;

		/// <summary>
		/// Must hold at least four slots, since InitializeIAPCells hides indices 0 to 3.
		/// </summary>
		public RYUIScreenIAPCells.BoosterDetails[] m_BoosterDeatils;

		public IAP_Combo_Cell()
		{
		}
	}

	/// <summary>
	/// One reward slot: its root transform, which the code moves and toggles, its icon and its
	/// count text.
	/// </summary>
	[System.Serializable]
	private class BoosterDetails
	{
		public ComboIAPItems m_boosterType;

		public Transform m_mainObj;

		public Image m_mainImage;

		public TextMeshProUGUI m_boosterCount;

		public BoosterDetails()
		{
		}
	}

	/// <summary>
	/// Assets shared by every layout.
	/// </summary>
	[System.Serializable]
	private class UtilitiesData
	{
		/// <summary>
		/// Indexed by booster id minus one, so entry 0 is booster 1 and entry 4 is booster 5.
		/// </summary>
		public Sprite[] m_boosterImageSprite = new Sprite[5];

		public Sprite m_boosterPannelStarImage;

		public Sprite m_boosterPannelGoldImage;

		/// <summary>
		/// Localization key for the offer success description. It is written at runtime rather than
		/// set in the inspector.
		/// </summary>
		public string m_robinhoodPurchaseSucessDesc;

		public SkeletonDataAsset m_itemDataAsset;

		public UtilitiesData()
		{
		}
	}

	/// <summary>
	/// Widgets every special-offer panel has: background, title, discount, price, validity timer
	/// and loading image.
	/// </summary>
	[System.Serializable]
	private class RobinHoodCommonData
	{
		public Image m_iapBgPanel;

		public GameObject m_mainObject;

		public TextMeshProUGUI m_offerTitleText;

		public TextMeshProUGUI m_offText;

		public Text m_percentageValueText;

		public Text m_priceText;

		public TextMeshProUGUI m_offerValidForText;

		public TextMeshProUGUI m_offerValidTimerText;

		public GameObject m_loadingImage;

		public TextMeshProUGUI m_saleText;

		public RobinHoodCommonData()
		{
		}
	}

	/// <summary>
	/// Chef offer panel: chef spine, grid preview, stats texts and four reward slots.
	/// </summary>
	[System.Serializable]
	private class IAP_RobinHood_Chef_Cell
	{
		public TextMeshProUGUI m_powerText;

		public TextMeshProUGUI m_powerNameText;

		public TextMeshProUGUI m_cookingSpeedText;

		public TextMeshProUGUI m_cookingSpeedValueText;

		public TextMeshProUGUI m_descriptionText;

		/// <summary>
		/// Shown only for seasonal chef offers, with the offer's localized description.
		/// </summary>
		public TextMeshProUGUI m_chefBuyInfoText;

		public RYChefUI m_ChefSpine;

		public RYSpineGridDemoAnimation m_GridAnim;

		public RYUIScreenIAPCells.RobinHoodCommonData m_robinhoodComonData;

		public RYUIScreenIAPCells.BoosterDetails[] m_BoosterDeatils;

		public IAP_RobinHood_Chef_Cell()
		{
		}
	}

	/// <summary>
	/// Panel for a star or gold pack with boosters. The currency icon and count are set by offer
	/// type, and SetUpBoosterPositionForCount fills the slots.
	/// </summary>
	[System.Serializable]
	private class IAP_RobinHood_CurencyBooster_Cell
	{
		public Image m_itemImage;

		public RYGenericUISpineAnimation m_mainImageSpine;

		public TextMeshProUGUI m_itemCreditCount;

		public RYUIScreenIAPCells.RobinHoodCommonData m_robinhoodComonData;

		public RYUIScreenIAPCells.BoosterDetails[] m_BoosterDeatils;

		public IAP_RobinHood_CurencyBooster_Cell()
		{
		}
	}

	/// <summary>
	/// Panel for an offer that has a single currency amount, shared by star and gold packs.
	/// </summary>
	[System.Serializable]
	private class IAP_RobinHood_SingleCurency_Cell
	{
		public RYGenericUISpineAnimation m_mainImageSpine;

		public TextMeshProUGUI m_itemCreditCount;

		public RYUIScreenIAPCells.RobinHoodCommonData m_robinhoodComonData;

		public IAP_RobinHood_SingleCurency_Cell()
		{
		}
	}

	/// <summary>
	/// Panel for an offer that gives both stars and gold, each with its own count and spine.
	/// </summary>
	[System.Serializable]
	private class IAP_RobinHood_Curency_Combo_Cell
	{
		public TextMeshProUGUI m_starCreditCount;

		public TextMeshProUGUI m_goldCreditCount;

		public RYGenericUISpineAnimation m_StarImageSpine;

		public RYGenericUISpineAnimation m_GoldImageSpine;

		public RYUIScreenIAPCells.RobinHoodCommonData m_robinhoodComonData;

		public IAP_RobinHood_Curency_Combo_Cell()
		{
		}
	}
}
