/// <summary>
/// The individual tournament. Without the tournament server there is none.
/// </summary>
public class RYIndividualTournamentManager
{
    public static RYIndividualTournamentManager Instance
    {
        get { return null; }
    }

    public void FetchUpdatedTournamentDetails()
    {
    }

}
