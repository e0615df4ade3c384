using System;

/// <summary>
/// The remote feature flags, with their defaults from the RemoteConfig section of the Config
/// table (no remote config server is reached, so the defaults hold).
/// </summary>
public class RYRemoteConfigManager
{
    static RYRemoteConfigManager mGlobalRef;

    public static bool IS_NEW_LEVEL_AVAILABLE_FLAG { get; set; }

    public static bool IS_GENERIC_VERSION_UPGRADED_CHEST_FLAG { get; set; }

    public static RYRemoteConfigManager SharedInstance()
    {
        if (mGlobalRef == null)
        {
            mGlobalRef = new RYRemoteConfigManager();
        }
        return mGlobalRef;
    }

    public bool IS_REMOTE_CONFIG_DATA_AVAILABLE
    {
        get { return true; }
    }

    public bool IS_DELAYED_LOGIN_AVAILABLE
    {
        get { return GetFlag("IS_DELAYED_LOGIN_AVAILABLE"); }
    }

    public bool IS_TUTORIAL_AVAILABLE
    {
        get { return GetFlag("IS_TUTORIAL_AVAILABLE"); }
    }

    bool GetFlag(string name)
    {
        return Convert.ToBoolean(RYConfigManager.SharedInstance().GetEntry("RemoteConfig", name));
    }
}
