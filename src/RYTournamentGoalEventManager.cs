/// <summary>
/// The tournament goal event: whether the player won it.
/// </summary>
public class RYTournamentGoalEventManager
{
    static RYTournamentGoalEventManager mGlobalRef;

    public static RYTournamentGoalEventManager SharedInstance()
    {
        if (mGlobalRef == null)
        {
            mGlobalRef = new RYTournamentGoalEventManager();
        }
        return mGlobalRef;
    }

    public bool IS_TOURNAMENT_WON_GOALEVENT_COMPLETED { get; set; }
}
