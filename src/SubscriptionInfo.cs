/// <summary>
/// A subscription pack: its type, its name (a localisation key) and its perks.
/// </summary>
public class SubscriptionInfo
{
    public int DIALY_EXTRA_SPIN { get; set; }

    public int SPIN_REWARD_MUL { get; set; } = 1;

    public int HEART_EXTRA_CAPACITY { get; set; }

    public int HEART_REFIL_PERCNT { get; set; }

    public int PACK_TYPE { get; set; }

    public string PACK_NAME { get; set; }
}
