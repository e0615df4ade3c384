using System;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.StandIn;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Each test starts a fresh scene as the player does: one root object carrying
/// RYUserInterfaceManager, a fresh clock, an empty PlayerPrefs store, and the console captured.
/// </summary>
public abstract class GameTest : IDisposable
{
    readonly TextWriter mConsole = Console.Out;
    readonly StringWriter mLog = new StringWriter();

    protected GameTest()
    {
        Console.SetOut(mLog);
        Restart(ClaimedToday);
    }

    /// <summary>
    /// Starts afresh, as a new launch of the game (no manager kept from before), with the player's data that prepare sets in PlayerPrefs.
    /// </summary>
    protected static void Restart(Action prepare)
    {
        Runtime.Reset();
        foreach (Type type in typeof(RYUserInterfaceManager).Assembly.GetTypes())
        {
            type.GetField("mGlobalRef", BindingFlags.Static | BindingFlags.NonPublic)?.SetValue(null, null);
        }
        prepare();
        new GameObject("RYUserInterfaceManager").AddComponent<RYUserInterfaceManager>();
        Runtime.Step();
    }

    protected string Log { get { return mLog.ToString(); } }

    /// <summary>
    /// A player who has claimed today's daily login, so that nothing stops the level map's chain there.
    /// </summary>
    protected static void ClaimedToday()
    {
        PlayerPrefs.SetString("DailyLogin_LastClaimDate", DateTime.Now.ToString("yyyy-MM-dd"));
    }

    /// <summary>
    /// The text of every active label that has text, in hierarchy order, joined by "|".
    /// </summary>
    protected static string Texts()
    {
        return string.Join("|", Runtime.AllObjects().Where(go => go.activeInHierarchy)
            .Select(go => go.GetComponent<TMPro.TextMeshProUGUI>()?.text ?? go.GetComponent<UnityEngine.UI.Text>()?.text).Where(t => !string.IsNullOrEmpty(t)));
    }

    protected static void SetLevel(int level)
    {
        PlayerPrefs.SetString("LevelProgress", string.Join(",", new int[level - 1]));
    }

    public void Dispose()
    {
        Console.SetOut(mConsole);
    }
}
