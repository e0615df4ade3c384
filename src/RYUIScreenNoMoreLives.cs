/*
 * Shows the out-of-lives popup, which offers three ways to get lives: a full refill bought with
 * gold bars, one life for watching a rewarded video, or a request to friends. It also shows
 * subscription perks. While enabled, it listens for energy, timer and gold events so its counters
 * stay current. When the entry animation starts, InitializeScreen runs once. It decides whether
 * the ad button appears, applies localized text and sprites, adjusts the layout for special
 * events, animates the buttons in from zero scale, computes the refill cost and builds the
 * subscription panel. Closing the popup through the ask-friends button defers opening the inbox
 * until the exit animation has completed.
 */
using UnityEngine;
using UnityEngine.UI;
using TMPro;
using Remy;
using Remy.UserInterface;
using DG.Tweening;
using System;
using System.Collections.Generic;

public class RYUIScreenNoMoreLives : RYUserInterface
{
    /// <summary>
    /// Shown only when a rewarded video is loaded for the ask-life area and the config flag for
    /// this dialogue is true; otherwise hidden in InitializeScreen.
    /// </summary>
    [SerializeField]
    GameObject m_adsButton;
    [SerializeField]
    RectTransform m_buttonAskFriends;
    [SerializeField]
    RectTransform m_buttonBuyLives;
    [SerializeField]
    TextMeshProUGUI m_livesCost;
    [SerializeField]
    TextMeshProUGUI m_timerText;
    [SerializeField]
    TextMeshProUGUI m_currentHeartsCountText;
    [SerializeField]
    TextMeshProUGUI m_goldBarCount;
    [SerializeField]
    RectTransform m_bgObject;
    [SerializeField] Image m_HeartBG;

    [SerializeField] GameObject m_subBenifitParent;
    [SerializeField] GameObject m_subExtraHeartParent;
    [SerializeField] GameObject m_subFastRefilParent;
    [SerializeField] TextMeshProUGUI m_sub_title_text;
    [SerializeField] TextMeshProUGUI m_sub_extra_heart_text;
    [SerializeField] TextMeshProUGUI m_sub_fast_refill_text;
    [SerializeField] Image m_sub_mainImage;
    [SerializeField] Sprite[] m_sub_hat_default_image;

    [SerializeField] Image m_titlePanelImage, m_BGPanelImage;

    [Header("Localization_Text")]
    [SerializeField]
    TextMeshProUGUI m_titleText, m_titleText1, m_nextLifeIn, m_askFriends, m_buyLives;
    /// <summary>
    /// Gold bar price of the refill, computed in InitializeScreen and charged by OnClickBuyLives,
    /// so the two always use the same figure.
    /// </summary>
    int m_instantFillCost;
    string m_comingSoon;
    bool m_canShowComingSoonText = true;
    /// <summary>
    /// Gates OnClickWatchAds; it is cleared after a rewarded view, so further taps do nothing until
    /// InitializeScreen sets it again.
    /// </summary>
    bool mIsAdvertisementAvailable = false;
    private void OnEnable()
    {
        // Reset on every enable so an ask-friends tap from an earlier showing cannot open the
        // inbox when this showing closes.
        shouldOpenNewInbox = false;
        // Removing before adding keeps exactly one handler even if OnEnable runs twice without
        // OnDisable; removing an absent delegate does nothing.
        GameEventManager.Instance.EventSetEnergyTimerText -= new GameEventManager.GameEventString(EventSetEnergyTimerText);
        GameEventManager.Instance.EventSetEnergyTimerText += new GameEventManager.GameEventString(EventSetEnergyTimerText);
        GameEventManager.Instance.EventSetEnergyText -= new GameEventManager.GameEventString(EventSetEnergyText);
        GameEventManager.Instance.EventSetEnergyText += new GameEventManager.GameEventString(EventSetEnergyText);

        // Events fire only on change, so the current energy and gold are pushed in directly to
        // avoid showing stale values.
        EventSetEnergyText(RYEnergyController.SharedInstance().GetCurrentEnergy().ToString());

        GameEventManager.Instance.UpdateGoldCurrency -= new GameEventManager.GameEventLong(UpdateGoldCurrency);
        GameEventManager.Instance.UpdateGoldCurrency += new GameEventManager.GameEventLong(UpdateGoldCurrency);
        UpdateGoldCurrency(RYUserConfigManager.SharedInstance().GetUserBalance(CurrencyType.eGoldBars));

        // Clears the timer until the next timer event supplies a value.
        EventSetEnergyTimerText(string.Empty);
    }

