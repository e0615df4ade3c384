using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public enum eResponseStatus
{
    Success,
    Failure,
}

public class RYServerResponse
{
    public eResponseStatus m_status;
}

/// <summary>
/// The game's requests to its server. Each answer comes back on a later frame; without a network
/// every request fails.
/// </summary>
public class RYServerInterface : MonoBehaviour
{
    static RYServerInterface mGlobalRef;

    bool mIsNetworkReachable = true;

    /// <summary>
    /// Raised with the new state when the network comes or goes.
    /// </summary>
    public event Action<bool> OnNetworkNotifier;

    public static RYServerInterface SharedInstance()
    {
        if (mGlobalRef == null)
        {
            mGlobalRef = RYUtilityManagerController.AddManager<RYServerInterface>();
        }
        return mGlobalRef;
    }

    /// <summary>
    /// Tells the callback, on the next frame, whether the internet can be reached.
    /// </summary>
    public IEnumerator CheckForInternet(Action<bool> onChecked)
    {
        yield return null;
        onChecked(Application.internetReachability != NetworkReachability.NotReachable);
    }

    void Update()
    {
        bool isReachable = Application.internetReachability != NetworkReachability.NotReachable;
        if (isReachable != mIsNetworkReachable)
        {
            mIsNetworkReachable = isReachable;
            if (OnNetworkNotifier != null)
            {
                OnNetworkNotifier(isReachable);
            }
        }
    }

    /// <summary>
    /// Tells the server the player's deltaDNA user id, with the number of this attempt.
    /// </summary>
    public void SendDDNAIDtoServer(string ddnaUserID, int attemptCount, Action<RYServerResponse> onResponse)
    {
        Dictionary<string, object> request = new Dictionary<string, object> { { "ddnaUserID", ddnaUserID }, { "attempt", attemptCount } };
        StartCoroutine(Post("user/ddnaid", request, onResponse));
    }

    IEnumerator Post(string path, Dictionary<string, object> request, Action<RYServerResponse> onResponse)
    {
        yield return null;
        RYServerResponse response = new RYServerResponse { m_status = eResponseStatus.Failure };
        if (Application.internetReachability != NetworkReachability.NotReachable && (string)GameServer.Post(path, request)["status"] == "success")
        {
            response.m_status = eResponseStatus.Success;
        }
        onResponse(response);
    }
}
