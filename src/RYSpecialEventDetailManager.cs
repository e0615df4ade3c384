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

    public object GetDataFromParam(SpecialEventParam param)
    {
        return RYConfigManager.SharedInstance().GetEntry("SpecialEvent", param.ToString());
    }
}
