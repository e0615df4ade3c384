/// <summary>
/// The Apple Watch companion: the player runs on no such platform.
/// </summary>
public class RYAppleWatchManager
{
    static RYAppleWatchManager mGlobalRef;

    public static RYAppleWatchManager SharedInstance()
    {
        if (mGlobalRef == null)
        {
            mGlobalRef = new RYAppleWatchManager();
        }
        return mGlobalRef;
    }

    public bool IsAppleWatchPlatform()
    {
        return false;
    }

    public bool IsAppleWatchSupported()
    {
        return false;
    }
}
