// Stand-in for the Android billing SDK that the game reaches through AndroidJavaClass
// (org.roid.purchase.PurchaseHelper and org.roid.hms.billing.HMSBillingManager): no store. It
// answers unpaid: a purchase is reported only after a test's own call sets Paid. The answer is
// sent on the next frame, by SendMessage, to the purchaseObject's purchaseFunction, or, unpaid, to
// its purchaseFailFunction if one was set.
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.StandIn;

public static class BillingStandIn
{
    static readonly Dictionary<string, string> sStatics = new Dictionary<string, string>();

    static BillingStandIn() { Runtime.Resetting += () => { sStatics.Clear(); Paid = false; }; }

    /// <summary>Set only by a test's own call: the store then reports each purchase as paid.</summary>
    public static bool Paid { get; internal set; }

    internal static void SetStatic(string field, string value) { sStatics[field] = value; }

    internal static void PayNew(string productId)
    {
        Record.Print("Billing", "payNew", new Dictionary<string, object> { { "productId", productId }, { "paid", Paid } });
        string function;
        if (!sStatics.TryGetValue(Paid ? "purchaseFunction" : "purchaseFailFunction", out function)) return;
        string receiver = sStatics.TryGetValue("purchaseObject", out string name) ? name : null;
        Runtime.After(1, () => GameObject.Find(receiver)?.SendMessage(function, productId));
    }
}
