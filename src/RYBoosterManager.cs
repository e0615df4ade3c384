/// <summary>
/// The boosters' unlocking rules, from the Boosters section of the Config table.
/// </summary>
public class RYBoosterManager
{
    static RYBoosterManager mGlobalRef;

    public static RYBoosterManager SharedInstance()
    {
        if (mGlobalRef == null)
        {
            mGlobalRef = new RYBoosterManager();
        }
        return mGlobalRef;
    }

    /// <summary>
    /// Whether each of the first three booster unlock screens is still to be shown.
    /// </summary>
    public bool[] ShouldShowUnlockScreen { get; } = { true, true, true };

    public bool IS_HAMMER_UNLOCKED
    {
        get { return RYUserConfigManager.SharedInstance().LevelProgress.Count + 1 >= System.Convert.ToInt32(RYConfigManager.SharedInstance().GetEntry("Boosters", "HammerUnlockLevel")); }
    }

    public bool IsBoosterUnlockEnabled
    {
        get { return System.Convert.ToBoolean(RYConfigManager.SharedInstance().GetEntry("Boosters", "IsBoosterUnlockEnabled")); }
    }

    /// <summary>
    /// Whether boosters unlock at a level number rather than by a won objective.
    /// </summary>
    public bool IsUnlockByNumber
    {
        get { return System.Convert.ToBoolean(RYConfigManager.SharedInstance().GetEntry("Boosters", "IsUnlockByNumber")); }
    }
}
