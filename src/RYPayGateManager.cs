using System.Collections.Generic;

/// <summary>
/// The pay gates between worlds: the conditions that open one, each met or not. No level of this
/// game's data has a pay gate.
/// </summary>
public class RYPayGateManager
{
    static RYPayGateManager mGlobalRef;

    public static RYPayGateManager SharedInstance()
    {
        if (mGlobalRef == null)
        {
            mGlobalRef = new RYPayGateManager();
        }
        return mGlobalRef;
    }

    public List<bool> conditionsStatus(int level)
    {
        return new List<bool>();
    }
}
