/// <summary>
/// The crew (intra) tournament. Its details come from the tournament server; without a crew there
/// is none.
/// </summary>
public class RYTournamentManagerIntra
{
    static RYTournamentManagerIntra mGlobalRef;

    public static RYTournamentManagerIntra SharedInstance()
    {
        if (mGlobalRef == null)
        {
            mGlobalRef = new RYTournamentManagerIntra();
        }
        return mGlobalRef;
    }

    public void UpdateCurrentTournamentInfo()
    {
        RYUtilities.LogText("RYTournamentManagerIntra--UpdateCurrentTournamentInfo : no crew tournament");
    }
}
