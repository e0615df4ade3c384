/// <summary>
/// The friends' tournament. Its rounds come from the tournament server, which is not reached here,
/// so there is no new tournament and no dialogue to show.
/// </summary>
public class RYTournamentManager
{
    static RYTournamentManager mGlobalRef;

    public static RYTournamentManager SharedInstance()
    {
        if (mGlobalRef == null)
        {
            mGlobalRef = new RYTournamentManager();
        }
        return mGlobalRef;
    }

    public TournamentDetails CurrentTournament { get; } = new TournamentDetails();

    public bool HasNewTournament { get; set; }

    public bool IsSaidORACHIntroDlgld { get; set; }

    public bool IS_TOURNAMENT_ALLW_ACT_AUTO_POPUP { get; set; }

    public bool CheckAndExecuteTournamentWonDialogues()
    {
        return false;
    }

    public bool CheckAndExecuteTournamentParticipationDialogues()
    {
        return false;
    }

    public bool CheckNoAutoPopupAfterTournamentParticipation()
    {
        return false;
    }
}