    private void OnDisable()
    {
        GameEventManager.Instance.EventSetEnergyTimerText -= new GameEventManager.GameEventString(EventSetEnergyTimerText);
        GameEventManager.Instance.EventSetEnergyText -= new GameEventManager.GameEventString(EventSetEnergyText);
        GameEventManager.Instance.UpdateGoldCurrency -= new GameEventManager.GameEventLong(UpdateGoldCurrency);
    }

    void EventSetEnergyTimerText(string value)
    {
        m_timerText.text = value;
    }

    void EventSetEnergyText(string value)
    {
        m_currentHeartsCountText.text = value;
    }

    void UpdateGoldCurrency(long totalGoldbars)
    {
        // The gold counter reference may be unset, so updates are skipped rather than throwing.
        if (m_goldBarCount != null)
            m_goldBarCount.text = totalGoldbars.ToString("n0");
    }

    void InitializeScreen()
    {
        object adsDetails = null;
        bool isAdsAvialableForPopUp = false;

        adsDetails = RYConfigManager.SharedInstance().GetAdsDisplayDetails(AdsDisplayInfo.eRewardedAdsRequiredInOutOflifeDialogue);
        // A missing config value counts as false, so the ad button stays hidden.
        isAdsAvialableForPopUp = adsDetails != null && Convert.ToBoolean(adsDetails);

        // Both the ads manager and the config flag must agree before the ad button is shown.
        if (RYAdsManager.SharedInstance().IsAdsAvailable(AdsType.eRewardedVideo, AdsDisplayArea.eAskLife) && isAdsAvialableForPopUp != false)
        {
            mIsAdvertisementAvailable = true;
            m_adsButton.SetActive(true);
        }
        else
        {
            mIsAdvertisementAvailable = false;
            m_adsButton.SetActive(false);
        }

        RYLocalizationManager.SharedInstance().SetTextMat(m_titleText, FontMatType.eTitleMat);
        m_titlePanelImage.sprite = RYCellDisplayManager.SharedInstance().GetUITitlePanlelSprite(false);
        m_BGPanelImage.sprite = RYCellDisplayManager.SharedInstance().GetUIBGPanelSprite(false);
        m_HeartBG.sprite = RYCellDisplayManager.SharedInstance().GetDescriptionPanelSprite();
        m_nextLifeIn.text = RYLocalizationManager.SharedInstance().getLocalizedString("next_life_in");
        m_askFriends.text = RYLocalizationManager.SharedInstance().getLocalizedString("ask_more_lives");
        m_buyLives.text = RYLocalizationManager.SharedInstance().getLocalizedString("buy_lives");
        m_comingSoon = RYLocalizationManager.SharedInstance().getLocalizedString("coming_soon");
        // Layout is adjusted before the buttons are shrunk and tweened, so they grow in at their
        // final positions.
        SetUIElements();
        m_canShowComingSoonText = true;
        ScaleItemsToZero();
        AnimatePopUp();
        // This is a direct cast, so the parameter must be stored as a bool.
        bool ignoreCostPerLife = (bool)RYVirtualItemDetailManager.SharedInstance().getVirtualCurrencyParam(VirtualPurchaseItems.eOneHeart, VirtualItemsParam.eIgnoreCostPerLife);
        // With the flag set, the price is flat, e.g. 10. Otherwise it is charged per missing
        // heart: 3 missing × 10 = 30.
        if (ignoreCostPerLife)
            m_instantFillCost = Convert.ToInt32(RYVirtualItemDetailManager.SharedInstance().getVirtualCurrencyParam(VirtualPurchaseItems.eOneHeart, VirtualItemsParam.ePrice));
        else
            m_instantFillCost = RYEnergyController.SharedInstance().GetRemainingEnergyToBeFull() * Convert.ToInt32(RYVirtualItemDetailManager.SharedInstance().getVirtualCurrencyParam(VirtualPurchaseItems.eOneHeart, VirtualItemsParam.ePrice));
        m_livesCost.text = m_instantFillCost.ToString();

        //-------------------Subscription data----------------
        SetUpSubscriptionPanel();
    }

