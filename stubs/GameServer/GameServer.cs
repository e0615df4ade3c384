// Stand-in for the game's server: no network. It answers each request from what it is sent,
// keeping what it is told; a request that lacks what it needs fails.
using System.Collections.Generic;
using UnityEngine.StandIn;

public static class GameServer
{
    static readonly Dictionary<string, Dictionary<string, object>> sUsers = new Dictionary<string, Dictionary<string, object>>();

    static GameServer() { Runtime.Resetting += () => sUsers.Clear(); }

    /// <summary>Answers a request: "status" is "success" or "failure", with the stored record.</summary>
    public static Dictionary<string, object> Post(string path, Dictionary<string, object> request)
    {
        Record.Print("GameServer", path, request);
        object id;
        if (path != "user/ddnaid" || !request.TryGetValue("ddnaUserID", out id) || string.IsNullOrEmpty(id as string))
            return new Dictionary<string, object> { ["status"] = "failure" };
        sUsers[(string)id] = request;
        return new Dictionary<string, object> { ["status"] = "success", ["user"] = request };
    }
}
