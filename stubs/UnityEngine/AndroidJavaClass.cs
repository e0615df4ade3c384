// Stand-in for UnityEngine.AndroidJavaClass: there is no Java. The Java classes that the game
// names are routed to their stand-ins in stubs/ (the billing classes to BillingStandIn).
using System;

namespace UnityEngine
{
    public class AndroidJavaClass : IDisposable
    {
        readonly string mClassName;

        public AndroidJavaClass(string className) { mClassName = className; }

        public void SetStatic<T>(string fieldName, T value)
        {
            if (mClassName == "org.roid.purchase.PurchaseHelper") BillingStandIn.SetStatic(fieldName, Convert.ToString(value));
            else Debug.Log("AndroidJavaClass: no " + mClassName);
        }

        public void CallStatic(string methodName, params object[] args)
        {
            if (mClassName == "org.roid.hms.billing.HMSBillingManager" && methodName == "payNew") BillingStandIn.PayNew(Convert.ToString(args[0]));
            else Debug.Log("AndroidJavaClass: no " + mClassName + "." + methodName);
        }

        /// <summary>No Java reference is held, so there is nothing to release.</summary>
        public void Dispose() { }
    }
}