    //Note, this should be called after every init process is over, to get current sub status
    void SetUpSubscriptionPanel()
    {
        // The entire perks panel is hidden unless the config allows the subscription icon.
        if (RYConfigManager.SharedInstance().CanAllowSubscriptionIconInSettings())
        {
            m_subBenifitParent.SetActive(true);
            // Both perk rows start hidden so that only the branches below can turn them back on.
            m_subExtraHeartParent.SetActive(false);
            m_subFastRefilParent.SetActive(false);
            if (RYSubscriptionManager.SharedInstance().IS_SUBCRIPTION_ACTIVE)
            {
                m_sub_title_text.text = RYLocalizationManager.SharedInstance().getLocalizedString("sub_current_benefits");
                // Sprites are indexed by pack type, so the array needs an entry for every pack
                // type as well as index 3, which is used for non-subscribers.
                m_sub_mainImage.sprite = m_sub_hat_default_image[(int)RYSubscriptionManager.SharedInstance().CURRENT_SBCPTN_INFO.PACK_TYPE];
                // Both perks are shown only when there is extra capacity and a refill percent
                // above 1. They are stacked at y 9 and y −61; when only one perk applies, it sits
                // alone at y −15.
                if (RYSubscriptionManager.SharedInstance().CURRENT_SBCPTN_INFO.HEART_EXTRA_CAPACITY > 0 && RYSubscriptionManager.SharedInstance().CURRENT_SBCPTN_INFO.HEART_REFIL_PERCNT > 1)
                {
                    m_sub_extra_heart_text.text = string.Format(RYLocalizationManager.SharedInstance().getLocalizedString("sub_life_extra_desc"), RYSubscriptionManager.SharedInstance().CURRENT_SBCPTN_INFO.HEART_EXTRA_CAPACITY);
                    m_sub_fast_refill_text.text = string.Format(RYLocalizationManager.SharedInstance().getLocalizedString("sub_life_refil_desc"), RYSubscriptionManager.SharedInstance().CURRENT_SBCPTN_INFO.HEART_REFIL_PERCNT);
                    m_subExtraHeartParent.SetActive(true);
                    m_subFastRefilParent.SetActive(true);
                    m_subExtraHeartParent.transform.localPosition = new Vector3(-169, 9.0f, 0);
                    m_subFastRefilParent.transform.localPosition = new Vector3(-169, -61, 0);
                }
                else if (RYSubscriptionManager.SharedInstance().CURRENT_SBCPTN_INFO.HEART_EXTRA_CAPACITY > 0)
                {
                    m_sub_extra_heart_text.text = string.Format(RYLocalizationManager.SharedInstance().getLocalizedString("sub_life_extra_desc"), RYSubscriptionManager.SharedInstance().CURRENT_SBCPTN_INFO.HEART_EXTRA_CAPACITY);
                    m_subExtraHeartParent.SetActive(true);
                    m_subExtraHeartParent.transform.localPosition = new Vector3(-169, -15.0f, 0);
                }
                else if (RYSubscriptionManager.SharedInstance().CURRENT_SBCPTN_INFO.HEART_REFIL_PERCNT > 1)
                {
                    m_sub_fast_refill_text.text = string.Format(RYLocalizationManager.SharedInstance().getLocalizedString("sub_life_refil_desc"), RYSubscriptionManager.SharedInstance().CURRENT_SBCPTN_INFO.HEART_REFIL_PERCNT);
                    m_subFastRefilParent.SetActive(true);
                    m_subFastRefilParent.transform.localPosition = new Vector3(-169, -15.0f, 0);
                }
            }
            else
            {
                // Non-subscribers see a promotional version with both rows in the two-row
                // positions.
                m_sub_mainImage.sprite = m_sub_hat_default_image[3];
                m_sub_title_text.text = RYLocalizationManager.SharedInstance().getLocalizedString("sub_playinlux_toget");
                m_sub_extra_heart_text.text = RYLocalizationManager.SharedInstance().getLocalizedString("sub_extra_heart");
                m_sub_fast_refill_text.text = RYLocalizationManager.SharedInstance().getLocalizedString("sub_faster_refill");
                m_subExtraHeartParent.SetActive(true);
                m_subFastRefilParent.SetActive(true);
                m_subExtraHeartParent.transform.localPosition = new Vector3(-169, 9.0f, 0);
                m_subFastRefilParent.transform.localPosition = new Vector3(-169, -61, 0);
            }


        }
        else
        {
            m_subBenifitParent.SetActive(false);
        }
    }

