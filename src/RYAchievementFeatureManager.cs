/// <summary>
/// When the level map opens the achievements by itself: the triggers are set when the feature is
/// introduced and when a stage waits to be claimed.
/// </summary>
public class RYAchievementFeatureManager
{
    static RYAchievementFeatureManager mGlobalRef;

    public static RYAchievementFeatureManager SharedInstance()
    {
        if (mGlobalRef == null)
        {
            mGlobalRef = new RYAchievementFeatureManager();
        }
        return mGlobalRef;
    }

    public bool TRIGGER_ACHIEVEMENTS_AUTO_OPEN_INTRO { get; set; }

    public bool TRIGGER_ACHIEVEMENTS_AUTO_OPEN { get; set; }

    public bool TRIGGER_ACHIEVEMENTS_AUTO_OPEN_FIRST_TIME { get; set; }
}
