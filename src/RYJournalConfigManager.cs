using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The journal's days, each with its tasks, from the JournalConfig table in Resources.
/// </summary>
public class RYJournalConfigManager
{
    static RYJournalConfigManager mGlobalRef;

    readonly Dictionary<string, object> mDays;

    RYJournalConfigManager()
    {
        mDays = RYUtilities.LoadTable("JournalConfig");
    }

    public static RYJournalConfigManager SharedInstance()
    {
        if (mGlobalRef == null)
        {
            mGlobalRef = new RYJournalConfigManager();
        }
        return mGlobalRef;
    }

    public int GetNumberOfTasks(int day)
    {
        return mDays.ContainsKey(day.ToString()) ? GetTasks(day).Count : 0;
    }

    /// <summary>
    /// A task of the day: its "Target" and "Description" (a localisation key).
    /// </summary>
    public Dictionary<string, object> GetTask(int day, int index)
    {
        return (Dictionary<string, object>)GetTasks(day)[index];
    }

    List<object> GetTasks(int day)
    {
        return (List<object>)((Dictionary<string, object>)mDays[day.ToString()])["Tasks"];
    }
}
