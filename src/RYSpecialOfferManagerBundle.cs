/// <summary>
/// The special offers: which chef bundle was bought last.
/// </summary>
public class RYSpecialOfferManagerBundle
{
    public enum OfferType
    {
        eNone,
    }

    static RYSpecialOfferManagerBundle mGlobalRef;

    public static RYSpecialOfferManagerBundle SharedInstance()
    {
        if (mGlobalRef == null)
        {
            mGlobalRef = new RYSpecialOfferManagerBundle();
        }
        return mGlobalRef;
    }

    public bool IS_CHEF_BUNDLE_PURCHASED_LAST { get; set; }

    public int CHEF_ID_BUNDLE_PURCHASED_LAST { get; set; }
}
