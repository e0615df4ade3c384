using System;

/// <summary>
/// The RobinHood settings of the Config table.
/// </summary>
public class RYRobinHoodConfigManager
{
    static RYRobinHoodConfigManager mGlobalRef;

    public static RYRobinHoodConfigManager SharedInstance()
    {
        if (mGlobalRef == null)
        {
            mGlobalRef = new RYRobinHoodConfigManager();
        }
        return mGlobalRef;
    }

    /// <summary>
    /// The custom limit of attempts a level, or -1 when none is set.
    /// </summary>
    public int currentCustomMaxAttempts()
    {
        object value = RYConfigManager.SharedInstance().GetEntry("RobinHood", "CustomMaxAttempts");
        return value == null ? -1 : Convert.ToInt32(value);
    }
}
