/*
 * Sends events to three analytics SDKs from one shared instance, which is created on first use.
 * Adjust events take a token and an optional Hashtable whose entries become string callback
 * parameters. Firebase events take a name, or a FirebaseEvents member, plus a dictionary of
 * parameters sent as strings. Facebook events carry only the enum's name.
 */
using System.Collections;
using System.Collections.Generic;
using com.adjust.sdk;
using Facebook.Unity;
using Firebase.Analytics;

/// <summary>
/// Sends an event to Adjust, Firebase or Facebook.
/// </summary>
public class RYAnalytics
{
    static RYAnalytics mGlobalRef;

    public static RYAnalytics SharedInstance()
    {
        if (mGlobalRef == null)
        {
            mGlobalRef = new RYAnalytics();
        }
        return mGlobalRef;
    }

    public void SendAdjustEvent(string eventToken, Hashtable payload = null)
    {
        AdjustEvent adjustEvent = new AdjustEvent(eventToken);
        if (payload != null)
        {
            foreach (DictionaryEntry entry in payload)
            {
                // Key and value both go through ToString, so a null value in the payload throws
                // before trackEvent is reached.
                adjustEvent.addCallbackParameter(entry.Key.ToString(), entry.Value.ToString());
            }
        }
        Adjust.trackEvent(adjustEvent);
    }

    public void SendFirebaseEvent(FirebaseEvents firebaseEvent, Dictionary<string, object> parameters)
    {
        // The member's name, such as "eWorldUnlock", is sent unchanged as the Firebase event name.
        SendFirebaseEvent(firebaseEvent.ToString(), parameters);
    }

    public void SendFirebaseEvent(string eventName, Dictionary<string, object> parameters)
    {
        List<Parameter> firebaseParameters = new List<Parameter>();
        if (parameters != null)
        {
            foreach (KeyValuePair<string, object> parameter in parameters)
            {
                // Every value is sent as a string parameter, so the number 5 arrives as "5". A
                // null dictionary sends the event with no parameters.
                firebaseParameters.Add(new Parameter(parameter.Key, parameter.Value.ToString()));
            }
        }
        FirebaseAnalytics.LogEvent(eventName, firebaseParameters.ToArray());
    }

    public void SendFacebookEvent(FirebaseEvents facebookEvent)
    {
        // Only the name is logged, with no parameters.
        FB.LogAppEvent(facebookEvent.ToString());
    }
}