    /// <summary>
    /// Subscribers tap with no effect. For others, the subscription screen opens, and its closing
    /// triggers a rebuild of this panel in OnPopUpClosed.
    /// </summary>
    public void OnClickSubscriptionBenefits()
    {
        if (!RYSubscriptionManager.SharedInstance().IS_SUBCRIPTION_ACTIVE)
        {
            RYUserInterfaceManager.SharedInstance().DisplayUserInterface(UserInterfaceStates.SubscriptionAllScreen);
        }
    }

    /// <summary>
    /// On a special event screen whose heart type is 1, the background is enlarged, the buy button
    /// is moved down and ask-friends is hidden. All other cases show ask-friends.
    /// </summary>
    void SetUIElements()
    {
        if (RYSpecialEventManager.SharedInstance().IS_SPECIAL_EVENT_SCREEN)
        {
            if (Convert.ToInt32(RYSpecialEventDetailManager.SharedInstance().GetDataFromParam(SpecialEventParam.eHeartType)) == 1)
            {
                m_bgObject.localPosition = new Vector3(0, 100, 0.0f);
                m_bgObject.sizeDelta = new Vector2(866f, 800f);
                m_buttonBuyLives.localPosition = new Vector3(0, -90.0f, 0.0f);
                m_buttonAskFriends.gameObject.SetActive(false);
            }
            else
                m_buttonAskFriends.gameObject.SetActive(true);
        }
        else
            m_buttonAskFriends.gameObject.SetActive(true);
    }

    /// <summary>
    /// Buttons start at zero scale so that AnimatePopUp can grow them in.
    /// </summary>
    void ScaleItemsToZero()
    {
        m_buttonAskFriends.localScale = new Vector3(0.0f, 0.0f, 0.0f);
        m_buttonBuyLives.localScale = new Vector3(0.0f, 0.0f, 0.0f);
    }

    void AnimatePopUp()
    {
        // The tweens are staggered by 0.1 s, with ask-friends first. OutBack briefly overshoots
        // full size before settling.
        m_buttonAskFriends.DOScale(Vector3.one, 0.2f).SetDelay(0.2f).SetEase(Ease.OutBack);
        m_buttonBuyLives.DOScale(Vector3.one, 0.2f).SetDelay(0.3f).SetEase(Ease.OutBack);
    }

    /// <summary>
    /// Open tutorials are closed first. The screen is filled before the base entry animation
    /// proceeds, so content is ready as the popup appears.
    /// </summary>
    public override void OnDialogueEntryAnimationStarted()
    {
        if (RYUserInterfaceManager.SharedInstance().mTutorials != null)
        {
            RYUserInterfaceManager.SharedInstance().mTutorials.CloseTutorials();
        }
        InitializeScreen();
        base.OnDialogueEntryAnimationStarted();
    }

