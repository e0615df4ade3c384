/// <summary>
/// Coupon, referral and free-credit rewards. They come with links and promotions from the server; a
/// player without any has none to claim.
/// </summary>
public class RYCouponManager
{
    static RYCouponManager mGlobalRef;

    public static RYCouponManager SharedInstance()
    {
        if (mGlobalRef == null)
        {
            mGlobalRef = new RYCouponManager();
        }
        return mGlobalRef;
    }

    readonly System.Collections.Generic.List<string> mReferralRewards = new System.Collections.Generic.List<string>();
    readonly System.Collections.Generic.List<string> mFreeCreditPromos = new System.Collections.Generic.List<string>();

    public bool IsAutoDisplayUIScreenOpening { get; set; }

    public bool IsAutoDisplayUIScreenDisplayed { get; set; }

    public bool CheckIfReferralCouponRewardsExists()
    {
        return mReferralRewards.Count > 0;
    }

    public bool CheckIfFreeCreditPromoNotificationRewardsExists()
    {
        return mFreeCreditPromos.Count > 0 && !IsAutoDisplayUIScreenDisplayed;
    }

    public bool CheckIfFreeCreditPromoExists()
    {
        return mFreeCreditPromos.Count > 0;
    }
}
