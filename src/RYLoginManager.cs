/// <summary>
/// The player's sign-in with Facebook, Google Play and Game Center. Sign-in services are not here:
/// nobody is signed in.
/// </summary>
public class RYLoginManager
{
    static RYLoginManager mGlobalRef;

    public static RYLoginManager SharedInstance()
    {
        if (mGlobalRef == null)
        {
            mGlobalRef = new RYLoginManager();
        }
        return mGlobalRef;
    }

    public bool IsLoggedInWithFB()
    {
        return false;
    }

    public bool IsLoggedInWithGPlus()
    {
        return false;
    }

    public bool IsLoggedInWithGameCenter()
    {
        return false;
    }
}
