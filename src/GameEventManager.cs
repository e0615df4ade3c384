/// <summary>
/// The game's event hub: screens and managers listen to its events, and its raise methods call them.
/// </summary>
public class GameEventManager
{
    public delegate void GameEvent();

    public delegate void GameEventInt(int value);

    public delegate void GameEventBool(bool value);

    public static GameEventManager Instance { get; } = new GameEventManager();

    public event GameEvent EventBackAnimationFinish;

    public event GameEventInt EventAchievementClaimed;

    public event GameEvent EventOfferPackShow;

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
}
