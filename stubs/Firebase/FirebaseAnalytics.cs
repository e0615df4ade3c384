// Stand-in for Firebase Analytics: nothing is sent; each call is printed.
using System.Collections.Generic;
using System.Linq;
using UnityEngine.StandIn;

namespace Firebase.Analytics
{
    public class Parameter
    {
        internal readonly string mName;
        internal readonly string mValue;

        /// <summary>
        /// Takes only string values; Firebase's Parameter also takes long and double.
        /// </summary>
        public Parameter(string name, string value) { mName = name; mValue = value; }
    }

    public static class FirebaseAnalytics
    {
        public static void LogEvent(string name, params Parameter[] parameters)
        {
            Record.Print("Firebase", name, parameters.Select(p => new KeyValuePair<string, object>(p.mName, p.mValue)));
        }

        public static void SetUserProperty(string name, string property)
        {
            Record.Print("Firebase", "SetUserProperty", new Dictionary<string, object> { { name, property } });
        }
    }
}
