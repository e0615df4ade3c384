/// <summary>
/// Keys for reading a special event's details, and the special event kinds.
/// </summary>
public enum SpecialEventParam
{
    eEventName,
    eEventtype,
    eHeartType,
    eStages,
}

public enum SpecialEventType
{
    CoinRush,
    e2D_Event,
}
