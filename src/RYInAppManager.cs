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
    /// What a purchase that has not been answered yet would credit, by store id.
    /// </summary>
    public Dictionary<string, object> PENDING_CREDIT_ITEMS { get; private set; } = new Dictionary<string, object>();

    public object GetInAppData(int id, Remy.CurrencyType currencyType, InAppParam param)
    {
        return RYInAppDetailManager.SharedInstance().GetInAppData(id, currencyType, param);
    }

    /// <summary>
    /// The pack's product id at the store (not its Google store id).
    /// </summary>
    public string GetProductIDByKeyID(int id, Remy.CurrencyType currencyType)
    {
        return RYInAppDetailManager.SharedInstance().GetProductId(id, currencyType);
    }

    /// <summary>
    /// Whether a purchase is waiting for the store's answer.
    /// </summary>
    public bool isIAPManagerBusy()
    {
        return mPurchaseCallback != null;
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
        PENDING_CREDIT_ITEMS = creditItems ?? new Dictionary<string, object>();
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
        PENDING_CREDIT_ITEMS = new Dictionary<string, object>();
        if (callback != null)
        {
            callback(isPurchaseDone, message);
        }
    }
}
