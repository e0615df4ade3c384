/*
 * Plain data holders for a Facebook user's profile and for a friend's id and name, plus static
 * login settings; profile and friend fields start null until assigned.
 */
using UnityEngine;

public class FacebookUserDetails
{

    public string mFirstName = null;
    public string mLastName = null;
    public string mFbID = null;
    public string mGender = null;
    public string mEmail = null;
}

public class FBFriendInfoDetails
{
    public string mFullName = null;
    public string mFbID = null;

    /// <summary>
    /// The id comes first, then the display name.
    /// </summary>
    public FBFriendInfoDetails(string id, string fullname)
    {
        mFbID = id;
        mFullName = fullname;
    }
}

public class FacebookConstantsMac
{
    public static string m_apiURL = "https://www.facebook.com/connect/login_success.html";
   public const string m_appID = "YOUR_FACEBOOK_APP_ID";

}
