/// <summary>
/// The player's Facebook session. Sign-in is not here: nobody is logged in.
/// </summary>
public class RYFacebookManager
{
    static RYFacebookManager mGlobalRef;

    public static RYFacebookManager SharedInstance()
    {
        if (mGlobalRef == null)
        {
            mGlobalRef = new RYFacebookManager();
        }
        return mGlobalRef;
    }

    public bool IS_FB_LOGGEDIN
    {
        get { return false; }
    }
}
