// Stand-in for the Apsalar attribution and analytics SDK: nothing is sent; each event is printed.
using System.Collections.Generic;
using UnityEngine.StandIn;

public static class Apsalar
{
    public static void Event(string eventName, Dictionary<string, object> arguments)
    {
        Record.Print("Apsalar", eventName, arguments);
    }
}
