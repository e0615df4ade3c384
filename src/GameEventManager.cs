/// <summary>
/// The game's event hub: screens and managers listen to its events, and its raise methods call them.
/// </summary>
public class GameEventManager
{
    public delegate void GameEvent();

    public static GameEventManager Instance { get; } = new GameEventManager();

    public event GameEvent EventBackAnimationFinish;

    public void onEventBackAnimationFinish()
    {
        if (EventBackAnimationFinish != null)
        {
            EventBackAnimationFinish();
        }
    }
}
