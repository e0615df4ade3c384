using System.Linq;

/// <summary>
/// The current special event's details, from the SpecialEvent section of the Config table.
/// </summary>
public class RYSpecialEventDetailManager
{
    static RYSpecialEventDetailManager mGlobalRef;

    public static RYSpecialEventDetailManager SharedInstance()
    {
        if (mGlobalRef == null)
        {
            mGlobalRef = new RYSpecialEventDetailManager();
        }
        return mGlobalRef;
    }

    /// <summary>
    /// The levels of the event's stages up to and with the current one (the stages' level counts are
    /// the event's "Stages").
    /// </summary>
    public int GetTotalLevelCountTillCurrentStage()
    {
        return Stages().Take(RYSpecialEventManager.SharedInstance().SELECTED_STAGE_INDEX + 1).Sum();
    }

    public int GetTotalLevelCountInStage(int stageIndex)
    {
        return Stages()[stageIndex];
    }

    System.Collections.Generic.List<int> Stages()
    {
        return ((System.Collections.Generic.List<object>)GetDataFromParam(SpecialEventParam.eStages)).Select(System.Convert.ToInt32).ToList();
    }

    public object GetDataFromParam(SpecialEventParam param)
    {
        return RYConfigManager.SharedInstance().GetEntry("SpecialEvent", param.ToString());
    }
}