    private bool shouldOpenNewInbox = false;
    public override void OnDialogueExitAnimationCompleted()
    {
        // The base close completes first, and only then is the inbox opened if ask-friends was
        // tapped.
        base.OnDialogueExitAnimationCompleted();

        if (shouldOpenNewInbox)
        {
            UnityEngine.Debug.Log("jdoe--NoMoreLives--显示NewInboxScreen");
            RYUserInterfaceManager.SharedInstance().DisplayUserInterface(UserInterfaceStates.NewInboxScreen);
        }
    }

    //管理相应返回的消息
    public override void UpdateDetails(object data)
    {
        base.UpdateDetails(data);
        // Any non-null data selects the "get more lives" title; null selects "no more lives". Both
        // title labels always match.
        if (data != null)
        {
            m_titleText.text = RYLocalizationManager.SharedInstance().getLocalizedString("get_more_lives");
            m_titleText1.text = RYLocalizationManager.SharedInstance().getLocalizedString("get_more_lives");
        }
        else
        {
            m_titleText.text = RYLocalizationManager.SharedInstance().getLocalizedString("no_more_lives");
            m_titleText1.text = RYLocalizationManager.SharedInstance().getLocalizedString("no_more_lives");
        }
    }

    public void OnClickAskFriends()
    {
        RYSoundManager.SharedInstance().PlaySFX(AudioClips.sx_ui_default_tap_01);
        // Closing here, rather than opening the inbox directly, lets
        // OnDialogueExitAnimationCompleted open the inbox after this popup has left.
        shouldOpenNewInbox = true;
        OnBackButtonClick();
    }

    //所有界面的响应结果
    public override void OnPopUpClosed(RYUserInterface.UserInterfaceCommunicationData inData)
    {
        base.OnPopUpClosed(inData);
        if (inData != null)
        {
            switch (inData.mSourceState)
            {
                // Ask-for-lives opens only when the login screen reports fbLoginClose equal to 1
                // and a login is actually active.
                case UserInterfaceStates.FBLoginLevelMap:
                    {
                        if (inData.mOtherData != null)
                        {
                            Dictionary<string, object> dictionaryData = inData.mOtherData as Dictionary<string, object>;
                            if (dictionaryData.ContainsKey("fbLoginClose"))
                            {
                                int type = Convert.ToInt32(dictionaryData["fbLoginClose"]);
                                if (type == 1)
                                {
                                    if (RYFacebookManager.SharedInstance().IS_FB_LOGGEDIN)
                                    {
                                        DisplayAskForLives();
                                    }
                                }
                            }
                        }
                        break;
                    }
                // Subscription status may have changed on that screen, so the perks panel is
                // rebuilt.
                case UserInterfaceStates.SubscriptionAllScreen://page close
                    SetUpSubscriptionPanel();
                    break;
                default:
                    {
                        break;
                    }
            }
        }
    }

    void DisplayAskForLives()
    {
        RYUserInterfaceManager.SharedInstance().DisplayUserInterface(UserInterfaceStates.FBAskForLives);
    }

