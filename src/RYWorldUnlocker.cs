/// <summary>
/// The worlds of the map and their unlocking, from the Worlds section of the Config table.
/// </summary>
public class RYWorldUnlocker
{
    static RYWorldUnlocker mGlobalRef;

    public static RYWorldUnlocker SharedInstance()
    {
        if (mGlobalRef == null)
        {
            mGlobalRef = new RYWorldUnlocker();
        }
        return mGlobalRef;
    }

    /// <summary>
    /// Whether the level just reached opens a world that is still to be unlocked.
    /// </summary>
    public bool Get_New_WorldUnlock_Status()
    {
        int nextLevel = RYUserConfigManager.SharedInstance().LevelProgress.Count + 1;
        return nextLevel > 1 && RYChunkManager.SharedInstance().CheckForNewWorldOpen(nextLevel) && UnityEngine.PlayerPrefs.GetInt("WorldUnlocked_" + nextLevel, 0) == 0;
    }

    public bool IS_SWEDISH_WORLD_UNLOCKED
    {
        get { return RYUserConfigManager.SharedInstance().LevelProgress.Count + 1 >= System.Convert.ToInt32(RYConfigManager.SharedInstance().GetEntry("Worlds", "SwedishWorldStartLevel")); }
    }
}
