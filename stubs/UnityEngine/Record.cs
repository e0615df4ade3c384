// The services' stand-ins print each call they record through this, one line a call.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine.StandIn
{
    public static class Record
    {
        public static void Print(string service, string name, IEnumerable<KeyValuePair<string, object>> parameters)
        {
            Console.WriteLine("[" + service + "] " + name + " " + Describe(parameters.ToDictionary(p => p.Key, p => p.Value)));
        }

        static string Describe(object value)
        {
            if (value is string text) return text;
            if (value is IDictionary dictionary)
                return "{" + string.Join(", ", dictionary.Keys.Cast<object>().Select(k => k + ": " + Describe(dictionary[k]))) + "}";
            return Convert.ToString(value, System.Globalization.CultureInfo.InvariantCulture);
        }
    }
}
