// Stand-in for the Localytics analytics SDK: nothing is sent; each tagged event is printed.
using System.Collections.Generic;
using System.Linq;
using UnityEngine.StandIn;

public static class Localytics
{
    public static void TagEvent(string eventName, Dictionary<string, string> attributes)
    {
        Record.Print("Localytics", eventName, attributes.Select(a => new KeyValuePair<string, object>(a.Key, a.Value)));
    }
}
