/// <summary>
/// The in-app purchases' state.
/// </summary>
public class RYInAppManager
{
    static RYInAppManager mGlobalRef;

    public static RYInAppManager SharedInstance()
    {
        if (mGlobalRef == null)
        {
            mGlobalRef = new RYInAppManager();
        }
        return mGlobalRef;
    }

    /// <summary>
    /// Whether the remove-ads offer is being shown.
    /// </summary>
    public bool SHOW_REMOVE_ADS { get; set; }
}
