/// <summary>
/// A subscription pack: its type and its name, a localisation key.
/// </summary>
public class SubscriptionInfo
{
    public int PACK_TYPE { get; set; }

    public string PACK_NAME { get; set; }
}
