/// <summary>
/// The state of the current tournament round.
/// </summary>
public class TournamentDetails
{
    public bool IsUIPoppedUp { get; set; }

    public bool NewRoundStarted { get; set; }

    public bool JustParticipeated { get; set; }
}
