public enum SpecialEventParam
{
    eEventName,
    eEventtype,
    eHeartType,
}

public enum SpecialEventType
{
    CoinRush,
    e2D_Event,
}
