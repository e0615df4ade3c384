// Stand-in for the Adjust attribution SDK: nothing is sent; each tracked event is printed.
using System.Collections.Generic;
using UnityEngine.StandIn;

namespace com.adjust.sdk
{
    public class AdjustEvent
    {
        internal readonly string mToken;
        internal readonly Dictionary<string, object> mParameters = new Dictionary<string, object>();

        public AdjustEvent(string eventToken) { mToken = eventToken; }

        public void addCallbackParameter(string key, string value) { mParameters[key] = value; }
    }

    public static class Adjust
    {
        public static void trackEvent(AdjustEvent adjustEvent) { Record.Print("Adjust", adjustEvent.mToken, adjustEvent.mParameters); }
    }
}
