/// <summary>
/// The Adjust event tokens.
/// </summary>
public static class RYAdjustSDKManager
{
    public const string EVENTTOKEN_GAME_SCREEN = "game_screen";
}
