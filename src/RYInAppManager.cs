using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The in-app purchases: it hands a purchase to the store's billing classes and hears the answer
/// by message on its own object.
/// </summary>
public class RYInAppManager : MonoBehaviour
{
    static RYInAppManager mGlobalRef;

    Action<bool, string> mPurchaseCallback;

    /// <summary>
    /// Whether the remove-ads offer is being shown.
    /// </summary>
    public bool SHOW_REMOVE_ADS { get; set; }

    public static RYInAppManager SharedInstance()
    {
        if (mGlobalRef == null)
        {
            mGlobalRef = RYUtilityManagerController.AddManager<RYInAppManager>();
        }
        return mGlobalRef;
    }

    /// <summary>
    /// The store's localised price for the product, or null while the store has not reported its
    /// prices (the store is not reached here, so it never does).
    /// </summary>
    public object GetSpecialOfferCurrencyDataShopScreen(bool inSurpressUI, string storeId)
    {
        return null;
    }

    /// <summary>
    /// Buys the pack through the store; onPurchaseDone hears whether it was paid, and the store's
    /// message.
    /// </summary>
    public void BuyOfferPack(string storeId, string analyticsName, float price, Dictionary<string, object> creditItems, Action<bool, string> onPurchaseDone,
        int campaignId, RYSpecialOfferManagerBundle.OfferType offerType, bool isFromSubscription, bool isRestore)
    {
        mPurchaseCallback = onPurchaseDone;
        AndroidJavaClass purchaseHelper = new AndroidJavaClass("org.roid.purchase.PurchaseHelper");
        purchaseHelper.SetStatic<string>("purchaseObject", gameObject.name);
        purchaseHelper.SetStatic<string>("purchaseFunction", "OnPurchaseDone");
        purchaseHelper.SetStatic<string>("purchaseFailFunction", "OnPurchaseFailed");
        new AndroidJavaClass("org.roid.hms.billing.HMSBillingManager").CallStatic("payNew", new object[] { storeId });
    }

    void OnPurchaseDone(string productId)
    {
        AnswerPurchase(true, productId);
    }

    void OnPurchaseFailed(string productId)
    {
        AnswerPurchase(false, "purchase not paid: " + productId);
    }

    void AnswerPurchase(bool isPurchaseDone, string message)
    {
        Action<bool, string> callback = mPurchaseCallback;
        mPurchaseCallback = null;
        if (callback != null)
        {
            callback(isPurchaseDone, message);
        }
    }
}
