/// <summary>
/// The special event's state for the level map: whether it was played and what it announces.
/// </summary>
public class RYSpecialEventManagerBundle
{
    static RYSpecialEventManagerBundle mGlobalRef;

    public static RYSpecialEventManagerBundle SharedInstance()
    {
        if (mGlobalRef == null)
        {
            mGlobalRef = new RYSpecialEventManagerBundle();
        }
        return mGlobalRef;
    }

    public bool IS_SPECIAL_EVENT_PLAYED
    {
        get { return UnityEngine.PlayerPrefs.GetInt("SpecialEventPlayed", 0) == 1; }
    }

    public bool IS_FIRST_TIME_SPECIAL_EVENT_AUTO_POP_UP { get; set; }

    public string TOAST_MESSAGE_TO_BE_SHOWN_ON_CHALLENGE_HUT { get; set; } = string.Empty;
}
