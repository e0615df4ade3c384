using System.Collections.Generic;

/// <summary>
/// The state of the level in play: which level it is and what the player used in it.
/// </summary>
public class RYGamePlayer
{
    static RYGamePlayer mGlobalRef;

    readonly Dictionary<VirtualPurchaseItems, int> mBoostersUsed = new Dictionary<VirtualPurchaseItems, int>();

    public int CURRENT_LEVEL { get; set; }

    public int TOTAL_EXTRA_MOVES_PURCHASE_COUNT { get; set; }

    public int TOTAL_MOVES_MADE { get; set; }

    public bool IS_CUSTOM_MAX_ATTEMPTS { get; set; }

    public bool isInGridGamePlay { get; set; }

    /// <summary>
    /// Whether the player made a move in the level, which then costs a life when failed.
    /// </summary>
    public bool USER_MADE_MOVE { get; set; }

    public bool IS_NEAR_MISS { get; set; }

    public List<GoalDetail> GOAL_DETAILS { get; set; } = new List<GoalDetail>();

    bool mIsLoadingPercentageShown;

    /// <summary>
    /// Whether the loading screen shows its percentage.
    /// </summary>
    public void SetShowLoadingPrecentage(bool isShown)
    {
        mIsLoadingPercentageShown = isShown;
    }

    public static RYGamePlayer SharedInstance()
    {
        if (mGlobalRef == null)
        {
            mGlobalRef = new RYGamePlayer { CURRENT_LEVEL = RYUserConfigManager.SharedInstance().LevelProgress.Count + 1 };
        }
        return mGlobalRef;
    }

    public int getInGameBoosterUsedCount(VirtualPurchaseItems booster)
    {
        int count;
        return mBoostersUsed.TryGetValue(booster, out count) ? count : 0;
    }
}
