/// <summary>
/// The player's subscription, as the store reports it; the store's billing stand-in reports none.
/// </summary>
public class RYSubscriptionManager
{
    static RYSubscriptionManager mGlobalRef;

    public static RYSubscriptionManager SharedInstance()
    {
        if (mGlobalRef == null)
        {
            mGlobalRef = new RYSubscriptionManager();
        }
        return mGlobalRef;
    }

    public bool IS_SUBSCRIPTION_INFO_AVAILABLE
    {
        get { return true; }
    }

    public SubscriptionInfo CURRENT_SBCPTN_INFO { get; set; }

    public bool IS_SUBCRIPTION_ACTIVE
    {
        get { return IS_SUSBCRIPTION_AVAILABLE(); }
    }

    public bool IS_SUSBCRIPTION_AVAILABLE()
    {
        return CURRENT_SBCPTN_INFO != null;
    }
}
