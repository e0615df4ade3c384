/// <summary>
/// The fire effect that flies back over the map when a world unlocks.
/// </summary>
public class RYRasterizedFire
{
    static RYRasterizedFire mGlobalRef;

    public static RYRasterizedFire SharedInstance()
    {
        if (mGlobalRef == null)
        {
            mGlobalRef = new RYRasterizedFire();
        }
        return mGlobalRef;
    }

    bool mIsFlyBack;

    public void SetFlyBack(bool isFlyBack)
    {
        mIsFlyBack = isFlyBack;
    }
}
