using System;
using System.Collections.Generic;

/// <summary>
/// The map's chunks: where each world starts (the Worlds section of the Config table), the level
/// pointer and the map's gift and friends' icons.
/// </summary>
public class RYChunkManager
{
    static RYChunkManager mGlobalRef;

    bool mAreMapIconsHidden;

    public bool LEVEL_FINISHED { get; set; }

    int mLevelPointer;

    public static RYChunkManager SharedInstance()
    {
        if (mGlobalRef == null)
        {
            mGlobalRef = new RYChunkManager();
        }
        return mGlobalRef;
    }

    public void AnimateGiftAndFBpicIcon(bool isHidden)
    {
        mAreMapIconsHidden = isHidden;
    }

    /// <summary>
    /// Whether the level is the first one of a world.
    /// </summary>
    public bool CheckForNewWorldOpen(int level)
    {
        return ((List<object>)RYConfigManager.SharedInstance().GetEntry("Worlds", "StartLevels")).Exists(start => Convert.ToInt32(start) == level);
    }

    /// <summary>
    /// Moves the level pointer to the level to play next.
    /// </summary>
    public void UpdateLevelPointer()
    {
        mLevelPointer = RYUserConfigManager.SharedInstance().LevelProgress.Count + 1;
        RYUtilities.LogText("RYChunkManager--UpdateLevelPointer : level " + mLevelPointer);
    }

    public void ResetValues(bool isLevelFinished)
    {
        LEVEL_FINISHED = isLevelFinished;
    }
}
