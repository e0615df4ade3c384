// Stand-in for the Facebook SDK's app events: nothing is sent; each event is printed.
using System.Collections.Generic;
using UnityEngine.StandIn;

namespace Facebook.Unity
{
    public static class FB
    {
        public static void LogAppEvent(string logEvent) { Record.Print("Facebook", logEvent, new Dictionary<string, object>()); }
    }
}
