/// <summary>
/// The crews' (inter) tournament. Without the tournament server there is none.
/// </summary>
public class RYTournmentManager
{
    public static RYTournmentManager Instance
    {
        get { return null; }
    }

    public void FetchUpdatedTournamentDetails()
    {
    }

}
