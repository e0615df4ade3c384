using System.Collections.Generic;

public enum SpinWheelButtonState
{
    eStart,
    eStop,
}

/// <summary>
/// The keys of the SpinWheel table (RYConfigManager.GetIngredientsForSpinWheel).
/// </summary>
public enum SpinWheelConfig
{
    eFreeTrails,
    eExtraSpinRate,
    eEachGoldIncrementAfterEachSpin,
    eFreeSpinAvailable,
    eSpinWheelItems,
    eSpinWheelItemNumber,
    eUnlimitedLifeTime,
    eSpinWheelJackpot,
    eSpinWheelComboItems,
}

public enum ContentsOfSpinItems
{
    eItemCount,
}

public enum GoldSinkLocation
{
    eExtraSpin,
    eOutOfLives,
}

public enum NewInboxItemSourceEnum
{
    eSpinWheel,
    eRewardedAds,
}

public enum RYUserChurnType
{
    eNone,
}

/// <summary>
/// A wheel item's row of the SpinWheel table: its probability (a percentage), the spins before it
/// can be drawn, and its amount.
/// </summary>
public class SpinObjects
{
    public object mProbability;
    public object mSpinCount;
    public object mItemCount;
}

/// <summary>
/// A wheel item while the prize is drawn.
/// </summary>
public class SpinInfo
{
    public float mProbability;
    public int mSpinCount;
    public int mItemCount;
    public int mItemNumber;
}

public class SpinList
{
    public List<SpinInfo> mSpinCounts = new List<SpinInfo>();
}

/// <summary>
/// An item number with the probability (0..1) of drawing it.
/// </summary>
public struct RandomSelection
{
    readonly int mItemNumber;

    public float probability;

    public RandomSelection(int itemNumber, float probability)
    {
        mItemNumber = itemNumber;
        this.probability = probability;
    }

    public int GetValue()
    {
        return mItemNumber;
    }
}
