/*
 * Shows the out-of-lives popup for special events, where a full refill of the event's separate
 * energy pool can be bought with gold bars. While enabled, it tracks the event's energy and timer
 * events and the shared gold balance. When the entry animation starts, InitializeScreen sets
 * localized text, animates the buy button in and computes the refill cost. That cost is what
 * OnClickBuyLives later charges.
 */
using UnityEngine;
using TMPro;
using Remy;
using Remy.UserInterface;
using DG.Tweening;
using System;

public class RYUIScreenNoMoreLivesForSpecialEvents : RYUserInterface
{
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
    [Header("Localization_Text")]
    [SerializeField]
    TextMeshProUGUI m_titleText, m_titleText1, m_nextLifeIn, m_buyLives;
    /// <summary>
    /// Gold bar price of the refill, set in InitializeScreen and charged in OnClickBuyLives.
    /// </summary>
    int m_instantFillCost;
    private void OnEnable()
    {
        // Listens to the special-event energy events rather than the regular ones. Removing before
        // adding keeps a single handler.
        GameEventManager.Instance.SpecialEventSetEnergyTimerText -= new GameEventManager.GameEventString(EventSetEnergyTimerText);
        GameEventManager.Instance.SpecialEventSetEnergyTimerText += new GameEventManager.GameEventString(EventSetEnergyTimerText);
        GameEventManager.Instance.SpecialEventSetEnergyText -= new GameEventManager.GameEventString(EventSetEnergyText);
        GameEventManager.Instance.SpecialEventSetEnergyText += new GameEventManager.GameEventString(EventSetEnergyText);

        // The event energy controller's current value is shown immediately, since events fire only
        // on change.
        EventSetEnergyText(RYSpecialEventEnergyController.SharedInstance().GetCurrentEnergy().ToString());

        GameEventManager.Instance.UpdateGoldCurrency -= new GameEventManager.GameEventLong(UpdateGoldCurrency);
        GameEventManager.Instance.UpdateGoldCurrency += new GameEventManager.GameEventLong(UpdateGoldCurrency);
        UpdateGoldCurrency(RYUserConfigManager.SharedInstance().GetUserBalance(CurrencyType.eGoldBars));

        EventSetEnergyTimerText(string.Empty);
    }

    private void OnDisable()
    {
        GameEventManager.Instance.SpecialEventSetEnergyTimerText -= new GameEventManager.GameEventString(EventSetEnergyTimerText);
        GameEventManager.Instance.SpecialEventSetEnergyText -= new GameEventManager.GameEventString(EventSetEnergyText);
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
        if (m_goldBarCount != null)
            m_goldBarCount.text = totalGoldbars.ToString("n0");
    }

    void InitializeScreen()
    {
        RYLocalizationManager.SharedInstance().SetTextMat(m_titleText, FontMatType.eTitleMat);
        m_nextLifeIn.text = RYLocalizationManager.SharedInstance().getLocalizedString("next_life_in");
        m_buyLives.text = RYLocalizationManager.SharedInstance().getLocalizedString("buy_lives");
        ScaleItemsToZero();
        AnimatePopUp();
        // This is a direct cast, so the parameter must be a bool. Without the flag, the price
        // scales with missing event hearts, e.g. 4 × 10 = 40.
        bool ignoreCostPerLife = (bool)RYVirtualItemDetailManager.SharedInstance().getVirtualCurrencyParam(VirtualPurchaseItems.eOneHeart, VirtualItemsParam.eIgnoreCostPerLife);
        if (ignoreCostPerLife)
            m_instantFillCost = Convert.ToInt32(RYVirtualItemDetailManager.SharedInstance().getVirtualCurrencyParam(VirtualPurchaseItems.eOneHeart, VirtualItemsParam.ePrice));
        else
            m_instantFillCost = RYSpecialEventEnergyController.SharedInstance().GetRemainingEnergyToBeFull() * Convert.ToInt32(RYVirtualItemDetailManager.SharedInstance().getVirtualCurrencyParam(VirtualPurchaseItems.eOneHeart, VirtualItemsParam.ePrice));
        m_livesCost.text = m_instantFillCost.ToString();
    }

    void ScaleItemsToZero()
    {
        m_buttonBuyLives.localScale = new Vector3(0.0f, 0.0f, 0.0f);
    }

    /// <summary>
    /// The button grows from the zero scale set just before, after a 0.3 s delay, with a slight
    /// overshoot.
    /// </summary>
    void AnimatePopUp()
    {
        m_buttonBuyLives.DOScale(Vector3.one, 0.2f).SetDelay(0.3f).SetEase(Ease.OutBack);
    }

    public override void OnDialogueEntryAnimationStarted()
    {
        // Open tutorials are closed, then the screen is filled before the base entry animation
        // proceeds.
        RYUserInterfaceManager.SharedInstance().mTutorials.CloseTutorials();
        InitializeScreen();
        base.OnDialogueEntryAnimationStarted();
    }

    //管理相应返回的消息
    public override void UpdateDetails(object data)
    {
        base.UpdateDetails(data);
        // Any non-null data selects the "get more lives" title; null selects "no more lives".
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

    public void OnClickBuyLives()
    {
        RYSoundManager.SharedInstance().PlaySFX(AudioClips.sx_ui_default_tap_01);
        long userGoldBars = RYUserConfigManager.SharedInstance().GetUserBalance(CurrencyType.eGoldBars);
        // The cost is subtracted before checking. A negative result opens the gold shop and
        // nothing is charged.
        userGoldBars -= m_instantFillCost;
        if (userGoldBars >= 0)
        {
            // Only the event energy pool is checked and refilled. When it is full, nothing is
            // charged and the popup stays open.
            if (!RYSpecialEventEnergyController.SharedInstance().IsEnergyFull())
            {
                RYUserConfigManager.SharedInstance().SetUserBalance(CurrencyType.eGoldBars, userGoldBars, true);
                RYSpecialEventEnergyController.SharedInstance().SetFullEnergy();

                RYAnalyticsEventManager.SharedInstance().GoldSinkByLevel(m_instantFillCost, "Refill Energy");
                RYUserConfigManager.SharedInstance().SetGoldSinkTimesAtLocation(GoldSinkLocation.eOutOfLives);
                RYUserConfigManager.SharedInstance().AddGamePlayThrough("36");
                OnBackButtonClick();
            }
        }
        else
        {
            // The shop is opened with GetMoreLivesPopUp as its source state.
            UserInterfaceCommunicationData data = new UserInterfaceCommunicationData(UserInterfaceStates.GetMoreLivesPopUp, AlertStatus.eNuetral);
            RYUserInterfaceManager.SharedInstance().DisplayUserInterface(UserInterfaceStates.ShopGoldbarUIScreen, data);
        }
    }
}
