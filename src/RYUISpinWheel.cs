/*
 * Runs a prize wheel dialog. Start reads the wheel's items, odds and spin-count tiers from config.
 * Before each round, InitialSpinWheelSetup and AdsReduired decide whether the next spin is free,
 * paid with gold bars or unlocked by a rewarded video, and the player then taps the spin button
 * twice, once to start and once to stop. On the stop tap, GetSpinItemNumber draws the prize,
 * getItemCountToBeAdded credits it straight away, UpdateButtonStates advances the saved counters,
 * and a DOTween rotation lands the wheel on that prize's slot. Tapping the shown prize runs
 * OnClickEmptyObject and then animator, which reset the state for the next round. Counters are
 * kept in the user config manager and cross-session flags in PlayerPrefs and the ads manager, so
 * the order of these calls decides which mode each round gets.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;
using Remy;
using Remy.UserInterface;
using TMPro;

public partial class RYUISpinWheel : RYUserInterface
{
    /// <summary>
    /// Side confetti bursts. They play when the subscriber reward banner finishes scaling in, and
    /// they are stopped when the dialog opens or when the prize is collected.
    /// </summary>
    [SerializeField]
    private ParticleSystem confittiLeft;
    [SerializeField]
    private ParticleSystem confittiRight;
    
    /// <summary>
    /// Scaled in by the stop tween's completion callback when SPIN_REWARD_MUL is above 1, and
    /// scaled out again in OnClickEmptyObject.
    /// </summary>
    [SerializeField]
    private GameObject mSubcriptionRewards;     //Subscription UI - Extra Rewards
    /// <summary>
    /// InitialSpinWheelSetup and OnDialogueEntryAnimationStarted show this only while a subscriber
    /// is using spins beyond the base free trials. Every other path that touches it shrinks it to
    /// zero and hides it.
    /// </summary>
    [SerializeField]
    private GameObject mSubcriptionSpins;       //Subscription UI - Extra Spins
    
    [SerializeField]
    private TextMeshProUGUI mSubcriptionRewardsText;
    [SerializeField]
    private TextMeshProUGUI mSubcriptionSpinsText;

    [SerializeField]
    private TextMeshProUGUI mHeaderText;
    [SerializeField]
    private TextMeshProUGUI mSpinOverText;
    [SerializeField]
    private TextMeshProUGUI mAdsStartText;
    [SerializeField]
    private TextMeshProUGUI mExtraSpinStartText;
    [SerializeField]
    private TextMeshProUGUI mSpinItemCountText;
    [SerializeField]
    private TextMeshProUGUI mSpinButtonText;
    [SerializeField]
    private TextMeshProUGUI mSpinButtonText1;
    /// <summary>
    /// Made non-interactable on the stop tap and re-enabled by animator once the prize has been
    /// collected.
    /// </summary>
    [SerializeField]
    private Button mSpinButton;
    /// <summary>
    /// Hidden from Start until SetAnimation shows a prize. Its click collects the prize through
    /// OnClickEmptyObject.
    /// </summary>
    [SerializeField]
    private Button mEmptyObjectButton;
    [SerializeField]
    private GameObject mSpinItems;
    [SerializeField]
    private GameObject mWatchAds;
    [SerializeField]
    private GameObject mExtraGoldForSpin;
    [SerializeField]
    private GameObject m_mainLoadingObj;

    [SerializeField]
    private TextMeshProUGUI mExtraGoldForSpinText;
    /// <summary>
    /// Shown instead of mSpinItems when the prize is eJackpot or eGiftBoxCombo. UpdateBalance fills
    /// its slots, which are mJackpotItems and mJackpotItemsAmount.
    /// </summary>
    [SerializeField]
    private GameObject mJackpotItem;
    [SerializeField]
    private GameObject mButtonImage;
    [SerializeField]
    private GameObject mButtonImage2;
    [SerializeField]
    private GameObject mExitButtonImage;
    [SerializeField]
    private GameObject mExitButtonImage2;
    [SerializeField]
    private Button mExitButton;
    [SerializeField]
    private GameObject mFinishEffect;
    [SerializeField]
    private GameObject mLightPattern1;
    [SerializeField]
    private GameObject mLightPattern2;
    /// <summary>
    /// Rest position. animator snaps mEmptyGameObject back here after SetAnimation has flown it to
    /// mSpinWheelMidPoint.
    /// </summary>
    [SerializeField]
    private GameObject EmptyGameObjectPosition;
    [SerializeField]
    private GameObject mPointer;
    [SerializeField]
    private GameObject mFreeSpinOverImage;
    [SerializeField]
    private GameObject mSpinCompleteImage;
    /// <summary>
    /// Image that takes the won prize's sprite, grows and flies to the wheel centre in
    /// SetAnimation, and shrinks away in OnClickEmptyObject.
    /// </summary>
    [SerializeField]
    private GameObject mEmptyGameObject;
    [SerializeField]
    private GameObject mSpinWheelMidPoint;
    [SerializeField]
    private GameObject mSpinWheel;
    [SerializeField]
    private GameObject mCoinsCollection;
    [SerializeField]
    private GameObject mSpinWheelBackgroundImage;
    [SerializeField]
    private ParticleSystem mConfettiParticalSystem;
    [SerializeField]
    private ParticleSystem mFinishParticleSystem;
    [SerializeField]
    private ParticleSystem mFinishConfettiParticleSystem;
    [SerializeField]
    private ParticleSystem mFinishRibbonParticleSystem;
    [SerializeField]
    private TextMeshProUGUI mSpinWheelText;
    /// <summary>
    /// Two-state machine behind the spin button. In eStart the next tap starts the free spin, and
    /// in eStop the next tap draws and lands a prize. Start, Update, AdsReduired, animator and
    /// UpdateButtonStates all force it back to eStart, and InitialSpinWheelSetup does nothing in
    /// any other state.
    /// </summary>
    [SerializeField]
    private SpinWheelButtonState mState;
    [SerializeField]
    private RectTransform m_spinWheelPointer;

    /// <summary>
    /// Renderers and canvases that OnSubscriptionInfoUIEnabled moves to sorting order 90 while the
    /// subscription info UI is showing. It puts them back to their own fixed orders afterwards.
    /// </summary>
    [SerializeField]
    private ParticleSystemRenderer[] mPS_ToHide_Subscription_1;
    [SerializeField]
    private ParticleSystemRenderer[] mPS_ToHide_Subscription_2;
    [SerializeField]
    private Canvas[] mCanvas_ToHide_Subscription;

    [SerializeField]
    private Image m_subscriptionBottomBGColorPanel;
    [SerializeField]
    private Image m_subscriptionBottomMainImage;
    [SerializeField]
    private Image m_subscriptionTopBGColorPanel;
    [SerializeField]
    private Image m_subscriptionTopMainImage;

    /// <summary>
    /// One entry per configured wheel item, in config order, filled once in Start. GetSpinItemList
    /// reads it by wheel-slot index, and GroupBySpinValue and GetSpinValues scan it on every draw.
    /// </summary>
    List<SpinInfo> probabilityOfSpinItem = new List<SpinInfo>();
    /// <summary>
    /// Item numbers in wheel-slot order, read from config. An item's index in this list is its
    /// slot, which gives both the image to fill in mSpinRewardItems and the landing angle in
    /// mSpinRotaionAngles.
    /// </summary>
    private List<int> mSpinRewards;
    public List<Image> mJackpotItems;
    public List<TextMeshProUGUI> mJackpotItemsAmount;
    public List<Image> mSpinWheelTextImage;
    public List<Image> mSpinRewardItems;
    /// <summary>
    /// Local z angle the wheel should end at for each slot, aligned by index with mSpinRewards. The
    /// stop tween rotates by this angle minus the current angle.
    /// </summary>
    public List<float> mSpinRotaionAngles;
    public List<TextMeshProUGUI> mSpinWheelItemAmount;
    /// <summary>
    /// Item numbers whose configured probability converts to 0 as an int. They form the pool drawn
    /// from after a watched video, and the replacement pool when a drawn item's spin-count
    /// threshold has not been reached yet.
    /// </summary>
    List<int> elementsWithZeroProbability = new List<int>();
    /// <summary>
    /// Maps an item number to its probability as an int. Using the item number as key lets
    /// GetSpinItemNumber look up a drawn value directly.
    /// </summary>
    Dictionary<int, int> spinInfoDetails = new Dictionary<int, int>();
    /// <summary>
    /// Maps an item number to the stop count the player must reach before that item can be won,
    /// when its probability is nonzero.
    /// </summary>
    Dictionary<int, int> spinCountDetails = new Dictionary<int, int>();
    public SpinRewards mREWARDS = SpinRewards.eColorBlaster;
    /// <summary>
    /// Every tween that uses this is speed based, so the value is in degrees per second. With the
    /// default, the free spin runs at 3 × 230 = 690 and the landing rotation at 230.
    /// </summary>
    public float SpeedUnit = 230;                                         //How fast the spinner should rotate
    float mAnglePerItem;
    bool isLightOn = false;
    bool isGiftAnimating = false;
    bool mIsFreeSpin = false;
    bool mIsGoldOver = false;
    /// <summary>
    /// Set on the stop tap and cleared when InitialSpinWheelSetup runs in eStart. While it is set,
    /// OnBackButtonClick does not close the dialog.
    /// </summary>
    bool mIstopButtonClicked = false;
    /// <summary>
    /// Set by AdsReduired when the next tap should play a rewarded video instead of spinning. The
    /// video callback clears it on success and sets it again on cancel.
    /// </summary>
    bool mIsAdvertisementAvailable = false;
    /// <summary>
    /// Set by AdsReduired when the next spin costs gold. UpdateButtonStates charges gold only when
    /// this is set and mIsFreeSpin is not.
    /// </summary>
    bool mIsSpinWithGold = false;
    /// <summary>
    /// Decides whether booster rewards are reported to analytics as Video_Spin or free_Spin.
    /// AdsReduired sets it only in its video-earned branch.
    /// </summary>
    bool isVideoWatched = false;
    bool mGiftAnimationStarted;
    /// <summary>
    /// Set by UpdateDetails when this opening should force an auto-open reward (rewardForAutoOpen)
    /// on the stop tap. Together with m_isFromAutoLaunchLevelMap it also decides whether closing
    /// runs the level map's PrePointerChecks, and it gates the churn flags in PlayerPrefs.
    /// </summary>
    private bool m_shoulCallPrepointerCheck = false;
    private bool m_isFromRobinhoodChurnGift = false;
    private bool m_isFromAutoLaunchLevelMap = false;
    private RYRobinhoodChurnConditionManager.SpinnerAutoOpenType rewardForAutoOpen;
    private SpinWheelFunnelType m_SpinWheelFunnelType;
    /// <summary>
    /// 0 before a spin, 1 while the wheel spins freely, and 2 from the stop tap until animator
    /// resets it. OnClickSpinButton ignores every tap while this is above 1.
    /// </summary>
    private int taps = 0;
    /// <summary>
    /// Guards so that a second call arriving while a start or stop branch runs does nothing. Each
    /// one is cleared at the end of its own branch.
    /// </summary>
    private bool isStartExecuting = false;
    private bool isStopExecuting = false;
    /// <summary>
    /// Blocks spin taps from the moment a rewarded video is requested until its callback runs.
    /// </summary>
    private bool m_isAdsStartedToPlay = false;
    string SpinThroughSource = string.Empty;
    /// <summary>
    /// Set by UpdateBalance when a jackpot showed only two items, and read and cleared later in the
    /// same call to switch to the two-slot layout.
    /// </summary>
    bool isLastItemPresentInJackpot = false;

    // Register for EVENTS when this object is enabled
    private void OnEnable()
    {
        // Removing the handler before adding it keeps a single subscription even if OnEnable runs
        // twice without OnDisable in between.
        GameEventManager.Instance.SubscriptionInfoUIEnable -= OnSubscriptionInfoUIEnabled;
        GameEventManager.Instance.SubscriptionInfoUIEnable += OnSubscriptionInfoUIEnabled;
    }
    //------------------

    // UnRegister for EVENTS when this object is disabled
    private void OnDisable()
    {
        GameEventManager.Instance.SubscriptionInfoUIEnable -= OnSubscriptionInfoUIEnabled;
    }
    //------------------

    // Set the initial details of spin wheel if changing states
    void InitialSpinWheelSetup()
    {
        // The catch-all logs and swallows any exception. A missing reference therefore leaves the
        // UI partly updated instead of stopping the caller.
        try
        {
            // Acts only in eStart. A call during a spin (eStop) changes nothing.
            if (mState == SpinWheelButtonState.eStart)
            {
                mIstopButtonClicked = false;
                string ExtraStartText = RYLocalizationManager.
                    SharedInstance().getLocalizedString("spinner_start");
                mExtraSpinStartText.text = ExtraStartText;
                mSpinButtonText.text = ExtraStartText;
                mSpinWheelText.text = string.Empty;
                mButtonImage.SetActive(false);
                mButtonImage2.SetActive(true);
                mWatchAds.SetActive(false);
                mExitButtonImage.SetActive(false);
                mExitButtonImage2.SetActive(true);
                mSpinCompleteImage.SetActive(false);
                mFinishEffect.SetActive(false);
                // enabled is this component's own MonoBehaviour flag, so the buttons become
                // interactable whenever the component is enabled.
                mSpinButton.interactable = enabled;
                mExitButton.interactable = enabled;
                // Restarts the slow idle rotation. Its fixed id replaces any earlier idle rotation
                // instead of stacking a second one.
                RotateWheelOnStart();
                mEmptyGameObject.SetActive(false);
                int stopButtoncount = RYUserConfigManager.SharedInstance().GetStopButtonCount();
                // Base number of free spins from config. Subscribers add DIALY_EXTRA_SPIN to it
                // below, and the stop count is compared against the total.
                int noOfSpins = Convert.ToInt32(RYConfigManager.SharedInstance().GetIngredientsForSpinWheel(SpinWheelConfig.eFreeTrails));
                int mFreeSpinCount = RYUserConfigManager.SharedInstance().GetFreeSpinCount();
                object plistValueForAds = null;
                //Get Ads Display Details from plist
                bool isDisplayRewardedAd = false;
                plistValueForAds = RYConfigManager.SharedInstance().GetAdsDisplayDetails(AdsDisplayInfo.eRewardedAdsRequiredInSpinWheel);
                // A missing config entry counts as false. The level threshold read next falls back
                // to 10 when missing.
                isDisplayRewardedAd = plistValueForAds != null && Convert.ToBoolean(plistValueForAds);

                int displayAdLevelCount = 10;
                plistValueForAds = RYConfigManager.SharedInstance().GetAdsDisplayDetails(AdsDisplayInfo.eRewardedAdsRequiredLevelInSpinWheel);
                displayAdLevelCount = plistValueForAds == null ? 10 : Convert.ToInt32(plistValueForAds);

                //Calculate the no.of Free Spins based on User Subscription Status
                if (RYSubscriptionManager.SharedInstance().IS_SUBCRIPTION_ACTIVE
                    && RYSubscriptionManager.SharedInstance().CURRENT_SBCPTN_INFO != null
                    && RYSubscriptionManager.SharedInstance().CURRENT_SBCPTN_INFO.DIALY_EXTRA_SPIN > 0)
                {
                    noOfSpins += RYSubscriptionManager.SharedInstance().CURRENT_SBCPTN_INFO.DIALY_EXTRA_SPIN;

                    // True when a rewarded video could be offered right now: an ad is available
                    // for this area, it is enabled in config, it is not marked unshowable, the
                    // next level (completed count + 1) is at or past the threshold, and the free
                    // trial is over. Example: 9 completed levels and threshold 10 give 10 >= 10.
                    bool isRewardSpinEligible = (RYAdsManager.SharedInstance().
                    IsAdsAvailable(AdsType.eRewardedVideo, AdsDisplayArea.eSpinWheel)
                    && isDisplayRewardedAd != false
                    && RYAdsManager.SharedInstance().IS_SPINWHEEL_ADS_NOT_SHOWN == false
                    && (RYUserConfigManager.SharedInstance().LevelProgress.Count + 1) >= displayAdLevelCount
                    && RYAdsManager.SharedInstance().IS_FREE_TRAIL_OVER == true);

                    mSubcriptionSpins.transform.DOKill();
                    // Shows the extra-spins banner only in the subscriber-only window. Free spins
                    // must remain, the current spin must not come from an ad, no video may be on
                    // offer, and the base trials must be used up. Example: base 3 plus extra 2,
                    // with 3 used, shows it; with 2 used, it stays hidden.
                    if (mFreeSpinCount < noOfSpins && !RYAdsManager.SharedInstance().IS_SPINWHEEL_ADS_TAP)
                    {
                        if (!isRewardSpinEligible && mFreeSpinCount >= Convert.ToInt32(RYConfigManager.SharedInstance().GetIngredientsForSpinWheel(SpinWheelConfig.eFreeTrails)))
                        {
                            mSubcriptionSpins.transform.DOScale(new Vector3(1f, 1f, 1f), 1f).SetEase(Ease.OutExpo);
                            m_SpinWheelFunnelType = SpinWheelFunnelType.eSubFreeSpin;
                            mSubcriptionSpins.SetActive(true);
                        }
                        else
                        {
                            mSubcriptionSpins.transform.DOScale(new Vector3(0f, 0f, 0f), 1f).SetEase(Ease.OutExpo);
                            mSubcriptionSpins.SetActive(false);
                        }
                    }
                    else
                    {
                        // No free spins left, or an ad spin is pending: the banner shrinks and is
                        // hidden once the shrink tween completes.
                        mSubcriptionSpins.transform.DOScale(new Vector3(0f, 0f, 0f), 1f).SetEase(Ease.OutExpo).OnComplete(() =>
                        {
                            mSubcriptionSpins.SetActive(false);
                        });
                    }
                }

                int goldForSpin = GetGoldCostForSpin();
                long userGold = RYUserConfigManager.SharedInstance().GetUserBalance(CurrencyType.eGoldBars);

                // Chooses how the next spin is paid. With enough gold, AdsReduired picks video or
                // gold once the stop count reaches noOfSpins, and before that the spin is free.
                // Without enough gold and no spins left, mIsGoldOver makes the next tap open the
                // shop. Example: 3 spins allowed, stop count 3, gold 40, cost 50 gives the
                // gold-over path.
                if (userGold >= goldForSpin)
                {
                    if (stopButtoncount >= noOfSpins)
                    {
                        mIsFreeSpin = false;
                        AdsReduired();
                        
                    }
                    else
                    {
                        mIsFreeSpin = true;
                        mSpinButtonText.text = ExtraStartText;
                        mSpinWheelText.text = string.Empty;
                        mIsSpinWithGold = false;
                    }
                }
                else if (stopButtoncount >= noOfSpins)
                {
                    mButtonImage.SetActive(false);
                    mButtonImage2.SetActive(true);
                    mIsGoldOver = true;
                    m_SpinWheelFunnelType = SpinWheelFunnelType.eGoldSpin;
                    AdsReduired();
                }
                else
                {
                    mIsGoldOver = false;
                }
            }
        }
        catch
        {
            RYUtilities.LogText("Remy : Unity Reporting : RYUISpinWheel : InitialSpinWheelSetup : NullReferenceException");
        }
    }
    // ------------------------------------------------   

    // Calculate the gold for spin
    int GetGoldCostForSpin()
    {
        // The cost rises linearly with the number of gold-paid spins: base + count × increment.
        // Example: base 50, increment 10 and 3 earlier gold spins give 50 + 30 = 80.
        int goldForSpin = Convert.ToInt32(RYConfigManager.SharedInstance().GetIngredientsForSpinWheel(SpinWheelConfig.eExtraSpinRate));
        int goldstopButtonCount = RYUserConfigManager.SharedInstance().GetGoldStopButtonCount();
        int costOfEachTimeSpin = Convert.ToInt32(RYConfigManager.SharedInstance().GetIngredientsForSpinWheel(SpinWheelConfig.eEachGoldIncrementAfterEachSpin));
        goldForSpin += (goldstopButtonCount * costOfEachTimeSpin);
        return goldForSpin;
    }
    // ------------------------------------------------  

    // To pass the details to the spin wheel UI state before the state transition is ready
    public override void UpdateDetails(System.Object data)
    {
        // Every call starts with no auto-open reward. The flags are then set either from the
        // caller's data or, when there is no data, from the churn manager.
        m_shoulCallPrepointerCheck = false;
        m_isFromRobinhoodChurnGift = false;
        m_isFromAutoLaunchLevelMap = false;
        if (data != null)
        {
            // The payload comes as UserInterfaceCommunicationData. Only openings from the level
            // map carry the auto-open keys.
            UserInterfaceCommunicationData mUIData = data as UserInterfaceCommunicationData;
            UserInterfaceStates m_SrcUIState = mUIData.mSourceState;
            if (m_SrcUIState == UserInterfaceStates.LevelMap)
            {
                if (mUIData.mOtherData != null)
                {
                    var dict = mUIData.mOtherData as Dictionary<string, object>;
                    // Both keys must be present. from_prepointer sets m_shoulCallPrepointerCheck,
                    // and reward_for_auto_open is an int cast to SpinnerAutoOpenType.
                    if (dict.ContainsKey("from_prepointer")
                        && dict.ContainsKey("reward_for_auto_open"))
                    {
                        m_shoulCallPrepointerCheck = Convert.ToBoolean(dict["from_prepointer"]);
                        rewardForAutoOpen = (RYRobinhoodChurnConditionManager.SpinnerAutoOpenType)Convert.ToInt32(dict["reward_for_auto_open"]);
                        m_isFromAutoLaunchLevelMap = true;
                    }
                }
            }

        }
        else
        {
            // Without data, an auto-open reward is armed only when the player has reached the
            // level that unlocks free spins, still has base free spins left (stop count below
            // eFreeTrails), and the churn manager reports a type other than eNone.
            bool checkForLevel = RYUserConfigManager.SharedInstance().LevelProgress.Count >= Convert.ToInt32(RYConfigManager.SharedInstance().GetIngredientsForSpinWheel(SpinWheelConfig.eFreeSpinAvailable));
            //Check if spins are left
            int stopButtonCount = RYUserConfigManager.SharedInstance().GetStopButtonCount();

            int noOfSpins = Convert.ToInt32(RYConfigManager.SharedInstance().GetIngredientsForSpinWheel(SpinWheelConfig.eFreeTrails));
            RYRobinhoodChurnConditionManager.SpinnerAutoOpenType rewardForAutoOpenN = RYRobinhoodChurnConditionManager.SharedInstance().GetAutoOpenSpinnerType();

            m_isFromAutoLaunchLevelMap = false;
            if (checkForLevel && noOfSpins > stopButtonCount && rewardForAutoOpenN != RYRobinhoodChurnConditionManager.SpinnerAutoOpenType.eNone)
            {
                rewardForAutoOpen = rewardForAutoOpenN;
                m_shoulCallPrepointerCheck = true;
            }
        }
        // The base class receives the same data after the local flags are settled.
        base.UpdateDetails(data);
    }

    // ------------------------------------------------   

    // To get the dispay motivation type for spinner
    void AdsReduired()
    {
        //Get The Ads Required Info From plist
        int goldForSpin = GetGoldCostForSpin();
        // Sets the button texts and the mode flags for a spin not covered by free spins. The
        // IsAdsTrialOver pref selects the branch: it is 1 after a watched video and reset to 0 by
        // animator, Start and Update.
        object displayAds = RYConfigManager.SharedInstance().GetAdsDisplayDetails(AdsDisplayInfo.eRewardedAdsRequiredInSpinWheel);
        bool isDisplayAd = displayAds != null && Convert.ToBoolean(displayAds);

        object displayAdsLevel = RYConfigManager.SharedInstance().GetAdsDisplayDetails(AdsDisplayInfo.eRewardedAdsRequiredLevelInSpinWheel);
        int displayAdLevelCount = displayAdsLevel == null ? 10 : Convert.ToInt32(displayAdsLevel);
        // No video-earned spin is pending. Offer a video if one can be shown, otherwise charge
        // gold or, while the free trial runs, show a plain start.
        if (PlayerPrefs.GetInt("IsAdsTrialOver", 0) == 0)
        {
            if (RYAdsManager.SharedInstance().IsAdsAvailable(AdsType.eRewardedVideo, AdsDisplayArea.eSpinWheel) && isDisplayAd
                && RYAdsManager.SharedInstance().IS_SPINWHEEL_ADS_NOT_SHOWN == false
                && RYAdsManager.SharedInstance().IS_FREE_TRAIL_OVER == true)
            {
                // Below the level threshold the video is withheld and the spin is charged in gold
                // instead.
                if ((RYUserConfigManager.SharedInstance().LevelProgress.Count + 1) >= displayAdLevelCount)
                {
                    mSpinButtonText.text = string.Empty;
                    string watchAds = RYLocalizationManager.SharedInstance().getLocalizedString("spinner_watch_ads_for_free_spin");
                    mSpinWheelText.text = watchAds;
                    mWatchAds.SetActive(true);
                    m_SpinWheelFunnelType = SpinWheelFunnelType.eAdsSpin;

                    string strStart = RYLocalizationManager.SharedInstance().getLocalizedString("spinner_start");
                    mAdsStartText.text = strStart;
                    mIsAdvertisementAvailable = true;
                    mIsSpinWithGold = false;
                }
                else
                {
                    mExtraGoldForSpin.SetActive(true);
                    mExtraGoldForSpinText.text = (goldForSpin).ToString();
                    m_SpinWheelFunnelType = SpinWheelFunnelType.eGoldSpin;
                    mSpinButtonText.text = string.Empty;
                    mSpinWheelText.text = string.Empty;
                    mWatchAds.SetActive(false);
                    mIsAdvertisementAvailable = false;
                    mIsSpinWithGold = true;
                }
            }
            else if (RYAdsManager.SharedInstance().IS_FREE_TRAIL_OVER)
            {
                mExtraGoldForSpin.SetActive(true);
                mExtraGoldForSpinText.text = (goldForSpin).ToString();
                m_SpinWheelFunnelType = SpinWheelFunnelType.eGoldSpin;
                mSpinButtonText.text = string.Empty;
                mSpinWheelText.text = string.Empty;
                isVideoWatched = false;
                mWatchAds.SetActive(false);
                mIsAdvertisementAvailable = false;
                mIsSpinWithGold = true;
            }
            else
            {
                string ExtraStartText = RYLocalizationManager.SharedInstance().getLocalizedString("spinner_start");
                mSpinButtonText.text = ExtraStartText;
                mSpinWheelText.text = string.Empty;
                isVideoWatched = false;
                mState = SpinWheelButtonState.eStart;
                mIsFreeSpin = false;
                mExtraGoldForSpin.SetActive(false);
            }
        }
        else if ((PlayerPrefs.GetInt("AdvertisementOver", 0) == 0)
            && (PlayerPrefs.GetInt("StartButtonFlagSet", 0) == 0))
        {
            string ExtraStartText = RYLocalizationManager.SharedInstance().getLocalizedString("spinner_start");
            isVideoWatched = true;
            mSpinButtonText.text = ExtraStartText;
            mSpinWheelText.text = string.Empty;
            mIsSpinWithGold = false;
        }
        else
        {
            // Every other case charges gold and shows the pay-gold message with the current cost.
            mExtraGoldForSpin.SetActive(true);
            string mRewardedOverText = RYLocalizationManager.SharedInstance().getLocalizedString("spinner_pay_gold_for_extra_spin");
            mSpinWheelText.text = mRewardedOverText;
            mIsSpinWithGold = true;
            mExtraGoldForSpinText.text = (goldForSpin).ToString();
            m_SpinWheelFunnelType = SpinWheelFunnelType.eGoldSpin;
            mSpinButtonText.text = string.Empty;
            isVideoWatched = false;
            mIsAdvertisementAvailable = false;
        }
    }
    // ------------------------------------------------   

    // Use this for initialization

    void Start()
    {
        mEmptyObjectButton.gameObject.SetActive(false);
        // The dialog always begins in the start state.
        mState = SpinWheelButtonState.eStart;
        string mHeaderString = RYLocalizationManager.SharedInstance().getLocalizedString("spinner_header");
        mHeaderText.text = mHeaderString;
        // On the first run while the timer_Completed pref is 0, the ad trial pref is reset and the
        // funnel is marked as a free spin. The pref is then set to 1, so this repeats only if
        // something clears it. InitialSpinWheelSetup runs again just below in every case.
        if (PlayerPrefs.GetInt("timer_Completed", 0) == 0)
        {
            PlayerPrefs.SetInt("IsAdsTrialOver", 0);
            String ExtraStartText = RYLocalizationManager.SharedInstance().getLocalizedString("spinner_start");
            mSpinButtonText.text = ExtraStartText;
            mSpinWheelText.text = string.Empty;
            isVideoWatched = false;
            mState = SpinWheelButtonState.eStart;
            mIsFreeSpin = false;
            mExtraGoldForSpin.SetActive(false);
            m_SpinWheelFunnelType = SpinWheelFunnelType.eFreeSpin;
            InitialSpinWheelSetup();
            PlayerPrefs.SetInt("timer_Completed", 1);
        }
        InitialSpinWheelSetup();
        // Builds the per-item tables from config. Each SpinObjects value gives probability,
        // required spin count and item count, and the keys come from a dictionary, so each Add
        // below gets a distinct item number.
        Dictionary<int, object> spinItems = new Dictionary<int, object>();
        spinItems = RYConfigManager.SharedInstance().
         GetIngredientsForSpinWheel(SpinWheelConfig.eSpinWheelItems) as Dictionary<int, object>;
        if (spinItems != null)
        {
            foreach (KeyValuePair<int, object> pair in spinItems)
            {
                SpinInfo spinInformation = new SpinInfo();
                SpinObjects spinObjects = (SpinObjects)pair.Value;
                spinInformation.mProbability = Convert.ToSingle(spinObjects.mProbability);
                spinInformation.mSpinCount = Convert.ToInt32(spinObjects.mSpinCount);
                spinInformation.mItemCount = Convert.ToInt32(spinObjects.mItemCount);
                spinInfoDetails.Add(pair.Key, Convert.ToInt32(spinObjects.mProbability));
                spinCountDetails.Add(pair.Key, Convert.ToInt32(spinObjects.mSpinCount));
                // Only items whose probability converts to 0 join the pool used after videos and
                // for items whose spin threshold has not been reached.
                if (Convert.ToInt32(spinObjects.mProbability) == 0)
                {
                    elementsWithZeroProbability.Add(pair.Key);
                }
                spinInformation.mItemNumber = pair.Key;
                probabilityOfSpinItem.Add(spinInformation);
            }
            spinItems.Clear();
        }
        // Confetti stays off until a prize is landed.
        mConfettiParticalSystem.Stop();
        mAnglePerItem = 360 / mSpinRewardItems.Count;
        // Must run after the loop above, because it reads item counts from probabilityOfSpinItem.
        GetSpinItemList();

        SetSubscriptionUIElements();
    }
    // ------------------------------------------------  

    // To Set the Sprite and Color for Subscription Images placed Top and Bottom of Spinner
    private void SetSubscriptionUIElements()
    {
        // Both subscription panels use the same colour and sprite from the cell display manager.
        m_subscriptionBottomBGColorPanel.color = RYCellDisplayManager.SharedInstance().GetSubscriptionIconColor();
        m_subscriptionTopBGColorPanel.color = RYCellDisplayManager.SharedInstance().GetSubscriptionIconColor();
        m_subscriptionBottomMainImage.sprite = RYCellDisplayManager.SharedInstance().GetSubscriptionItemSprite();
        m_subscriptionTopMainImage.sprite = RYCellDisplayManager.SharedInstance().GetSubscriptionItemSprite();
    }
    // ------------------------------------------------   

    // Displauy No Network Dialogue

    private void displayNoNetworkDialogue()
    {
        Dictionary<string, object> tempDict = new Dictionary<string, object>();
        tempDict["alert_type"] = SimpleAlertTypes.eNoNetwork;
        tempDict["title"] = "no_network_title";
        tempDict["desc"] = "no_network_desc";
        RYUserInterfaceManager.SharedInstance().mSimpleDialogue.DisplaySimpleDialogue(tempDict);
    }
    // ------------------------------------------------   

    // Sort the list in DESC Order
    List<int> SortDESC(List<int> listData)
    {
        // Exchange sort in place. Each position i swaps with any later larger value, so the list
        // ends largest first, and the same list object is returned. Example: [0, 5, 10] becomes
        // [10, 5, 0].
        for (int i = 0; i < listData.Count; i++)
        {
            for (int j = i + 1; j < listData.Count; j++)
            {
                if (Convert.ToInt32(listData[i]) < Convert.ToInt32(listData[j]))
                {
                    int temp = listData[i];
                    listData[i] = listData[j];
                    listData[j] = temp;
                }
            }
        }
        return listData;
    }
    // ------------------------------------------------   

    // Get the user restricted spin item number based on level or some other conditions
    int GetSpinItemNumber()
    {
        // Draws the prize in two stages: first a spin-count tier, then an item from that tier.
        // Tiers are the distinct mSpinCount values, tried largest first, and the first one that is
        // 0 or divides the total spin count wins. Example: tiers [10, 5, 0] and 15 total spins
        // give 15 % 10 = 5, then 15 % 5 = 0, so tier 5.
        List<int> listFromPlist = GetSpinValues();
        listFromPlist = SortDESC(listFromPlist);
        int mToBeAdded = -1;
        bool mIsJackpotDone = false;
        mIsJackpotDone = RYUserConfigManager.SharedInstance().GetJackpotFlag();
        for (int index = 0; index < listFromPlist.Count; index++)
        {
            int mStopButtonCount = RYUserConfigManager.SharedInstance().GetTotalSpinButtonCount();
            // For a churned player with more than 20 and fewer than 40 completed levels who has
            // not had the forced jackpot, the first loop pass saves the flag and returns eJackpot.
            // The saved flag keeps this to once.
            if(RYUserConfigManager.SharedInstance().GetUserChurType(true) != RYUserChurnType.eNone){
                if (RYUserConfigManager.SharedInstance().LevelProgress.Count > 20 && RYUserConfigManager.SharedInstance().LevelProgress.Count < 40 && mIsJackpotDone == false)
                {
                    mIsJackpotDone = true;
                    RYUserConfigManager.SharedInstance().SetJackpotFlag(mIsJackpotDone);
                    int jackpotSpinWheelData = Convert.ToInt32(SpinRewards.eJackpot);
                    return jackpotSpinWheelData;
                }
            }
            // The == 0 test comes first and || short-circuits, so the modulo never divides by
            // zero. Tier 0 sorts last, so it is the catch-all.
            if (listFromPlist[index] == 0 || mStopButtonCount % listFromPlist[index] == 0)
            {
                mToBeAdded = listFromPlist[index];
                break;
            }
        }
        // If no tier matched, mToBeAdded stays -1 and the method returns eStar.
        if (mToBeAdded != -1)
        {
            // Makes up to 10 draws. A rejected draw moves on to the next one, and after 10
            // rejections the method falls back to eStar.
            for (int i = 0; i < 10; i++)
            {
                SpinList spinList = GroupBySpinValue(mToBeAdded);
                SpinList alwaysAvailableSpins = GroupBySpinValue(0);
                // Tier-0 items are always eligible, so they join any other tier's pool.
                if (mToBeAdded != 0)
                {
                    spinList.mSpinCounts.AddRange(alwaysAvailableSpins.mSpinCounts);
                }
                List<RandomSelection> ProbabilityOfSpinItems = GetRandomNumberByProbability(spinList);
                RandomSelection[] arrayOfProbabilityItems = ProbabilityOfSpinItems.ToArray();
                int previousValue = RYUserConfigManager.SharedInstance().GetPreviousItemValue();
                int randomValue = 0;
                // After a watched video the prize comes from the zero-probability pool. The flag
                // is cleared only when the draw differs from the previous prize, so a repeat keeps
                // it set for the next draw.
                if (PlayerPrefs.GetInt("isVideoWatched", 0) == 1)
                {
                    int randomIndex = UnityEngine.Random.Range(0, elementsWithZeroProbability.Count);
                    randomValue = elementsWithZeroProbability[randomIndex];
                    if (randomValue != previousValue)
                    {
                        PlayerPrefs.SetInt("isVideoWatched", 0);
                    }
                }
                else
                {
                    // Weighted draw over the pool. It returns -1 when the random value lies past
                    // the summed weights.
                    randomValue = GetRandomValue(arrayOfProbabilityItems);
                }

                int spinCount = 0;
                int stopCount = RYUserConfigManager.SharedInstance().GetStopButtonCount();
                // -1 is ruled out first, so the dictionaries are only indexed with a drawn item
                // number. An item with nonzero probability whose required spin count is above the
                // stop count is swapped for a zero-probability item. Example: an item needing 5
                // spins at stop count 3 is swapped.
                if (randomValue != -1 && spinInfoDetails[randomValue] != 0)
                {
                    spinCount = spinCountDetails[randomValue];
                    if (stopCount < spinCount)
                    {
                        int randomIndex = UnityEngine.Random.Range(0, elementsWithZeroProbability.Count);
                        randomValue = elementsWithZeroProbability[randomIndex];
                    }
                }

                // Booster piles are skipped until the total spin count reaches the turn set after
                // a magic bowl. Unlike other items, a booster pile may repeat the previous prize.
                if (randomValue == Convert.ToInt32(SpinRewards.eBoosterPile))
                {
                    if (RYUserConfigManager.SharedInstance().GetTotalSpinButtonCount()
                        < RYUserConfigManager.SharedInstance().GetIgnoreBoosterPileTillTurn())
                    {
                        continue;
                    }
                    // Records the previous prize and raises the per-item collected count.
                    // GetBoosterToCreditFromBoosterPile reads that count right after this.
                    RYUserConfigManager.SharedInstance().SetPreviousItemValue(randomValue);
                    RYUserConfigManager.SharedInstance().SetTotalItemsCollectedSoFarFromSpinWheel(
                        (SpinRewards)randomValue,
                        1 + RYUserConfigManager.SharedInstance().GetTotalItemsCollectedSoFarFromSpinWheel((SpinRewards)randomValue));
                    return randomValue;
                }
                else if (randomValue != -1 && randomValue != previousValue
                    && randomValue != Convert.ToInt32(SpinRewards.eUnlimitedLivesTime)
                    && !(randomValue == Convert.ToInt32(SpinRewards.eLifeIndicator)
                    && (RYUnlimitedLivesManager.SharedInstance().IsUnlimitedLivesEnabled()
                        || RYEnergyController.SharedInstance().IsEnergyFull())))
                {
                    RYUserConfigManager.SharedInstance().SetPreviousItemValue(randomValue);
                    RYUserConfigManager.SharedInstance().SetTotalItemsCollectedSoFarFromSpinWheel(
                        (SpinRewards)randomValue,
                        1 + RYUserConfigManager.SharedInstance().GetTotalItemsCollectedSoFarFromSpinWheel((SpinRewards)randomValue));
                    return randomValue;
                }
            }
        }
        // Fallback when no tier matched or all 10 draws were rejected.
        return (int)SpinRewards.eStar;
    }
    // ------------------------------------------------   

    //Create Spin List in random manner
    SpinList GroupBySpinValue(int spinValue)
    {
        // Copies the items of one tier with mSpinCount set to 0 on each copy.
        // GetRandomNumberByProbability therefore gives every copy an equal share.
        SpinList list = new SpinList();
        for (int index = 0; index < probabilityOfSpinItem.Count; index++)
        {
            if (spinValue == probabilityOfSpinItem[index].mSpinCount)
            {
                SpinInfo spinItemInformation = new SpinInfo();
                spinItemInformation.mItemNumber = probabilityOfSpinItem[index].mItemNumber;
                spinItemInformation.mProbability = probabilityOfSpinItem[index].mProbability;
                spinItemInformation.mSpinCount = 0;
                list.mSpinCounts.Add(spinItemInformation);
            }
        }
        return list;
    }
    // ------------------------------------------------   

    // Get the List of Spin Items
    void GetSpinItemList()
    {
        // Item numbers in slot order from config. Each slot gets its item's sprite and amount
        // label, and the text image starts hidden.
        mSpinRewards = RYConfigManager.SharedInstance().
            GetIngredientsForSpinWheel(SpinWheelConfig.eSpinWheelItemNumber) as List<int>;
        if (mSpinRewards != null && mSpinRewards.Count > 0)
        {
            for (int i = 0; i < mSpinRewards.Count; i++)
            {
                mSpinRewardItems[i].sprite = RYCellDisplayManager.SharedInstance()
                    .getSpriteForSpinReward((SpinRewards)Convert.ToInt32(mSpinRewards[i]));

                // Common gold uses a smaller icon, two thirds of full size.
                if (mSpinRewards[i] == (int)SpinRewards.eCommonGold)
                {
                    mSpinRewardItems[i].gameObject.transform.localScale = Vector3.one * 0.667f;
                }

                // The amount label reads probabilityOfSpinItem at the slot's own index. IndexOf
                // returns the first slot holding that number, which is i unless an item repeats,
                // so the config item list and the slot list are read as being in the same order.
                int spinItemIndex = Convert.ToInt32(mSpinRewards[i]);
                spinItemIndex = mSpinRewards.IndexOf(spinItemIndex);
                mSpinWheelItemAmount[i].text = probabilityOfSpinItem[spinItemIndex].mItemCount.ToString();
                mSpinWheelTextImage[i].gameObject.SetActive(false);
            }
        }
    }
    // ------------------------------------------------   

    //Create Spin List in random manner

    List<int> GetSpinValues()
    {
        // Lists each distinct mSpinCount once, in first-seen order. The inner loop stops at the
        // first earlier match, so index == tempIndex only for a first occurrence. Example: counts
        // [0, 5, 0, 10] give [0, 5, 10].
        List<int> spinList = new List<int>();
        for (int index = 0; index < probabilityOfSpinItem.Count; index++)
        {
            int tempIndex = 0;
            for (; tempIndex < index; tempIndex++)
            {
                if (probabilityOfSpinItem[index].mSpinCount == probabilityOfSpinItem[tempIndex].mSpinCount)
                {
                    break;
                }
            }
            if (index == tempIndex)
            {
                int spinValue = probabilityOfSpinItem[index].mSpinCount;
                spinList.Add(spinValue);
            }
        }
        return spinList;
    }
    // ------------------------------------------------   

    //Get the RandomNumber List based on Probability
    List<RandomSelection> GetRandomNumberByProbability(SpinList randomNumbers)
    {
        // Turns a pool into weights between 0 and 1. An entry with a nonzero mSpinCount keeps its
        // own probability / 100, and whatever remains of 100 is split evenly among entries with
        // mSpinCount 0. Pools from GroupBySpinValue have all counts at 0, so n entries get 1/n
        // each, 0.25 for four.
        List<RandomSelection> selection = new List<RandomSelection>();
        float totalNumberOfProbablity = 100f;
        SpinList ignorableItems = new SpinList();
        foreach (SpinInfo spinInfo in randomNumbers.mSpinCounts)
        {
            if (spinInfo.mSpinCount == 0)
            {
                ignorableItems.mSpinCounts.Add(spinInfo);
            }
            else
            {
                int itemNumber = spinInfo.mItemNumber;
                RandomSelection rSelection = new RandomSelection(itemNumber, spinInfo.mProbability / 100);
                selection.Add(rSelection);
                totalNumberOfProbablity -= spinInfo.mProbability;
            }
        }
        foreach (SpinInfo ignoreInfo in ignorableItems.mSpinCounts)
        {
            int itemNumber = ignoreInfo.mItemNumber;
            // Leftover percentage ÷ number of even entries ÷ 100. Example: 40 left over across 2
            // entries gives 0.2 each.
            RandomSelection rSelection = new RandomSelection(itemNumber, totalNumberOfProbablity / ignorableItems.mSpinCounts.Count / 100);
            selection.Add(rSelection);
        }
        return selection;
    }
    // ------------------------------------------------   

    // Call this when the state name of the UI is Ready
    public override void OnDialogueEntryAnimationStarted()
    {
        // Each opening starts with no pending ad-earned spin.
        RYAdsManager.SharedInstance().IS_SPINWHEEL_ADS_TAP = false;
        // InvokeRepeating finds GetLightAnimation by name, so renaming that method stops the
        // blinking. It starts at once and toggles the second light pattern every 0.4 seconds.
        InvokeRepeating("GetLightAnimation", 0f, .4f);
        confittiLeft.Stop();
        confittiRight.Stop();
        int noOfSpins = Convert.ToInt32(RYConfigManager.SharedInstance().GetIngredientsForSpinWheel(SpinWheelConfig.eFreeTrails));
        int mFreeSpinCount = RYUserConfigManager.SharedInstance().GetFreeSpinCount();

        //Get Text From Localization
        string mExtraSpinsText = RYLocalizationManager.SharedInstance().getLocalizedString("subscription_reward_text");
        string mExtraSpinsFreeplayText = RYLocalizationManager.SharedInstance().getLocalizedString("subscription_spin_text");

        object plistValueForAds = null;
        //Get Ads Display Details from plist
        bool isDisplayRewardedAd = false;
        plistValueForAds = RYConfigManager.SharedInstance().GetAdsDisplayDetails(AdsDisplayInfo.eRewardedAdsRequiredInSpinWheel);
        isDisplayRewardedAd = plistValueForAds != null && Convert.ToBoolean(plistValueForAds);

        int displayAdLevelCount = 10;
        plistValueForAds = RYConfigManager.SharedInstance().GetAdsDisplayDetails(AdsDisplayInfo.eRewardedAdsRequiredLevelInSpinWheel);
        displayAdLevelCount = plistValueForAds == null ? 10 : Convert.ToInt32(plistValueForAds);

        //Calculate the no.of Free Spins based on User Subscription Status
        if (RYSubscriptionManager.SharedInstance().IS_SUBCRIPTION_ACTIVE && RYSubscriptionManager.SharedInstance().CURRENT_SBCPTN_INFO != null)
        {
            if (RYSubscriptionManager.SharedInstance().CURRENT_SBCPTN_INFO.DIALY_EXTRA_SPIN > 0)
            {
                // The remaining count shown is the total allowed minus the spins used. Example:
                // base 3 plus extra 2 with 1 used shows 4.
                noOfSpins += RYSubscriptionManager.SharedInstance().CURRENT_SBCPTN_INFO.DIALY_EXTRA_SPIN;
                if (mFreeSpinCount < noOfSpins)
                {
                    int remainingSpins = noOfSpins - mFreeSpinCount;
                    mSubcriptionSpinsText.text = String.Format(mExtraSpinsFreeplayText, remainingSpins);
                }
                bool isRewardSpinEligible = (RYAdsManager.SharedInstance().
                IsAdsAvailable(AdsType.eRewardedVideo, AdsDisplayArea.eSpinWheel)
                && isDisplayRewardedAd != false
                && RYAdsManager.SharedInstance().IS_SPINWHEEL_ADS_NOT_SHOWN == false
                && (RYUserConfigManager.SharedInstance().LevelProgress.Count + 1) >= displayAdLevelCount
                && RYAdsManager.SharedInstance().IS_FREE_TRAIL_OVER == true);

                mSubcriptionSpins.transform.DOKill();
                if (mFreeSpinCount < noOfSpins && !RYAdsManager.SharedInstance().IS_SPINWHEEL_ADS_TAP)
                {
                    if (!isRewardSpinEligible && mFreeSpinCount >= Convert.ToInt32(RYConfigManager.SharedInstance().GetIngredientsForSpinWheel(SpinWheelConfig.eFreeTrails)))
                    {
                        mSubcriptionSpins.transform.DOScale(new Vector3(1f, 1f, 1f), 1f).SetEase(Ease.OutExpo);
                        m_SpinWheelFunnelType = SpinWheelFunnelType.eSubFreeSpin;
                        mSubcriptionSpins.SetActive(true);
                    }
                    else
                    {
                        mSubcriptionSpins.transform.DOScale(new Vector3(0f, 0f, 0f), 1f).SetEase(Ease.OutExpo);
                        mSubcriptionSpins.SetActive(false);
                    }
                }
                else
                {
                    mSubcriptionSpins.transform.DOScale(new Vector3(0f, 0f, 0f), 1f).SetEase(Ease.OutExpo);
                    mSubcriptionSpins.SetActive(false);
                }
            }
            // The multiplier text appears only when subscription rewards are boosted above 1×.
            if (RYSubscriptionManager.SharedInstance().CURRENT_SBCPTN_INFO.SPIN_REWARD_MUL > 1)
            {
                mSubcriptionRewardsText.text = String.Format(mExtraSpinsText, (RYSubscriptionManager.SharedInstance().CURRENT_SBCPTN_INFO.SPIN_REWARD_MUL).ToString());
            }
        }

        // IS_FREE_TRAIL_OVER is shared through the ads manager with the other methods here. It
        // becomes true once the free spin count reaches the allowed total, subscription extras
        // included.
        if (noOfSpins <= mFreeSpinCount)
        {
            RYAdsManager.SharedInstance().IS_FREE_TRAIL_OVER = true;
        }
        else
        {
            RYAdsManager.SharedInstance().IS_FREE_TRAIL_OVER = false;
            string ExtraStartText = RYLocalizationManager.SharedInstance().getLocalizedString("spinner_start");
            mSpinButtonText.text = ExtraStartText;
            mSpinWheelText.text = string.Empty;
            isVideoWatched = false;
            mState = SpinWheelButtonState.eStart;
            mIsFreeSpin = false;
            mExtraGoldForSpin.SetActive(false);
        }
        // Runs only while ads are not already marked unshowable. The connectivity check runs as a
        // coroutine and marks ads unshowable when offline, and its result arrives later, so
        // anything read before it completes sees the old flag.
        if (RYAdsManager.SharedInstance().IS_SPINWHEEL_ADS_NOT_SHOWN == false)
        {
            Debug.Log("sasa--RYUISpinWheel--OnDialogueEntryAnimationStarted");
            StartCoroutine(RYServerInterface.SharedInstance().CheckForInternet((isNetworkAvailable) =>
            {
                if (isNetworkAvailable)
                {
                    RYAdsManager.SharedInstance().IS_SPINWHEEL_ADS_NOT_SHOWN = false;
                }
                else
                {
                    RYAdsManager.SharedInstance().IS_SPINWHEEL_ADS_NOT_SHOWN = true;
                }
            }));
        }
        base.OnDialogueEntryAnimationStarted();
    }
    // ------------------------------------------------   

    // Add the Animation for the Lights
    private void GetLightAnimation()
    {
        // Called by InvokeRepeating. It flips the flag, so the second light pattern is on every
        // other call.
        isLightOn = !isLightOn;
        mLightPattern2.SetActive(isLightOn);
    }
    // ------------------------------------------------   

    // Rotate the Wheel on Spin Wheel First Enter
    private void RotateWheelOnStart()
    {
        // An endless idle rotation, one turn per 15 seconds. The id lets the stop tap kill it, and
        // a setup that runs again replaces the rotation instead of adding a second one.
        DOTween.Kill("Stop Rotation");
        mSpinWheel.transform.DORotate(new Vector3(0, 0, -360),
            15f, RotateMode.FastBeyond360).
            SetEase(Ease.Linear, 3f, 3f).SetLoops(-1).
            SetRelative().SetId("Stop Rotation");
    }
    // ------------------------------------------------   

    // Get the Probable values that have to be Shown in Spinner
    private int GetRandomValue(params RandomSelection[] selections)
    {
        // Roulette-wheel draw. It keeps a running total of the weights and returns the first entry
        // whose total reaches the random value. Example: weights 0.3, 0.5, 0.2 and value 0.65 give
        // totals 0.3 then 0.8, so the second entry wins. When the weights sum to less than the
        // value, -1 is returned.
        float value = UnityEngine.Random.value;
        float maxPosition = 0;

        foreach (RandomSelection selection in selections)
        {
            maxPosition += selection.probability;
            if (value <= maxPosition)
            {
                return selection.GetValue();
            }
        }
        return -1;
    }
    // ------------------------------------------------   

    void Update()
    {
        // Polled every frame and works out the allowed spins the same way as the setup paths: base
        // free trials plus subscription extras.
        int stopButtoncount = RYUserConfigManager.SharedInstance().GetStopButtonCount();
        int noOfSpins = Convert.ToInt32(RYConfigManager.SharedInstance().GetIngredientsForSpinWheel(SpinWheelConfig.eFreeTrails));

        //Calculate the no.of Free Spins based on User Subscription Status
        if (RYSubscriptionManager.SharedInstance().IS_SUBCRIPTION_ACTIVE && RYSubscriptionManager.SharedInstance().CURRENT_SBCPTN_INFO != null && RYSubscriptionManager.SharedInstance().CURRENT_SBCPTN_INFO.DIALY_EXTRA_SPIN > 0)
        {
            noOfSpins += RYSubscriptionManager.SharedInstance().CURRENT_SBCPTN_INFO.DIALY_EXTRA_SPIN;
        }

        // Same first-run reset as Start. It is skipped during a spin (eStop) so it cannot
        // interrupt one.
        if (PlayerPrefs.GetInt("timer_Completed", 0) == 0 && mState != SpinWheelButtonState.eStop)
        {
            PlayerPrefs.SetInt("IsAdsTrialOver", 0);
            string ExtraStartText = RYLocalizationManager.SharedInstance().getLocalizedString("spinner_start");
            mSpinButtonText.text = ExtraStartText;
            mSpinWheelText.text = string.Empty;
            mState = SpinWheelButtonState.eStart;
            mIsFreeSpin = false;
            mWatchAds.SetActive(false);
            mExtraGoldForSpin.SetActive(false);
            m_SpinWheelFunnelType = SpinWheelFunnelType.eFreeSpin;
            InitialSpinWheelSetup();
            PlayerPrefs.SetInt("timer_Completed", 1);
        }
        // Once free spins are used up, keeps mIsGoldOver in step with the balance, so a balance
        // change such as a purchase counts on the next tap.
        if (stopButtoncount >= noOfSpins)
        {
            int goldForSpin = GetGoldCostForSpin();
            long userGold = RYUserConfigManager.SharedInstance().GetUserBalance(CurrencyType.eGoldBars);
            if (userGold >= goldForSpin)
            {
                mIsGoldOver = false;
            }
            else
            {
                mIsGoldOver = true;
            }
        }
    }
    // ------------------------------------------------  

    // Changes To Spin Wheel states for changing arrows positions

    public void UpdateButtonStates()
    {
        // Called from the stop tap after the prize has been credited. The achievement check gets
        // the total spin count as it was before this spin is added.
        int mIncreseStopTimes = RYAchievementManager.SharedInstance().GetAchievementCurrentProgress(AchievementId.eSpinWheelSpinCount);
        mIncreseStopTimes = RYUserConfigManager.SharedInstance().GetTotalSpinButtonCount();
        RYAchievementManager.SharedInstance().AchievementCheckForSpinnerSpinCount(mIncreseStopTimes);
        int totalSpinCount = RYUserConfigManager.SharedInstance().GetTotalSpinButtonCount();
        totalSpinCount++;
        RYUserConfigManager.SharedInstance().SetTotalSpinButtonCount(totalSpinCount);

        // A spin unlocked by a rewarded video does not use up a free spin. The stop count is left
        // alone and the ad-tap flag is cleared instead.
        if (!RYAdsManager.SharedInstance().IS_SPINWHEEL_ADS_TAP)
        {
            int mIncreaseTimes = RYUserConfigManager.SharedInstance().GetStopButtonCount();
            mIncreaseTimes++;
            RYUserConfigManager.SharedInstance().SetStopButtonCount(mIncreaseTimes);
        }
        else
        {
            RYAdsManager.SharedInstance().IS_SPINWHEEL_ADS_TAP = false;
        }

        object plistValueForAds = null;
        //Get Ads Display Details from plist
        bool isDisplayRewardedAd = false;
        plistValueForAds = RYConfigManager.SharedInstance().GetAdsDisplayDetails(AdsDisplayInfo.eRewardedAdsRequiredInSpinWheel);
        isDisplayRewardedAd = plistValueForAds != null && Convert.ToBoolean(plistValueForAds);

        int displayAdLevelCount = 10;
        plistValueForAds = RYConfigManager.SharedInstance().GetAdsDisplayDetails(AdsDisplayInfo.eRewardedAdsRequiredLevelInSpinWheel);
        displayAdLevelCount = plistValueForAds == null ? 10 : Convert.ToInt32(plistValueForAds);

        bool canShowspinwheelAds = (RYAdsManager.SharedInstance().
                    IsAdsAvailable(AdsType.eRewardedVideo, AdsDisplayArea.eSpinWheel)
                    && isDisplayRewardedAd != false
                    && RYAdsManager.SharedInstance().IS_SPINWHEEL_ADS_NOT_SHOWN == false
                    && (RYUserConfigManager.SharedInstance().LevelProgress.Count + 1) >= displayAdLevelCount
                    && RYAdsManager.SharedInstance().IS_FREE_TRAIL_OVER == true);

        // The free spin count rises only while the trial runs and no video is on offer.
        if (RYAdsManager.SharedInstance().IS_FREE_TRAIL_OVER == false && !canShowspinwheelAds)
        {
            int mIncreaseFreeSpinTimes = RYUserConfigManager.SharedInstance().GetFreeSpinCount();
            mIncreaseFreeSpinTimes++;
            RYUserConfigManager.SharedInstance().SetFreeSpinCount(mIncreaseFreeSpinTimes);
        }
        // Gold is taken only for a gold spin whose cost the balance covers. The gold spin count
        // rises either way, which adds one increment to the next cost (see GetGoldCostForSpin).
        if (!mIsFreeSpin && mIsSpinWithGold)
        {
            int goldForSpin = GetGoldCostForSpin();
            long userGold = RYUserConfigManager.SharedInstance().GetUserBalance(CurrencyType.eGoldBars);
            if ((userGold - goldForSpin) >= 0)
            {
                RYUserConfigManager.SharedInstance().SetUserBalance(CurrencyType.eGoldBars, userGold - goldForSpin);
                RYAnalyticsEventManager.SharedInstance().GoldSinkByLevel(goldForSpin, "Spin wheel");
                RYUserConfigManager.SharedInstance().SetGoldSinkTimesAtLocation(GoldSinkLocation.eExtraSpin);
            }
            int increaseGoldSpinTimes = RYUserConfigManager.SharedInstance().GetGoldStopButtonCount();
            RYUserConfigManager.SharedInstance().SetGoldStopButtonCount(increaseGoldSpinTimes + 1);
        }
        int noOfSpins = Convert.ToInt32(RYConfigManager.SharedInstance().GetIngredientsForSpinWheel(SpinWheelConfig.eFreeTrails));
        int stopButtoncount = RYUserConfigManager.SharedInstance().GetStopButtonCount();

        // Exactly when the base free spins, without subscription extras, are used up, the level
        // map starts its target timer.
        if (noOfSpins == stopButtoncount)
        {
            RYLevelMapScreen.SharedInstance().SetTargetTime();
        }

        //Calculate the no.of Free Spins based on User Subscription Status
        if (RYSubscriptionManager.SharedInstance().IS_SUBCRIPTION_ACTIVE && RYSubscriptionManager.SharedInstance().CURRENT_SBCPTN_INFO != null && RYSubscriptionManager.SharedInstance().CURRENT_SBCPTN_INFO.DIALY_EXTRA_SPIN > 0)
        {
            noOfSpins += RYSubscriptionManager.SharedInstance().CURRENT_SBCPTN_INFO.DIALY_EXTRA_SPIN;
        }

        // Recomputes the allowed total, including subscription extras, to decide
        // IS_FREE_TRAIL_OVER below.
        int maxNoOfSpins = Convert.ToInt32(RYConfigManager.SharedInstance().GetIngredientsForSpinWheel(SpinWheelConfig.eFreeTrails));
        int mFreeSpinCount = RYUserConfigManager.SharedInstance().GetFreeSpinCount();

        //Get Text From Localization
        string mExtraSpinsText = RYLocalizationManager.SharedInstance().getLocalizedString("subscription_reward_text");
        string mExtraSpinsFreeplayText = RYLocalizationManager.SharedInstance().getLocalizedString("subscription_spin_text");

        //Calculate the no.of Free Spins based on User Subscription Status
        if (RYSubscriptionManager.SharedInstance().IS_SUBCRIPTION_ACTIVE
            && RYSubscriptionManager.SharedInstance().CURRENT_SBCPTN_INFO != null)
        {
            if (RYSubscriptionManager.SharedInstance().CURRENT_SBCPTN_INFO.DIALY_EXTRA_SPIN > 0)
            {
                maxNoOfSpins += RYSubscriptionManager.SharedInstance().CURRENT_SBCPTN_INFO.DIALY_EXTRA_SPIN;
                if (mFreeSpinCount < maxNoOfSpins)
                {
                    int remainingSpins = maxNoOfSpins - mFreeSpinCount;
                    mSubcriptionSpinsText.text = String.Format(mExtraSpinsFreeplayText, remainingSpins);
                }

                mSubcriptionSpins.transform.DOKill();
                // Both branches shrink and hide the extra-spins banner after a spin. It can come
                // back at the next InitialSpinWheelSetup.
                if (mFreeSpinCount < noOfSpins && !RYAdsManager.SharedInstance().IS_SPINWHEEL_ADS_TAP)
                {
                    mSubcriptionSpins.transform.DOScale(new Vector3(0f, 0f, 0f), 1f).SetEase(Ease.OutExpo);
                    mSubcriptionSpins.SetActive(false);
                }
                else
                {
                    mSubcriptionSpins.transform.DOScale(new Vector3(0f, 0f, 0f), 1f).SetEase(Ease.OutExpo);
                    mSubcriptionSpins.SetActive(false);
                }
            }
            if (RYSubscriptionManager.SharedInstance().CURRENT_SBCPTN_INFO.SPIN_REWARD_MUL > 1)
            {
                mSubcriptionRewardsText.text = String.Format(mExtraSpinsText, (RYSubscriptionManager.SharedInstance().CURRENT_SBCPTN_INFO.SPIN_REWARD_MUL).ToString());
            }
        }

        if (maxNoOfSpins <= mFreeSpinCount)
        {
            RYAdsManager.SharedInstance().IS_FREE_TRAIL_OVER = true;
        }
        else
        {
            RYAdsManager.SharedInstance().IS_FREE_TRAIL_OVER = false;
            string ExtraStartText = RYLocalizationManager.SharedInstance().getLocalizedString("spinner_start");
            mSpinButtonText.text = ExtraStartText;
            mSpinWheelText.text = string.Empty;
            isVideoWatched = false;
            mState = SpinWheelButtonState.eStart;
            mIsFreeSpin = false;
            mExtraGoldForSpin.SetActive(false);
        }

        // The first time the spins run out, if a time was saved under current_time_new, stores
        // that time's ticks plus 100 days as the first tapped date. timer_started makes this run
        // once.
        if (noOfSpins <= stopButtoncount)
        {
            if (PlayerPrefs.GetInt("timer_started", 0) == 0 && PlayerPrefs.HasKey("current_time_new"))
            {
                DateTime currentTime = new DateTime(Convert.ToInt64(PlayerPrefs.GetString("current_time_new")));
                DateTime mExpiryTimeDate = currentTime.AddDays(100);
                RYUserConfigManager.SharedInstance().SetFirstTappedDate(mExpiryTimeDate.Ticks);
                PlayerPrefs.SetInt("timer_started", 1);
            }
        }
    }

    IEnumerator enableSpinButton()
    {
        yield return new WaitForSeconds(1f);
        mSpinButton.interactable = enabled;
    }
    // ------------------------------------------------  

    //Display Purchase Failed Dialogue
    private void displayPurchaseFailedDialogue()
    {
        // Opened by the rewarded-video callback when it reports that the video could not be shown.
        Dictionary<string, object> tempDict = new Dictionary<string, object>();
        tempDict["alert_type"] = SimpleAlertTypes.eCommonSlideInPanel;
        tempDict["title"] = "ads_not_available_title";
        tempDict["desc"] = "ads_not_available_disc";
        tempDict["bob_animation_name"] = "sad";
        RYUserInterfaceManager.SharedInstance().mSimpleDialogue.DisplaySimpleDialogue(tempDict);
    }
    // ------------------------------------------------  

    // Button clock audio for spinner button clicked 
    public void OnClickSpinButton()
    {
        // Ignores the tap while a start or stop is being handled, after the stop tap until
        // animator resets taps, and while a video is playing.
        if (isStartExecuting || isStopExecuting || taps > 1 || m_isAdsStartedToPlay)
            return;
        RYSoundManager.SharedInstance().PlaySFX(AudioClips.sx_ui_default_tap_01);

        // In video mode a tap plays the video instead of spinning. The callback sets the flags
        // that let the next setup offer the earned spin.
        if (mIsAdvertisementAvailable)
        {
            m_isAdsStartedToPlay = true;
            RYAdsManager.SharedInstance().ShowAdsForType(AdsType.eRewardedVideo, (response, value) =>
            {
                m_isAdsStartedToPlay = false;
                // Background music restarts after the video only if the music pref is on.
                bool isMusicEnabled = PlayerPrefs.GetInt("music_enabled", 1) != 0;
                if (isMusicEnabled)
                {
                    PlayerPrefs.SetInt("music_enabled", 1);
                    RYSoundManager.SharedInstance().PlayBGMusic(AudioClips.level_map, false, 0, 0.6f);
                }
                // value true means the video could not be shown. The dialog closes through the
                // base class, and the video is marked unshowable so later setups do not offer it.
                if (value)
                {
                    displayPurchaseFailedDialogue();
                    InitialSpinWheelSetup();
                    base.OnBackButtonClick();
                    RYAdsManager.SharedInstance().IS_SPINWHEEL_ADS_NOT_SHOWN = true;
                    RYAdsManager.SharedInstance().IS_SPINWHEEL_ADS_TAP = false;
                }
                else if (response == true)
                {
                    // Success. The ad-tap flag makes UpdateButtonStates leave the stop count
                    // alone, the isVideoWatched pref steers GetSpinItemNumber to the
                    // zero-probability pool, and the other prefs route AdsReduired to its
                    // video-earned branch when InitialSpinWheelSetup runs next.
                    RYAdsManager.SharedInstance().IS_SPINWHEEL_ADS_NOT_SHOWN = false;
                    RYAdsManager.SharedInstance().IS_SPINWHEEL_ADS_TAP = true;
                    mIsAdvertisementAvailable = false;
                    PlayerPrefs.SetInt("AdvertisementOver", 0);
                    PlayerPrefs.SetInt("StartButtonFlagSet", 0);
                    PlayerPrefs.SetInt("IsAdsTrialOver", 1);
                    PlayerPrefs.SetInt("isVideoWatched", 1);
                    RYAnalyticsEventManager.SharedInstance().Ads_Interaction(AdsType.eRewardedVideo, AdsDisplayArea.eSpinWheel);
                    m_SpinWheelFunnelType = SpinWheelFunnelType.eAdsSpin;
                    InitialSpinWheelSetup();
                    int viewCount = 0;
                    // Counts views in a per-day pref and stores the time of this view as DateTime
                    // binary text.
                    viewCount = PlayerPrefs.GetInt("Ads_PerDayViewCount", 0);
                    viewCount++;
                    PlayerPrefs.SetInt("Ads_PerDayViewCount", viewCount);
                    PlayerPrefs.SetString("Ads_LastShownTime_inSpinWheel", DateTime.Now.ToBinary().ToString());
                }
                else
                {
                    // Neither failure nor success. mIsAdvertisementAvailable stays true, so the
                    // next tap tries the video again, while IS_SPINWHEEL_ADS_NOT_SHOWN keeps
                    // AdsReduired from choosing video until something clears it.
                    mIsAdvertisementAvailable = true;
                    RYAdsManager.SharedInstance().IS_SPINWHEEL_ADS_NOT_SHOWN = true;
                    RYAdsManager.SharedInstance().IS_SPINWHEEL_ADS_TAP = false;
                    PlayerPrefs.SetInt("AdvertisementOver", 1);
                    PlayerPrefs.SetInt("IsAdsTrialOver", 0);
                    PlayerPrefs.SetInt("StartButtonFlagSet", 1);
                }
            }, AdsDisplayArea.eSpinWheel, "Spin_Wheel");
            return;
        }
        // Out of gold, the tap opens the gold bar shop. The exception is when the button shows
        // start or stop text, meaning a free or earned spin is pending.
        if (mIsGoldOver)
        {
            string ExtraStartText = RYLocalizationManager.SharedInstance().getLocalizedString("spinner_start");
            string startTExt = RYLocalizationManager.SharedInstance().getLocalizedString("spinner_stop");
            if (mSpinButtonText.text != ExtraStartText && mSpinButtonText.text != startTExt)
            {
                UserInterfaceCommunicationData mUIData = new UserInterfaceCommunicationData(UserInterfaceStates.SpinWheel, Remy.UserInterface.AlertStatus.eNuetral, null);
                RYUserInterfaceManager.SharedInstance().DisplayUserInterface(UserInterfaceStates.ShopGoldbarUIScreen, mUIData);
                mIsGoldOver = false;
                m_SpinWheelFunnelType = SpinWheelFunnelType.eGoldSpin;
                InitialSpinWheelSetup();
                return;
            }
        }
        switch (mState)
        {
            case SpinWheelButtonState.eStart:
                {
                    // First tap. It starts the free spin and switches the button to stop.
                    if (taps == 0 && !isStartExecuting)
                    {
                        isStartExecuting = true;
                        mSpinButtonText.text = string.Empty;
                        mExtraSpinStartText.text = string.Empty;
                        mExtraGoldForSpin.SetActive(false);
                        RYAnalyticsEventManager.SharedInstance().SpinWheelFunnelEvent(SpinWheelFunnelTap.eStartTap, m_SpinWheelFunnelType);
                        string mStopText = RYLocalizationManager.SharedInstance().getLocalizedString("spinner_stop");
                        mSpinButtonText.text = mStopText;
                        mIstopButtonClicked = false;
                        // Endless, relative, speed-based spin at 3 × SpeedUnit degrees per second.
                        // It targets the wheel transform, so the stop tap's DOTween.Kill on that
                        // transform ends it.
                        mSpinWheel.transform.DOLocalRotate(new Vector3(0, 0, -360), 3 * SpeedUnit,
                            RotateMode.Fast).
                            SetEase(Ease.Linear).SetRelative().
                            SetLoops(-1).SetSpeedBased().SetId(12);
                        mSpinWheelText.text = string.Empty;
                        taps = 1;
                        mState = SpinWheelButtonState.eStop;
                        isStartExecuting = false;
                    }
                }break;
            case SpinWheelButtonState.eStop:
                {
                    if (taps == 1 && !isStopExecuting)
                    {
                        // taps becomes 2 at once, so the guard at the top blocks further taps
                        // until animator runs.
                        taps = 2;
                        isStopExecuting = true;
                        PlayerPrefs.SetInt("StartButtonFlagSet", 1);
                        mIstopButtonClicked = true;
                        string mStopText1 = RYLocalizationManager.SharedInstance().getLocalizedString("spinner_stop");
                        mSpinButtonText1.text = mStopText1;
                        RYAnalyticsEventManager.SharedInstance().SpinWheelFunnelEvent(SpinWheelFunnelTap.eStopTap, m_SpinWheelFunnelType);
                        // The prize is drawn before any animation. GetSpinItemNumber has already
                        // updated the saved previous item and the per-item collected count.
                        int spinItemNumber = GetSpinItemNumber();
                        mSpinWheelText.text = string.Empty;
                        DOTween.Kill("Stop Punch");
                        mButtonImage.SetActive(true);
                        mButtonImage2.SetActive(false);
                        mExitButton.interactable = false;
                        mSpinButton.interactable = false;
                        mExitButtonImage.SetActive(true);
                        mExitButtonImage2.SetActive(false);
                        // Read before the idle rotation is killed.
                        float startSpeedRotation = mSpinWheel.transform.eulerAngles.z;
                        DOTween.Kill("Stop Rotation");

                        float rotationMulti = 10f;

                        SpinRewards value = (SpinRewards)spinItemNumber;

                        int spinBoosterePileItem = 0;
                        // For a booster pile the wheel still lands on the pile's slot, but the
                        // booster actually credited is resolved here.
                        if (spinItemNumber == (int)SpinRewards.eBoosterPile)
                        {
                            spinBoosterePileItem = (int)GetBoosterToCreditFromBoosterPile();
                        }

                        m_isFromRobinhoodChurnGift = false;
                        //Change winning spin item if its the rain for any auto-reward
                        if (m_shoulCallPrepointerCheck)
                        {
                            if (rewardForAutoOpen == RYRobinhoodChurnConditionManager.SpinnerAutoOpenType.eJackPot)
                            {
                                value = SpinRewards.eJackpot;
                                spinItemNumber = (int)SpinRewards.eJackpot;
                                m_isFromRobinhoodChurnGift = true;
                            }
                            else if (rewardForAutoOpen == RYRobinhoodChurnConditionManager.SpinnerAutoOpenType.eGiftBox)
                            {
                                value = SpinRewards.eGiftBoxCombo;
                                spinItemNumber = (int)SpinRewards.eGiftBoxCombo;
                                m_isFromRobinhoodChurnGift = true;
                            }
                            else if (rewardForAutoOpen == RYRobinhoodChurnConditionManager.SpinnerAutoOpenType.eGoldBar)
                            {
                                value = SpinRewards.eGold;
                                spinItemNumber = (int)SpinRewards.eGold;
                                m_isFromRobinhoodChurnGift = true;
                            }
                        }
                        rewardForAutoOpen = RYRobinhoodChurnConditionManager.SpinnerAutoOpenType.eNone;

                        // Jackpot and gift box prizes use the multi-item display; every other
                        // prize uses the single-item one.
                        if (value == SpinRewards.eJackpot || value == SpinRewards.eGiftBoxCombo)
                        {
                            mJackpotItem.SetActive(true);
                            mSpinItems.SetActive(false);
                        }
                        else
                        {
                            mSpinItems.SetActive(true);
                            mJackpotItem.SetActive(false);
                        }

                        // The reward is credited here, before the wheel stops. A booster pile
                        // credits its resolved booster.
                        if (spinItemNumber == (int)SpinRewards.eBoosterPile)
                        {
                            getItemCountToBeAdded((SpinRewards)spinBoosterePileItem);
                        }
                        else
                        {
                            getItemCountToBeAdded(value);
                        }

                        // Saved counters advance after the credit and before the landing rotation.
                        UpdateButtonStates();

                        //Calculate the target rotation of the wheel
                        int indexOfItemNumber = mSpinRewards.IndexOf(spinItemNumber);
                        float targetAngle = 360f * rotationMulti + (indexOfItemNumber * mAnglePerItem + (180));
                        targetAngle -= startSpeedRotation;
                        // Kills every tween on the wheel transform, including the free spin with
                        // id 12, without completing it, so the wheel keeps its current angle.
                        DOTween.Kill(mSpinWheel.transform, false);
                        Quaternion rotation = mSpinWheel.transform.localRotation;
                        Vector3 vector = rotation.eulerAngles;

                        // Relative turn that lands on the prize slot: slot angle minus current
                        // local z. spinItemNumber must be in mSpinRewards, because IndexOf returns
                        // -1 for a missing value and that index is used here. Example: z 100 and
                        // slot angle 45 give a turn of -55 at SpeedUnit degrees per second, with
                        // an OutBack overshoot.
                        float mCurrentRotationZ = mSpinRotaionAngles[indexOfItemNumber] - vector.z;
                        mSpinWheel.transform.DOLocalRotate(new Vector3(0, 0, mCurrentRotationZ),
                            SpeedUnit, RotateMode.Fast).SetEase(Ease.OutBack, 0.7f, 1f)
                            .SetRelative().SetSpeedBased().SetId(13).OnComplete(() =>
                            {
                                // Runs once the wheel has landed. It shows the subscriber banner
                                // and then the prize animation.
                                DOTween.Kill(mPointer.transform, false);
                                string toastText = RYLocalizationManager.SharedInstance().
                getLocalizedString("subscription_reward_text");

                                if (RYSubscriptionManager.SharedInstance().IS_SUBCRIPTION_ACTIVE
                                    && RYSubscriptionManager.SharedInstance().CURRENT_SBCPTN_INFO != null
                                    && RYSubscriptionManager.SharedInstance().CURRENT_SBCPTN_INFO.SPIN_REWARD_MUL > 1)
                                {
                                    if (RYSubscriptionManager.SharedInstance().CURRENT_SBCPTN_INFO.SPIN_REWARD_MUL > 1)
                                    {
                                        mSubcriptionRewardsText.text = String.Format(toastText, (RYSubscriptionManager.SharedInstance().CURRENT_SBCPTN_INFO.SPIN_REWARD_MUL).ToString());
                                    }

                                    mSubcriptionRewards.transform.DOKill();
                                    mSubcriptionRewards.transform.DOScale(new Vector3(1f, 1f, 1f), 1f).SetDelay(0.5f).SetEase(Ease.OutExpo).OnComplete(() =>
                                    {
                                        confittiLeft.Play();
                                        confittiRight.Play();
                                    });
                                    mSubcriptionRewards.SetActive(true);
                                }
                                // The animation shows the booster that was credited, not the pile
                                // the wheel landed on.
                                if (spinItemNumber == (int)SpinRewards.eBoosterPile)
                                {
                                    spinItemNumber = spinBoosterePileItem;
                                }
                                SetAnimation((SpinRewards)spinItemNumber);
                                PlayBlastEffect();
                            });
                        isStopExecuting = false;
                    }
                }
                break;
        }
    }
    // ------------------------------------------------

    Remy.SpinRewards GetBoosterToCreditFromBoosterPile()
    {
        // Resolves a booster pile into one booster. Every Nth pile gives a magic bowl. Otherwise
        // it gives a smasher, colour blaster or swapper, weighted toward whichever the player owns
        // least.
        Remy.SpinRewards randomSpinReward = SpinRewards.ePicker;
        int totalItemFromBoosterPile = RYUserConfigManager.SharedInstance().GetTotalItemsCollectedSoFarFromSpinWheel(SpinRewards.eBoosterPile);
        int spinRewardBowlFixTurn = RYConfigManager.SharedInstance().GetSpinTurnInWhichMagicBowlCanBeCredited();
        // The count already includes this pile, because GetSpinItemNumber raised it on the draw.
        // Example: N = 5 and count 10 give a magic bowl. GetSpinItemNumber then skips piles until
        // the total spin count passes now plus the ignore turns. The modulo expects a nonzero N.
        if (totalItemFromBoosterPile != 0 && (totalItemFromBoosterPile % spinRewardBowlFixTurn) == 0)
        {
            randomSpinReward = Remy.SpinRewards.eMagicBowl;
            int mToIgnoreTurn = RYConfigManager.SharedInstance().GetSpinTurnToIgnoreAfterMagicBowl();
            RYUserConfigManager.SharedInstance().SetIgnoreBoosterPileTillTurn(RYUserConfigManager.SharedInstance().GetTotalSpinButtonCount() + mToIgnoreTurn);
        }
        else
        {
            int smasherCount = RYUserConfigManager.SharedInstance().GetUserInGameBoosterCount(VirtualPurchaseItems.eSmasher);
            int colorBombCount = RYUserConfigManager.SharedInstance().GetUserInGameBoosterCount(VirtualPurchaseItems.eColorBomb);
            int swapperCount = RYUserConfigManager.SharedInstance().GetUserInGameBoosterCount(VirtualPurchaseItems.eSwapper);

            // Shares follow the owned counts, and each booster then gets 100 minus its share as
            // list entries, so the least-owned booster is most likely. Example: 1, 1 and 2 owned
            // give shares 25, 25 and 50, which become 75, 75 and 50 entries, or 37.5%, 37.5% and
            // 25%.
            int numberOfItems = 3;
            float[] percentArray = new float[numberOfItems];
            // With none owned, each share is 100 / 3. BresenhamDistribution rounds these to 33, 34
            // and 33, giving 67, 66 and 67 entries.
            if (smasherCount == 0 && colorBombCount == 0 && swapperCount == 0)
            {
                for (int i = 0; i < numberOfItems; i++)
                {
                    percentArray[i] = 100f / 3;
                }
            }
            else
            {
                int totalCount = smasherCount + colorBombCount + swapperCount;
                int tempItem = 0;
                for (int i = 0; i < numberOfItems; i++)
                {
                    switch (i)
                    {
                        case 0:
                            tempItem = smasherCount;
                            break;
                        case 1:
                            tempItem = colorBombCount;
                            break;
                        case 2:
                            tempItem = swapperCount;
                            break;
                        default:
                            tempItem = 0;
                            break;
                    }
                    percentArray[i] = tempItem * 100f / totalCount;
                }
            }
            int[] items = BresenhamDistribution(percentArray, 100);
            List<Remy.SpinRewards> tempMagicBowl = new List<Remy.SpinRewards>();
            for (int i = 0; i < items.Length; i++)
            {
                Remy.SpinRewards itr = SpinRewards.ePicker;
                for (int j = 0; j < (100 - items[i]); j++)
                {
                    switch (i)
                    {
                        case 0:
                            itr = SpinRewards.ePicker;
                            break;
                        case 1:
                            itr = SpinRewards.eColorBlaster;
                            break;
                        case 2:
                            itr = SpinRewards.eSwapper;
                            break;
                        default:
                            itr = SpinRewards.ePicker;
                            break;
                    }
                    tempMagicBowl.Add(itr);
                }
            }
            // The list is shuffled and then indexed at random. If it is empty, the smasher
            // (ePicker) is the fallback.
            tempMagicBowl = shuffleTheList(tempMagicBowl);
            if (tempMagicBowl.Count > 0)
            {
                int randomIndex = UnityEngine.Random.Range(0, tempMagicBowl.Count);
                randomSpinReward = tempMagicBowl[randomIndex];
            }
            else
            {
                randomSpinReward = Remy.SpinRewards.ePicker;
            }
        }
        return randomSpinReward;
    }

    public List<Remy.SpinRewards> shuffleTheList(List<SpinRewards> input)
    {
        // Walks from the last index down to 1 and swaps each position with a random position
        // anywhere in the list. The same list object is changed in place and returned.
        for (var i = input.Count - 1; i >= 1; i--)
        {
            var temp = input[i];
            var randomIndex = UnityEngine.Random.Range(0, input.Count);
            input[i] = input[randomIndex];
            input[randomIndex] = temp;
        }
        return input;
    }
    int[] BresenhamDistribution(float[] percentage, int total)
    {
        // Rounds each percentage share of total to an int, carrying the rounding error into the
        // next share so the results add up to total. Example: three shares of 33.33% of 100 give
        // 33 (carry 0.33), then 33.67 → 34 (carry -0.33), then 33.0 → 33.
        int[] ret = new int[percentage.Length];

        float tmpResult = 0;
        int intTmpResult = 0;
        float deviation = 0;
        for (int i = 0; i < percentage.Length; i++)
        {
            tmpResult = percentage[i] * 0.01f * total;
            tmpResult += deviation;
            intTmpResult = Mathf.RoundToInt(tmpResult);
            ret[i] = intTmpResult;
            deviation = tmpResult - intTmpResult;
        }

        return ret;
    }

    void PlayBlastEffect()
    {
        // Both finish particle systems are activated before they play. OnClickEmptyObject stops
        // them and hides them again.
        mFinishConfettiParticleSystem.gameObject.SetActive(true);
        mFinishConfettiParticleSystem.Play();
        mFinishRibbonParticleSystem.gameObject.SetActive(true);
        mFinishRibbonParticleSystem.Play();
        RYSoundManager.SharedInstance().PlaySFX(AudioClips.sx_level_complete_dancing);
    }

    private void getItemCountToBeAdded(SpinRewards Rewards)
    {
        // Credits a single prize and sets its count display. The amount comes from config,
        // multiplied for subscribers. Jackpot and gift box hand off to their own item pickers.
        int itemCount = 0;
        int spinIndex = Convert.ToInt32(Rewards);
        spinIndex = mSpinRewards.IndexOf(spinIndex);
        // Boosters read their amount from the booster pile details, unlimited lives from the
        // wheel's unlimited-life time, and everything else from the wheel content details.
        if (Rewards == SpinRewards.ePicker || Rewards == SpinRewards.eSwapper
            || Rewards == SpinRewards.eColorBlaster || Rewards == SpinRewards.eMagicBowl)
        {
            itemCount = Convert.ToInt32(RYConfigManager.SharedInstance().GetSpinWheelBoosterPileItemDetails(Rewards, ContentsOfSpinItems.eItemCount));
        }
        else if (Rewards == SpinRewards.eUnlimitedLivesTime)
        {
            itemCount = Convert.ToInt32(RYConfigManager.SharedInstance().GetIngredientsForSpinWheel(SpinWheelConfig.eUnlimitedLifeTime));
        }
        else
        {
            itemCount = Convert.ToInt32(RYConfigManager.SharedInstance().GetSpinWheelContentDetails(Rewards, ContentsOfSpinItems.eItemCount));
        }

        //Increase itemCount if Subscriber
        if (RYSubscriptionManager.SharedInstance().IS_SUBCRIPTION_ACTIVE
            && RYSubscriptionManager.SharedInstance().CURRENT_SBCPTN_INFO != null
            && RYSubscriptionManager.SharedInstance().CURRENT_SBCPTN_INFO.SPIN_REWARD_MUL > 1)
        {
            // Subscribers get the amount multiplied. Example: 5 with SPIN_REWARD_MUL 2 gives 10.
            itemCount = itemCount * RYSubscriptionManager.SharedInstance().CURRENT_SBCPTN_INFO.SPIN_REWARD_MUL;
        }
        // The count display is hidden for jackpot, gift box and single-item prizes.
        if (Rewards == SpinRewards.eJackpot || Rewards == SpinRewards.eGiftBoxCombo)
        {
            mSpinItems.SetActive(false);
        }
        else if (itemCount == 1)
        {
            mSpinItems.SetActive(false);
        }
        else
        {
            mSpinItems.SetActive(true);
        }
        mSpinItemCountText.text = itemCount.ToString();
        Dictionary<VirtualPurchaseItems, int> spinRewards = new Dictionary<VirtualPurchaseItems, int>();

        switch (Rewards)
        {
            case SpinRewards.eUnlimitedLivesTime:
                {
                    RYUnlimitedLivesManager.SharedInstance().AddUnlimitedLives(itemCount);
                }
                break;
            case SpinRewards.eGold:
                {
                    long mCurrentGold = RYUserConfigManager.SharedInstance().GetUserBalance(CurrencyType.eGoldBars);
                    RYUserConfigManager.SharedInstance().SetUserBalance(CurrencyType.eGoldBars, mCurrentGold + itemCount);
                    RYAnalyticsEventManager.SharedInstance().GoldSourceByLevel(itemCount, "spin_wheel");
                    // Gold handed out as a forced churn gift clears both churn-received flags.
                    if(m_shoulCallPrepointerCheck && m_isFromRobinhoodChurnGift)
                    {
                        PlayerPrefs.SetInt("jackpot_recieved_churn", 0);
                        PlayerPrefs.SetInt("giftbox_recieved_churn", 0);
                    }
                }
                break;
            case SpinRewards.eCommonGold:
                {
                    long mCurrentGold = RYUserConfigManager.SharedInstance().GetUserBalance(CurrencyType.eGoldBars);
                    RYUserConfigManager.SharedInstance().SetUserBalance(CurrencyType.eGoldBars, mCurrentGold + itemCount);
                    RYAnalyticsEventManager.SharedInstance().GoldSourceByLevel(itemCount, "spin_wheel");
                    if (m_shoulCallPrepointerCheck && m_isFromRobinhoodChurnGift)
                    {
                        PlayerPrefs.SetInt("jackpot_recieved_churn", 0);
                        PlayerPrefs.SetInt("giftbox_recieved_churn", 0);
                    }
                }
                break;
            case SpinRewards.eLifeIndicator:
                {
                    RYEnergyController.SharedInstance().CreditEnergy(itemCount, NewInboxItemSourceEnum.eSpinWheel);
                }
                break;
            // Jackpot and gift box count as one item for analytics. Their contents are credited
            // through UpdateBalance.
            case SpinRewards.eJackpot:
                {
                    List<System.Object> spinWheelItems = new List<object>();
                    itemCount = 1;
                    spinWheelItems = RYConfigManager.SharedInstance().GetIngredientsForSpinWheel(SpinWheelConfig.eSpinWheelJackpot) as List<object>;
                    getItemsForJackpot(spinWheelItems);
                    if (m_shoulCallPrepointerCheck && m_isFromRobinhoodChurnGift)
                    {
                        // A forced churn jackpot records jackpot_recieved_churn as 1 and clears
                        // the gift box flag. The gift box case does the reverse.
                        PlayerPrefs.SetInt("jackpot_recieved_churn", 1);
                        PlayerPrefs.SetInt("giftbox_recieved_churn", 0);
                    }
                }
                break;
            case SpinRewards.eStar:
                {
                    long mCurrentStars = RYUserConfigManager.SharedInstance().GetUserBalance(CurrencyType.eStars);
                    RYUserConfigManager.SharedInstance().SetUserBalance(CurrencyType.eStars, mCurrentStars + itemCount);
                    // The level tag is the next level padded to three digits. Example: 7 completed
                    // levels give Level_008.
                    string mLevelInfo = "Level_" + (RYUserConfigManager.SharedInstance().LevelProgress.Count + 1).ToString("D3");
                    RYAnalyticsEventManager.SharedInstance().StarsSourceByLevel(itemCount, "spin_wheel", mLevelInfo);
                }
                break;
            case SpinRewards.ePicker:
                {
                    int mPickerCount = RYUserConfigManager.SharedInstance().
                    GetUserInGameBoosterCount(VirtualPurchaseItems.eSmasher);
                    RYUserConfigManager.SharedInstance().
                    SetUserInGameBoosterCount(VirtualPurchaseItems.eSmasher, mPickerCount + itemCount);
                    spinRewards.Add(VirtualPurchaseItems.eSmasher, itemCount);
                    if (isVideoWatched)
                    {
                        SpinThroughSource = "Video_Spin";
                    }
                    else
                    {
                        SpinThroughSource = "free_Spin";
                    }
                    RYAnalyticsEventManager.SharedInstance().BoosterSources(SpinThroughSource, spinRewards);
                }
                break;
            case SpinRewards.eSwapper:
                {
                    int mSwapperCount = RYUserConfigManager.SharedInstance().
                    GetUserInGameBoosterCount(VirtualPurchaseItems.eSwapper);
                    RYUserConfigManager.SharedInstance().
                    SetUserInGameBoosterCount(VirtualPurchaseItems.eSwapper, mSwapperCount + itemCount);
                    spinRewards.Add(VirtualPurchaseItems.eSwapper, itemCount);
                    if (isVideoWatched)
                    {
                        SpinThroughSource = "Video_Spin";
                    }
                    else
                    {
                        SpinThroughSource = "free_Spin";
                    }
                    RYAnalyticsEventManager.SharedInstance().BoosterSources(SpinThroughSource, spinRewards);
                }
                break;
            case SpinRewards.eColorBlaster:
                {
                    int mColorBlasterCount = RYUserConfigManager.SharedInstance().
                    GetUserInGameBoosterCount(VirtualPurchaseItems.eColorBomb);
                    RYUserConfigManager.SharedInstance().
                    SetUserInGameBoosterCount(VirtualPurchaseItems.eColorBomb, mColorBlasterCount + itemCount);
                    spinRewards.Add(VirtualPurchaseItems.eColorBomb, itemCount);
                    if (isVideoWatched)
                    {
                        SpinThroughSource = "Video_Spin";
                    }
                    else
                    {
                        SpinThroughSource = "free_Spin";
                    }
                    RYAnalyticsEventManager.SharedInstance().BoosterSources(SpinThroughSource, spinRewards);
                }
                break;
            case SpinRewards.eGiftBoxCombo:
                {
                    List<System.Object> spinWheelItems = new List<object>();
                    spinWheelItems = RYConfigManager.SharedInstance().GetIngredientsForSpinWheel(SpinWheelConfig.eSpinWheelComboItems) as List<object>;
                    itemCount = 1;
                    getItemsForGiftBoxCombo(spinWheelItems);
                    if (m_shoulCallPrepointerCheck && m_isFromRobinhoodChurnGift)
                    {
                        PlayerPrefs.SetInt("jackpot_recieved_churn", 0);
                        PlayerPrefs.SetInt("giftbox_recieved_churn", 1);
                    }
                }
                break;
            case SpinRewards.eMagicBowl:
                {
                    int mMagicWand = RYUserConfigManager.SharedInstance().
                    GetUserInGameBoosterCount(VirtualPurchaseItems.eMagicWand);
                    RYUserConfigManager.SharedInstance().
                    SetUserInGameBoosterCount(VirtualPurchaseItems.eMagicWand, mMagicWand + itemCount);
                    spinRewards.Add(VirtualPurchaseItems.eMagicWand, itemCount);
                    if (isVideoWatched)
                    {
                        SpinThroughSource = "Video_Spin";
                    }
                    else
                    {
                        SpinThroughSource = "free_Spin";
                    }
                    RYAnalyticsEventManager.SharedInstance().BoosterSources(SpinThroughSource, spinRewards);
                }
                break;
        }

        // Funnel and reward analytics are sent for every prize, and the churn-gift flag is cleared
        // afterwards for the next spin.
        RYAnalyticsEventManager.SharedInstance().SpinWheelFunnelEvent(SpinWheelFunnelTap.eClaimTap, m_SpinWheelFunnelType);
        RYAnalyticsEventManager.SharedInstance().SpinWheelreward(Rewards, itemCount, m_isFromRobinhoodChurnGift);
        m_isFromRobinhoodChurnGift = false;
    }
    // ------------------------------------------------  

    //Set the Animation for Automatic Credit o Empty Game Object
    private void SetAnimation(SpinRewards spinItem)
    {

        // Fades in the finish effect and spins it endlessly. The rotation is killed first, so
        // repeat calls do not stack.
        mFinishEffect.GetComponent<CanvasGroup>().DOFade(1, 0.4f);
        mFinishEffect.transform.DOKill();
        mFinishEffect.transform.DORotate(new Vector3(0, 0, -1000), 100,
            RotateMode.Fast).
            SetLoops(-1).SetRelative();
        mConfettiParticalSystem.Play();

        // The extra-spins banner is always put away while a prize is shown.
        mSubcriptionSpins.transform.DOKill();
        mSubcriptionSpins.transform.DOScale(new Vector3(0f, 0f, 0f), 1f).SetEase(Ease.OutExpo).OnComplete(() =>
        {
            mSubcriptionSpins.SetActive(false);
        });

        mEmptyGameObject.SetActive(true);
        mEmptyGameObject.GetComponent<Image>().sprite = RYCellDisplayManager.
                    SharedInstance().getSpriteForSpinReward(spinItem);
        mEmptyGameObject.transform.localScale = new Vector3(1f, 1f, 1f);
        // Grows the prize image from 1× to 4×, or 2.5× for common gold, matching its smaller wheel
        // icon.
        Vector3 targetScale = Vector3.one * 4f;
        if (spinItem == Remy.SpinRewards.eCommonGold)
        {
            targetScale = Vector3.one * 2.5f;
        }
        // OnPlay sets mGiftAnimationStarted, which lets OnBackButtonClick collect the prize.
        mEmptyGameObject.transform.DOScale(targetScale, 2f).SetEase(Ease.OutExpo).OnPlay(() =>
        {
            mGiftAnimationStarted = true;
        });
        mFreeSpinOverImage.SetActive(true);
        mFinishEffect.SetActive(true);
        mFinishParticleSystem.Play();
        mEmptyGameObject.transform.DOMove(mSpinWheelMidPoint.transform.position, 3f).SetEase(Ease.OutExpo);
        // The prize can only be collected from here on.
        mEmptyObjectButton.gameObject.SetActive(true);
    }
    // ------------------------------------------------  

    // Focus the clicked item with Animation
    public void OnClickEmptyObject()
    {
        // isGiftAnimating stays set until animator finishes, so a second tap during the shrink is
        // ignored.
        if (!isGiftAnimating)
        {

            if (RYSubscriptionManager.SharedInstance().IS_SUBCRIPTION_ACTIVE
            && RYSubscriptionManager.SharedInstance().CURRENT_SBCPTN_INFO != null                     
            && RYSubscriptionManager.SharedInstance().CURRENT_SBCPTN_INFO.SPIN_REWARD_MUL > 1)
            {
                mSubcriptionRewards.transform.DOKill();
                mSubcriptionRewards.transform.DOScale(new Vector3(0f, 0f, 0f), 1f).SetEase(Ease.OutExpo).OnComplete(() =>
                {
                    mSubcriptionRewards.SetActive(false);
                });

                confittiLeft.Stop();
                confittiRight.Stop();
            }

            RYSoundManager.SharedInstance().PlaySFX(AudioClips.sx_ui_default_tap_01);
            isGiftAnimating = true;
            mFinishEffect.GetComponent<CanvasGroup>().DOFade(0, 0.4f);
            mFreeSpinOverImage.SetActive(false);
            mFinishParticleSystem.Stop();
            mFinishConfettiParticleSystem.gameObject.SetActive(false);
            mFinishConfettiParticleSystem.Stop();
            mFinishRibbonParticleSystem.Stop();
            mFinishRibbonParticleSystem.gameObject.SetActive(false);
            // The exit button comes back as soon as collection starts.
            mExitButton.interactable = enabled;
            // animator runs only after the shrink finishes.
            mEmptyGameObject.transform.DOScale(new Vector3(0, 0, 1), 1f).SetEase(Ease.OutExpo).OnComplete(() =>
            {
                animator();
            });
        }
    }
    // ------------------------------------------------  

    // Sppn Wheel Animation Change Functions
    private void animator()

    {
        // Resets the round. taps = 0 and eStart must be set before InitialSpinWheelSetup, which
        // acts only in eStart, restarts the idle rotation and picks the next payment mode.
        mEmptyObjectButton.gameObject.SetActive(false);
        mSpinButton.interactable = enabled;
        mExitButtonImage2.SetActive(true);
        mExitButtonImage.SetActive(false);
        mFinishEffect.SetActive(false);
        mEmptyGameObject.transform.DOMove(EmptyGameObjectPosition.transform.position, 0f);
        mEmptyGameObject.SetActive(false);
        // Clearing IsAdsTrialOver ends AdsReduired's video-earned branch, so a video grants one
        // spin.
        PlayerPrefs.SetInt("IsAdsTrialOver", 0);
        mState = SpinWheelButtonState.eStart;
        taps = 0;
        mIsFreeSpin = false;

        InitialSpinWheelSetup();
        isGiftAnimating = false;
    }
    // ------------------------------------------------  

    // Back Button Clicked
    public void OnClickBackButton()
    {
        // OnBackButtonClick plays the same tap sound too.
        RYSoundManager.SharedInstance().PlaySFX(AudioClips.sx_ui_default_tap_01);
        OnBackButtonClick();
    }
    // ------------------------------------------------  

    //Get the Data on Back button Click  & call the parent class method

    public override void OnBackButtonClick()
    {
        RYSoundManager.SharedInstance().PlaySFX(AudioClips.sx_ui_default_tap_01);

        // When this opening was auto-launched from the level map with an auto-open reward, the
        // level map's PrePointerChecks runs on close.
        if (m_shoulCallPrepointerCheck && m_isFromAutoLaunchLevelMap)
        {
            RYLevelMapScreen lvl = null;
            // Any lookup failure is swallowed, and lvl stays null.
            try
            {
                lvl = RYUserInterfaceManager.SharedInstance().GetAnyUSerInterfaceInHierarchy(UserInterfaceStates.LevelMap).gameObject.GetComponent<RYLevelMapScreen>();
            }
            catch (System.Exception)
            { }
            if (lvl != null)
            {
                lvl.PrePointerChecks();
            }
        }
        SetPopUpCloseCallbackData(new UserInterfaceCommunicationData(UI_STATE, AlertStatus.eNuetral, null));
        // The dialog closes only when no stop tap is pending, so back during a spin does nothing
        // here.
        if (mIstopButtonClicked == false)
        {
            mIstopButtonClicked = false;
            base.OnBackButtonClick();
        }
        // If a prize is on show, back collects it through OnClickEmptyObject.
        if (mGiftAnimationStarted == true)
        {
            mGiftAnimationStarted = false;
            OnClickEmptyObject();
        }
    }
    // ------------------------------------------------  
    private void getItemsForGiftBoxCombo(List<System.Object> comboItems)
    {
        // Picks one gift box combo by what the player has most of. Booster counts are compared
        // with energy, stars and gold bars too. The combo lists are read by position: 0 is for
        // colour bombs, 1 for swappers, 2 for smashers, 3 to 5 by energy, and 1 or 2 at random as
        // a fallback.
        int mColourBombCount = RYUserConfigManager.SharedInstance().
        GetUserInGameBoosterCount(VirtualPurchaseItems.eColorBomb);
        int mEnergyCount = RYEnergyController.SharedInstance().GetCurrentEnergy();
        int swapperCount = RYUserConfigManager.SharedInstance().
        GetUserInGameBoosterCount(VirtualPurchaseItems.eSwapper);
        int mPickerCount = RYUserConfigManager.SharedInstance().
              GetUserInGameBoosterCount(VirtualPurchaseItems.eSmasher);
        long mStarsCount = RYUserConfigManager.SharedInstance().GetUserBalance(CurrencyType.eStars);
        long mGoldBarsCount = RYUserConfigManager.SharedInstance().GetUserBalance(CurrencyType.eGoldBars);
        Dictionary<string, System.Object> suitableItems = null;
        bool mIsItemFound = false;
        // Strict > comparisons, so a tie for the largest count skips this step. Example: 5 colour
        // bombs and 5 swappers match neither step.
        if (!mIsItemFound && mColourBombCount > mEnergyCount &&
            mColourBombCount > swapperCount && mColourBombCount > mPickerCount && mColourBombCount > mStarsCount && mColourBombCount > mGoldBarsCount && comboItems != null && comboItems[0] != null)
        {
            suitableItems = comboItems[0] as Dictionary<string, System.Object>;
            if (isEnergyLifeFull(new List<string>(suitableItems.Keys)))
            {
                mIsItemFound = true;
            }
        }
        if (!mIsItemFound && swapperCount > mEnergyCount &&
            swapperCount > mColourBombCount && swapperCount > mPickerCount && swapperCount > mStarsCount && swapperCount > mGoldBarsCount && comboItems != null && comboItems.Count > 0 && comboItems[1] != null)
        {
            suitableItems = comboItems[1] as Dictionary<string, System.Object>;
            if (isEnergyLifeFull(new List<string>(suitableItems.Keys)))
            {
                mIsItemFound = true;
            }
        }
        if (!mIsItemFound && mPickerCount > mEnergyCount &&
            mPickerCount > mColourBombCount && mPickerCount > swapperCount && mPickerCount > mStarsCount && mPickerCount > mGoldBarsCount && comboItems != null && comboItems.Count > 1 && comboItems[2] != null)
        {
            suitableItems = comboItems[2] as Dictionary<string, System.Object>;
            if (isEnergyLifeFull(new List<string>(suitableItems.Keys)))
            {
                mIsItemFound = true;
            }
        }
        // Energy 3 or 4 uses combo 3, energy 1 or 2 combo 4, and energy 0 combo 5.
        if (!mIsItemFound && (mEnergyCount == 3 || mEnergyCount == 4))
        {
            if (comboItems != null && comboItems.Count > 2 && comboItems[3] != null)
            {
                suitableItems = comboItems[3] as Dictionary<string, System.Object>;
                if (isEnergyLifeFull(new List<string>(suitableItems.Keys)))
                {
                    mIsItemFound = true;
                }
            }
        }
        if (!mIsItemFound && (mEnergyCount == 1 || mEnergyCount == 2))
        {
            if (comboItems != null && comboItems.Count > 3 && comboItems[4] != null)
            {
                suitableItems = comboItems[4] as Dictionary<string, System.Object>;
                if (isEnergyLifeFull(new List<string>(suitableItems.Keys)))
                {
                    mIsItemFound = true;
                }
            }
        }
        if (!mIsItemFound && mEnergyCount == 0 && comboItems != null && comboItems.Count > 4 && comboItems[5] != null)
        {
            suitableItems = comboItems[5] as Dictionary<string, System.Object>;
            if (isEnergyLifeFull(new List<string>(suitableItems.Keys)))
            {
                mIsItemFound = true;
            }
        }
        // Random.Range on ints excludes the upper bound, so this picks combo 1 or 2.
        if (!mIsItemFound)
        {
            int randomIndex = UnityEngine.Random.Range(1, 3);
            if (comboItems != null && comboItems[randomIndex] != null)
            {
                suitableItems = comboItems[randomIndex] as Dictionary<string, System.Object>;
                if (isEnergyLifeFull(new List<string>(suitableItems.Keys)))
                {
                    mIsItemFound = true;
                }
            }
        }
        // suitableItems keeps the last candidate assigned, even one that isEnergyLifeFull turned
        // down.
        if (suitableItems != null)
        {
            UpdateBalance(AnaltcsSpinWheelCreditType.eGiftBox, suitableItems);
        }
    }

    private void UpdateBalance(AnaltcsSpinWheelCreditType creditType, Dictionary<string, System.Object> inDict)
    {
        // Balances are read once at the start, and each credit adds to that snapshot.
        int mColourBombCount = RYUserConfigManager.SharedInstance().
          GetUserInGameBoosterCount(VirtualPurchaseItems.eColorBomb);
        int swapperCount = RYUserConfigManager.SharedInstance().
              GetUserInGameBoosterCount(VirtualPurchaseItems.eSwapper);
        int mMagicWandCount = RYUserConfigManager.SharedInstance().
              GetUserInGameBoosterCount(VirtualPurchaseItems.eMagicWand);
        int mPickerCount = RYUserConfigManager.SharedInstance().
              GetUserInGameBoosterCount(VirtualPurchaseItems.eSmasher);
        long mStarsCount = RYUserConfigManager.SharedInstance().GetUserBalance(CurrencyType.eStars);
        long mGoldBarsCount = RYUserConfigManager.SharedInstance().GetUserBalance(CurrencyType.eGoldBars);
        if (inDict != null)
        {
            // Records the whole combo in analytics before crediting it.
            RYAnalyticsEventManager.SharedInstance().SpinWheelComboCreditEvent(creditType, inDict);
            int i = 0;
            // Jackpot credits use their own source label.
            string spinWheelSource = "spin_wheel_combo";
            if (creditType == AnaltcsSpinWheelCreditType.eJackPot)
            {
                spinWheelSource = "spin_wheel_jak_pot";
            }
            Dictionary<VirtualPurchaseItems, int> spinRewards = new Dictionary<VirtualPurchaseItems, int>();
            foreach (KeyValuePair<string, System.Object> pair in inDict)
            {
                // Keys are item numbers and values are amounts. Both are converted to ints, and
                // amounts are multiplied for subscribers.
                int key = Convert.ToInt32(pair.Key);
                int wonItem = Convert.ToInt32(pair.Value);
                if (RYSubscriptionManager.SharedInstance().IS_SUBCRIPTION_ACTIVE
                    && RYSubscriptionManager.SharedInstance().CURRENT_SBCPTN_INFO != null
                    && RYSubscriptionManager.SharedInstance().CURRENT_SBCPTN_INFO.SPIN_REWARD_MUL > 1)
                {
                    wonItem = wonItem * RYSubscriptionManager.SharedInstance().CURRENT_SBCPTN_INFO.SPIN_REWARD_MUL;
                }
                // A key of -1 is neither shown nor credited, and i counts only shown items.
                if (key != -1)
                {
                    mJackpotItems[i].gameObject.SetActive(true);
                    mJackpotItems[i].sprite = RYCellDisplayManager.
                       SharedInstance().getSpriteForSpinReward((SpinRewards)key);
                    mJackpotItemsAmount[i].text = wonItem.ToString();
                    switch (key)
                    {
                        case (int)SpinRewards.eUnlimitedLivesTime:
                            RYUnlimitedLivesManager.SharedInstance().AddUnlimitedLives(wonItem);
                            break;
                        case (int)SpinRewards.eGold:
                            RYUserConfigManager.SharedInstance().SetUserBalance(CurrencyType.eGoldBars, mGoldBarsCount + wonItem);
                            RYAnalyticsEventManager.SharedInstance().GoldSourceByLevel(wonItem, spinWheelSource);
                            break;
                        case (int)SpinRewards.eLifeIndicator:
                            RYEnergyController.SharedInstance().CreditEnergy(wonItem, NewInboxItemSourceEnum.eSpinWheel);
                            break;
                        case (int)SpinRewards.eStar:
                            RYUserConfigManager.SharedInstance().SetUserBalance(CurrencyType.eStars, mStarsCount + wonItem);
                            string mLevelInfo = "Level_" + (RYUserConfigManager.SharedInstance().LevelProgress.Count + 1).ToString("D3");
                            RYAnalyticsEventManager.SharedInstance().StarsSourceByLevel(wonItem, spinWheelSource, mLevelInfo);
                            break;
                        case (int)SpinRewards.ePicker:
                            RYUserConfigManager.SharedInstance().SetUserInGameBoosterCount(VirtualPurchaseItems.eSmasher, mPickerCount + wonItem);
                            spinRewards.Add(VirtualPurchaseItems.eSmasher, wonItem);
                            break;
                        case (int)SpinRewards.eSwapper:
                            RYUserConfigManager.SharedInstance().SetUserInGameBoosterCount(VirtualPurchaseItems.eSwapper, swapperCount + wonItem);
                            spinRewards.Add(VirtualPurchaseItems.eSwapper, wonItem);
                            break;
                        case (int)SpinRewards.eColorBlaster:
                            RYUserConfigManager.SharedInstance().SetUserInGameBoosterCount(VirtualPurchaseItems.eColorBomb, mColourBombCount + wonItem);
                            spinRewards.Add(VirtualPurchaseItems.eColorBomb, wonItem);
                            break;
                        case (int)SpinRewards.eMagicBowl:
                            RYUserConfigManager.SharedInstance().SetUserInGameBoosterCount(VirtualPurchaseItems.eMagicWand, mMagicWandCount + wonItem);
                            spinRewards.Add(VirtualPurchaseItems.eMagicWand, wonItem);
                            break;
                    }
                    i++;
                }

            }
            if (spinRewards.Count > 0)
            {
                if (isVideoWatched)
                {
                    SpinThroughSource = "Video_Spin";
                }
                else
                {
                    SpinThroughSource = "free_Spin";
                }
                RYAnalyticsEventManager.SharedInstance().BoosterSources(SpinThroughSource, spinRewards);
            }
            // A jackpot that showed exactly two items hides the third slot and flags a two-slot
            // layout.
            if (creditType == AnaltcsSpinWheelCreditType.eJackPot && i == 2)
            {
                mJackpotItems[i].gameObject.SetActive(false);
                isLastItemPresentInJackpot = true;
                i++;
            }
        }
        // A gift box uses two slots at x = ±25, and a jackpot uses three at -50, 0 and 50.
        if (creditType == AnaltcsSpinWheelCreditType.eGiftBox)
        {
            mJackpotItems[0].transform.localPosition = new Vector3(-25f, -20f, 0f);
            mJackpotItems[1].transform.localPosition = new Vector3(25f, -20f, 0f);
            mJackpotItems[2].gameObject.SetActive(false);
        }
        else if (creditType == AnaltcsSpinWheelCreditType.eJackPot)
        {
            mJackpotItems[0].transform.localPosition = new Vector3(-50f, -20f, 0f);
            mJackpotItems[1].transform.localPosition = new Vector3(0f, -20f, 0f);
            mJackpotItems[2].transform.localPosition = new Vector3(50f, -20f, 0f);
        }
        // A two-item jackpot switches to the gift box layout, and the flag is cleared for the next
        // call.
        if (isLastItemPresentInJackpot && creditType == AnaltcsSpinWheelCreditType.eJackPot)
        {
            mJackpotItems[2].gameObject.SetActive(false);
            mJackpotItems[0].transform.localPosition = new Vector3(-25f, -20f, 0f);
            mJackpotItems[1].transform.localPosition = new Vector3(25f, -20f, 0f);
            isLastItemPresentInJackpot = false;
        }
    }

    private bool isEnergyLifeFull(List<string> comboKeys)
    {
        // Returns true unless the combo includes unlimited lives while lives are already unlimited
        // or energy is full. Keys are parsed with int.Parse, so they must be numeric text.
        bool is_EnergyLifeNotFull = true;
        for (int i = 0; i < comboKeys.Count; i++)
        {
            if (int.Parse(comboKeys[i]) == (int)SpinRewards.eUnlimitedLivesTime)
            {
                if (RYUnlimitedLivesManager.SharedInstance().IsUnlimitedLivesEnabled() ||
                              RYEnergyController.SharedInstance().IsEnergyFull())
                {
                    is_EnergyLifeNotFull = false;
                }
            }
        }
        return is_EnergyLifeNotFull;
    }

    private void getItemsForJackpot(List<System.Object> comboItems)
    {
        // Picks one jackpot combo, like getItemsForGiftBoxCombo but with different positions: 1
        // for colour bombs, 2 for swappers, 3 for smashers, 4 to 6 at random for low energy or
        // churned players, 7 to 10 at random for empty energy or churned players, and 0 as the
        // final fallback.
        int mColourBombCount = RYUserConfigManager.SharedInstance().
        GetUserInGameBoosterCount(VirtualPurchaseItems.eColorBomb);
        int mEnergyCount = RYEnergyController.SharedInstance().GetCurrentEnergy();
        int swapperCount = RYUserConfigManager.SharedInstance().
        GetUserInGameBoosterCount(VirtualPurchaseItems.eSwapper);
        int mPickerCount = RYUserConfigManager.SharedInstance().
              GetUserInGameBoosterCount(VirtualPurchaseItems.eSmasher);
        long mStarsCount = RYUserConfigManager.SharedInstance().GetUserBalance(CurrencyType.eStars);
        long mGoldBarsCount = RYUserConfigManager.SharedInstance().GetUserBalance(CurrencyType.eGoldBars);
        Dictionary<string, System.Object> suitableItems = null;
        bool mIsItemFound = false;
        if (!mIsItemFound && mColourBombCount > mEnergyCount &&
            mColourBombCount > swapperCount && mColourBombCount > mPickerCount && mColourBombCount > mStarsCount && mColourBombCount > mGoldBarsCount && comboItems != null && comboItems.Count > 0 && comboItems[1] != null)
        {
            suitableItems = comboItems[1] as Dictionary<string, System.Object>;
            if (isEnergyLifeFull(new List<string>(suitableItems.Keys)))
            {
                mIsItemFound = true;
            }
        }
        if (!mIsItemFound && swapperCount > mEnergyCount &&
            swapperCount > mColourBombCount && swapperCount > mPickerCount && swapperCount > mStarsCount && swapperCount > mGoldBarsCount && comboItems != null && comboItems.Count > 1 && comboItems[2] != null)
        {
            suitableItems = comboItems[2] as Dictionary<string, System.Object>;
            if (isEnergyLifeFull(new List<string>(suitableItems.Keys)))
            {
                mIsItemFound = true;
            }
        }
        if (!mIsItemFound && mPickerCount > mEnergyCount &&
            mPickerCount > mColourBombCount && mPickerCount > swapperCount && mPickerCount > mStarsCount && mPickerCount > mGoldBarsCount && comboItems != null && comboItems.Count > 2 && comboItems[3] != null)
        {
            suitableItems = comboItems[3] as Dictionary<string, System.Object>;
            if (isEnergyLifeFull(new List<string>(suitableItems.Keys)))
            {
                mIsItemFound = true;
            }
        }
        // && binds tighter than ||, so this is entered either when nothing is found yet and energy
        // is 1 to 4, or whenever GetUserChurType is not eNone.
        if (!mIsItemFound && mEnergyCount < 5 && mEnergyCount > 0 || RYUserConfigManager.SharedInstance().GetUserChurType(true) != RYUserChurnType.eNone)
        {
            // Picks 1, 2 or 3, mapping to combos 4, 5 and 6.
            int randomIndex = UnityEngine.Random.Range(1, 4);
            if (randomIndex == 1)
            {
                if (comboItems != null && comboItems.Count > 3 && comboItems[4] != null)
                {
                    suitableItems = comboItems[4] as Dictionary<string, System.Object>;
                    if (isEnergyLifeFull(new List<string>(suitableItems.Keys)))
                    {
                        mIsItemFound = true;
                    }
                }
            }
            else if (randomIndex == 2)
            {
                if (comboItems != null && comboItems.Count > 4 && comboItems[5] != null)
                {
                    suitableItems = comboItems[5] as Dictionary<string, System.Object>;
                    if (isEnergyLifeFull(new List<string>(suitableItems.Keys)))
                    {
                        mIsItemFound = true;
                    }
                }
            }
            else if (randomIndex == 3)
            {
                if (comboItems != null && comboItems.Count > 5 && comboItems[6] != null)
                {
                    suitableItems = comboItems[6] as Dictionary<string, System.Object>;
                    if (isEnergyLifeFull(new List<string>(suitableItems.Keys)))
                    {
                        mIsItemFound = true;
                    }
                }
            }
        }
        if (!mIsItemFound)
        {
            if (mEnergyCount == 0 || RYUserConfigManager.SharedInstance().GetUserChurType(true) != RYUserChurnType.eNone)
            {
                // Random.Range on ints excludes the upper bound, so this picks 1, 2, 3 or 4.
                int randomIndex = UnityEngine.Random.Range(1, 5);
                if (randomIndex == 1)
                {
                    if (comboItems != null && comboItems.Count > 6 && comboItems[7] != null)
                    {
                        suitableItems = comboItems[7] as Dictionary<string, System.Object>;
                        if (isEnergyLifeFull(new List<string>(suitableItems.Keys)))
                        {
                            mIsItemFound = true;
                        }
                    }
                }
                else if (randomIndex == 2)
                {
                    if (comboItems != null && comboItems.Count > 7 && comboItems[8] != null)
                    {
                        suitableItems = comboItems[8] as Dictionary<string, System.Object>;
                        if (isEnergyLifeFull(new List<string>(suitableItems.Keys)))
                        {
                            mIsItemFound = true;
                        }
                    }
                }
                else if (randomIndex == 3)
                {
                    if (comboItems != null && comboItems.Count > 8 && comboItems[9] != null)
                    {
                        suitableItems = comboItems[9] as Dictionary<string, System.Object>;
                        if (isEnergyLifeFull(new List<string>(suitableItems.Keys)))
                        {
                            mIsItemFound = true;
                        }
                    }
                }
                else if (randomIndex == 4)
                {
                    if (comboItems != null && comboItems.Count > 9 && comboItems[10] != null)
                    {
                        suitableItems = comboItems[10] as Dictionary<string, System.Object>;
                        if (isEnergyLifeFull(new List<string>(suitableItems.Keys)))
                        {
                            mIsItemFound = true;
                        }
                    }
                }
            }
        }
        // Combo 0 is the last fallback. Like every earlier step, it assigns suitableItems even
        // when isEnergyLifeFull turns it down.
        if (!mIsItemFound)
        {
            if (comboItems != null && comboItems[0] != null)
            {
                suitableItems = comboItems[0] as Dictionary<string, System.Object>;
                if (isEnergyLifeFull(new List<string>(suitableItems.Keys)))
                {
                    mIsItemFound = true;
                }
            }
        }
        // The chosen combo is credited and shown with the three-slot jackpot layout.
        if (suitableItems != null)
        {
            UpdateBalance(AnaltcsSpinWheelCreditType.eJackPot, suitableItems);
        }
    }

    private void OnSubscriptionInfoUIEnabled(bool isShowing)
    {
        // While the subscription info UI shows, all three groups move to sorting order 90.
        // Afterwards the particle groups return to 605 and 500 and the canvases to 600.
        int i=0;
        if (isShowing)
        {
            for (i = 0; i < mPS_ToHide_Subscription_1.Length; i++)
            {
                mPS_ToHide_Subscription_1[i].sortingOrder = 90;
            }

            for (i = 0; i < mPS_ToHide_Subscription_2.Length; i++)
            {
                mPS_ToHide_Subscription_2[i].sortingOrder = 90;
            }

            for (i = 0; i < mCanvas_ToHide_Subscription.Length; i++)
            {
                mCanvas_ToHide_Subscription[i].sortingOrder = 90;
            }
        }
        else
        {
            for (i = 0; i < mPS_ToHide_Subscription_1.Length; i++)
            {
                mPS_ToHide_Subscription_1[i].sortingOrder = 605;
            }

            for (i = 0; i < mPS_ToHide_Subscription_2.Length; i++)
            {
                mPS_ToHide_Subscription_2[i].sortingOrder = 500;
            }

            for (i = 0; i < mCanvas_ToHide_Subscription.Length; i++)
            {
                mCanvas_ToHide_Subscription[i].sortingOrder = 600;
            }
        }
    }
}
