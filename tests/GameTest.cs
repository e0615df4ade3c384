using System;
using System.IO;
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
        Runtime.Reset();
        new GameObject("RYUserInterfaceManager").AddComponent<RYUserInterfaceManager>();
        Runtime.Step();
    }

    protected string Log { get { return mLog.ToString(); } }

    protected static void SetLevel(int level)
    {
        PlayerPrefs.SetString("LevelProgress", string.Join(",", new int[level - 1]));
    }

    public void Dispose()
    {
        Console.SetOut(mConsole);
    }
}
