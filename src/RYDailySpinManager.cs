/// <summary>
/// The daily free spin of the spin wheel.
/// </summary>
public class RYDailySpinManager
{
    static RYDailySpinManager mGlobalRef;

    public static RYDailySpinManager SharedInstance()
    {
        if (mGlobalRef == null)
        {
            mGlobalRef = new RYDailySpinManager();
        }
        return mGlobalRef;
    }

    public bool IsSpinAvailableToday()
    {
        return UnityEngine.PlayerPrefs.GetString("DailySpinDate", "") != System.DateTime.Now.Date.ToBinary().ToString();
    }
}
