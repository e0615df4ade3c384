/// <summary>
/// The boosters' cross-promotion that the level map may show instead of a chef level-up. There is
/// none to show, so it lets the level map's chain go on.
/// </summary>
public class RYInventoryBoostersManager
{
    static RYInventoryBoostersManager mGlobalRef;

    public static RYInventoryBoostersManager SharedInstance
    {
        get { return mGlobalRef ?? (mGlobalRef = new RYInventoryBoostersManager()); }
    }

    public void CheckForDisplayBoosterCrossPromoAndExecute()
    {
        RYLevelMapScreen.SharedInstance().PrePointerChecks();
    }
}
