/// <summary>
/// The prop-kit wheel. It is not in this game, so it never opens by itself.
/// </summary>
public class RYPropKitRoulletteManager
{
    static RYPropKitRoulletteManager mGlobalRef;

    public static RYPropKitRoulletteManager SharedInstance
    {
        get { return mGlobalRef ?? (mGlobalRef = new RYPropKitRoulletteManager()); }
    }

    public bool CheckForPropKitWheelAutoOpen()
    {
        return false;
    }
}
