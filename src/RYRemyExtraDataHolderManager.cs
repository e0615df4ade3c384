/// <summary>
/// Flags that screens hand on to each other.
/// </summary>
public class RYRemyExtraDataHolderManager
{
    static RYRemyExtraDataHolderManager mGlobalRef;

    public static RYRemyExtraDataHolderManager SharedInstance()
    {
        if (mGlobalRef == null)
        {
            mGlobalRef = new RYRemyExtraDataHolderManager();
        }
        return mGlobalRef;
    }

    public bool CONTINUE_BUTTON_NOT_REQUIRED { get; set; }

    /// <summary>
    /// The level restarts from the level-failed screen's Try Again.
    /// </summary>
    public bool IS_TRY_AGAIN_CLICK { get; set; }
}
