/// <summary>
/// The RobinHood credit offer: available once the player's payer segment qualifies for it.
/// </summary>
public class RYCreditRobinHoodManager
{
    static RYCreditRobinHoodManager mGlobalRef;

    public static RYCreditRobinHoodManager SharedInstance()
    {
        if (mGlobalRef == null)
        {
            mGlobalRef = new RYCreditRobinHoodManager();
        }
        return mGlobalRef;
    }

    public bool isRobinHoodAvailable()
    {
        return UnityEngine.PlayerPrefs.GetString("PayerStatus", "Non_Payer") != "Non_Payer";
    }
}
