// Stand-in for the deltaDNA analytics SDK: nothing is sent. Started, it keeps a user id (kept in
// PlayerPrefs like the SDK's own); each recorded event is printed.
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.StandIn;

namespace DeltaDNA
{
    public class GameEvent
    {
        internal readonly string mName;
        internal readonly Dictionary<string, object> mParameters = new Dictionary<string, object>();

        public GameEvent(string name) { mName = name; }

        public GameEvent AddParam(string key, object value)
        {
            mParameters[key] = value;
            return this;
        }
    }

    public class DDNA
    {
        static DDNA sInstance;

        static DDNA() { Runtime.Resetting += () => sInstance = null; }

        public static DDNA Instance { get { return sInstance ?? (sInstance = new DDNA()); } }

        public string UserID { get; private set; }

        public void StartSDK()
        {
            if (!PlayerPrefs.HasKey("DDSDK_USER_ID")) PlayerPrefs.SetString("DDSDK_USER_ID", Guid.NewGuid().ToString());
            UserID = PlayerPrefs.GetString("DDSDK_USER_ID");
        }

        public void RecordEvent(GameEvent gameEvent) { Record.Print("deltaDNA", gameEvent.mName, gameEvent.mParameters); }
    }
}
