/// <summary>
/// The gifts that friends sent; each expires after a week.
/// </summary>
public class RYSocialItemManager
{
    static RYSocialItemManager mGlobalRef;

    public static RYSocialItemManager SharedInstance()
    {
        if (mGlobalRef == null)
        {
            mGlobalRef = new RYSocialItemManager();
        }
        return mGlobalRef;
    }

    public void ValidateDateForGifts()
    {
        long sentDate;
        // GiftReceivedDate holds DateTime.ToBinary text, and a missing or unreadable value makes
        // TryParse fail, so nothing happens. Otherwise the key is deleted once over 7 days have
        // passed, e.g. 7.5 days, which also makes CheckForGiftTutorial false.
        if (long.TryParse(UnityEngine.PlayerPrefs.GetString("GiftReceivedDate", ""), out sentDate) && System.DateTime.Now.Subtract(System.DateTime.FromBinary(sentDate)).TotalDays > 7)
        {
            UnityEngine.PlayerPrefs.DeleteKey("GiftReceivedDate");
        }
    }
}