    public void OnClickWatchAds()
    {
        if (mIsAdvertisementAvailable)
        {
            // The callback gets two flags: value true takes the failure path, and response true
            // grants the reward.
            RYAdsManager.SharedInstance().ShowAdsForType(AdsType.eRewardedVideo, (bool response, bool value) =>
            {
                int playMusic = 0;
                // When the music preference is not 0 (the default is 1), it is rewritten as 1 and
                // the level-map music is restarted.
                if (PlayerPrefs.GetInt("music_enabled", 1) == 0)
                    playMusic = 0;
                else
                    playMusic = 1;
                bool isMusicEnabled = playMusic == 0 ? false : true;
                if (isMusicEnabled)
                {
                    PlayerPrefs.SetInt("music_enabled", 1);
                    RYSoundManager.SharedInstance().PlayBGMusic(AudioClips.level_map, false, 0.0f, 0.6f);
                }

                // Value is checked before response, so a failure takes precedence even if response
                // is also true.
                if (value == true)
                {
                    displayPurchaseFailedDialogue();
                    base.OnBackButtonClick();
                }
                else if (response == true)
                {
                    // Keeps a running count of ask-life ad views along with the last view time,
                    // stored as the string form of DateTime.ToBinary.
                    int count = 0;
                    count = PlayerPrefs.GetInt("Ads_PerDayViewCountForAskLife", 0);
                    count = count + 1;
                    PlayerPrefs.SetInt("Ads_PerDayViewCountForAskLife", count);
                    PlayerPrefs.SetString("Ads_LastShownTime_inAskLife", DateTime.Now.ToBinary().ToString());
                    // The flag is cleared before the life is credited, so a repeat tap cannot
                    // claim a second reward.
                    mIsAdvertisementAvailable = false;
                    RYEnergyController.SharedInstance().CreditEnergy(1, NewInboxItemSourceEnum.eRewardedAds);
                    RYAnalyticsEventManager.SharedInstance().Ads_Interaction(AdsType.eRewardedVideo, AdsDisplayArea.eAskLife);
                    RYAnalyticsEventManager.SharedInstance().LivesSourceByLevel(1, "rewarded_video");
                    OnBackButtonClick();

                }
                else
                {
                    // A view without a reward leaves the ad button usable.
                    mIsAdvertisementAvailable = true;
                }
            }, AdsDisplayArea.eAskLife, "Out_of_Lives");
        }

    }

    /// <summary>
    /// Shows a slide-in alert through the shared simple dialogue, which receives the alert type,
    /// title and description keys, and an animation name.
    /// </summary>
    private void displayPurchaseFailedDialogue()
    {
        Dictionary<string, object> data = new Dictionary<string, object>();

        data["alert_type"] = SimpleAlertTypes.eCommonSlideInPanel;

        data["title"] = "ads_not_available_title";
        data["desc"] = "ads_not_available_disc";
        data["bob_animation_name"] = "sad";

        RYUserInterfaceManager.SharedInstance().mSimpleDialogue.DisplaySimpleDialogue(data);
    }

    public void OnClickBuyLives()
    {
        RYSoundManager.SharedInstance().PlaySFX(AudioClips.sx_ui_default_tap_01);
        // The cost is subtracted before checking. For example, a balance of 25 and a cost of 30
        // gives −5, which opens the gold shop instead.
        long userGoldBars = RYUserConfigManager.SharedInstance().GetUserBalance(CurrencyType.eGoldBars);
        userGoldBars -= m_instantFillCost;
        if (userGoldBars >= 0)
        {
            // When energy is already full, nothing is charged and the popup stays open.
            if (!RYEnergyController.SharedInstance().IsEnergyFull())
            {
                // The balance is written only inside this branch, so gold is spent only when a
                // refill actually happens.
                RYUserConfigManager.SharedInstance().SetUserBalance(CurrencyType.eGoldBars, userGoldBars, true);
                RYEnergyController.SharedInstance().SetFullEnergy();

                RYAnalyticsEventManager.SharedInstance().GoldSinkByLevel(m_instantFillCost, "Refill Energy");
                RYUserConfigManager.SharedInstance().SetGoldSinkTimesAtLocation(GoldSinkLocation.eOutOfLives);
                RYUserConfigManager.SharedInstance().AddGamePlayThrough("36");
                // Increments the stored count of refills bought from this popup.
                RYUserConfigManager.SharedInstance().SetNoMoreLivesPurchasedCount(RYUserConfigManager.SharedInstance().GetNoMoreLivesPurchasedCount() + 1);

                OnBackButtonClick();
            }
        }
        else
        {
            // The shop is opened with GetMoreLivesPopUp as its source state, so it can tell where
            // it was opened from.
            UserInterfaceCommunicationData data = new UserInterfaceCommunicationData(UserInterfaceStates.GetMoreLivesPopUp, AlertStatus.eNuetral);
            RYUserInterfaceManager.SharedInstance().DisplayUserInterface(UserInterfaceStates.ShopGoldbarUIScreen, data);
        }
    }
}
