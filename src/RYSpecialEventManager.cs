/// <summary>
/// The special events' state: whether the player is in a special event's levels.
/// </summary>
public class RYSpecialEventManager
{
    static RYSpecialEventManager mGlobalRef;

    public bool IS_SPECIAL_EVENT_SCREEN { get; set; }

    public int SELECTED_STAGE_INDEX { get; set; }

    /// <summary>
    /// Whether the special event's screen opens by itself when the player comes back to it.
    /// </summary>
    public bool CAN_AUTO_OPEN { get; set; }

    /// <summary>
    /// Counts a failed level of the event, kept in PlayerPrefs.
    /// </summary>
    public void LevelFailed()
    {
        UnityEngine.PlayerPrefs.SetInt("SpecialEvent_LevelsFailed", UnityEngine.PlayerPrefs.GetInt("SpecialEvent_LevelsFailed", 0) + 1);
    }

    public static RYSpecialEventManager SharedInstance()
    {
        if (mGlobalRef == null)
        {
            mGlobalRef = new RYSpecialEventManager();
        }
        return mGlobalRef;
    }
}
