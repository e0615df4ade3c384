/// <summary>
/// The special events' state: whether the player is in a special event's levels.
/// </summary>
public class RYSpecialEventManager
{
    static RYSpecialEventManager mGlobalRef;

    public bool IS_SPECIAL_EVENT_SCREEN { get; set; }

    public static RYSpecialEventManager SharedInstance()
    {
        if (mGlobalRef == null)
        {
            mGlobalRef = new RYSpecialEventManager();
        }
        return mGlobalRef;
    }
}
