/// <summary>
/// The game's event hub: screens and managers listen to its events, and its raise methods call them.
/// </summary>
public class GameEventManager
{
    public delegate void GameEvent();

    public delegate void GameEventInt(int value);

    public delegate void GameEventBool(bool value);

    public delegate void GameEventString(string value);

    public delegate void GameEventLong(long value);

    public static GameEventManager Instance { get; } = new GameEventManager();

    public event GameEvent EventBackAnimationFinish;

    public event GameEventInt EventAchievementClaimed;

    public event GameEvent EventOfferPackShow;

    /// <summary>
    /// A failed level takes a regular life, or one of the special event's.
    /// </summary>
    public event GameEvent EventReduceEnergySuccess;

    public event GameEvent EventSpecialEventReduceEnergySuccess;

    /// <summary>
    /// The lives, and the time to the next life, as text; the special event has its own.
    /// </summary>
    public event GameEventString EventSetEnergyText;

    public event GameEventString EventSetEnergyTimerText;

    public event GameEventString SpecialEventSetEnergyText;

    public event GameEventString SpecialEventSetEnergyTimerText;

    /// <summary>
    /// The gold balance changed.
    /// </summary>
    public event GameEventLong UpdateGoldCurrency;

    /// <summary>
    /// Raised with true when the subscription info shows over the screens, false when it goes.
    /// </summary>
    public event GameEventBool SubscriptionInfoUIEnable;

    /// <summary>
    /// Raised when the store has started and knows its prices.
    /// </summary>
    public event GameEvent EventInappInitialized;

    public event GameEventInt EventForcedTutorialClicked;

    public void onEventBackAnimationFinish()
    {
        if (EventBackAnimationFinish != null)
        {
            EventBackAnimationFinish();
        }
    }

    public void onEventAchievementClaimed(int achievementId)
    {
        if (EventAchievementClaimed != null)
        {
            EventAchievementClaimed(achievementId);
        }
    }

    public void onEventOfferPackShow()
    {
        if (EventOfferPackShow != null)
        {
            EventOfferPackShow();
        }
    }

    public void onEventForcedTutorialClicked(int tutorialId)
    {
        if (EventForcedTutorialClicked != null)
        {
            EventForcedTutorialClicked(tutorialId);
        }
    }

    public void onEventReduceEnergySuccess()
    {
        if (EventReduceEnergySuccess != null)
        {
            EventReduceEnergySuccess();
        }
    }

    public void OnSpecialEventReduceEnergySuccess()
    {
        if (EventSpecialEventReduceEnergySuccess != null)
        {
            EventSpecialEventReduceEnergySuccess();
        }
    }

    public void onEventSetEnergyText(string energy)
    {
        if (EventSetEnergyText != null)
        {
            EventSetEnergyText(energy);
        }
    }

    public void onEventSetEnergyTimerText(string timer)
    {
        if (EventSetEnergyTimerText != null)
        {
            EventSetEnergyTimerText(timer);
        }
    }

    public void onEventSpecialEventSetEnergyText(string energy)
    {
        if (SpecialEventSetEnergyText != null)
        {
            SpecialEventSetEnergyText(energy);
        }
    }

    public void onEventSpecialEventSetEnergyTimerText(string timer)
    {
        if (SpecialEventSetEnergyTimerText != null)
        {
            SpecialEventSetEnergyTimerText(timer);
        }
    }

    public void onEventUpdateGoldCurrency(long gold)
    {
        if (UpdateGoldCurrency != null)
        {
            UpdateGoldCurrency(gold);
        }
    }
}
