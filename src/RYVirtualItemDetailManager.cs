using System.Collections.Generic;

/// <summary>
/// The virtual goods that gold buys, from the VirtualItems table in Resources.
/// </summary>
public class RYVirtualItemDetailManager
{
    static RYVirtualItemDetailManager mGlobalRef;

    readonly Dictionary<string, object> mItems = RYUtilities.LoadTable("VirtualItems");

    public static RYVirtualItemDetailManager SharedInstance()
    {
        if (mGlobalRef == null)
        {
            mGlobalRef = new RYVirtualItemDetailManager();
        }
        return mGlobalRef;
    }

    public object getVirtualCurrencyParam(VirtualPurchaseItems item, VirtualItemsParam param)
    {
        return ((Dictionary<string, object>)mItems[item.ToString()])[param.ToString()];
    }
}
