using System;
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
        return IsDayPresent(day) ? GetTasks(day).Count : 0;
    }

    public bool IsDayPresent(int day)
    {
        return mDays.ContainsKey(day.ToString());
    }

    /// <summary>
    /// The stars that the day pays once all its tasks are done.
    /// </summary>
    public int GetDayStars(int day)
    {
        return Convert.ToInt32(((Dictionary<string, object>)mDays[day.ToString()])["Stars"]);
    }

    /// <summary>
    /// A task of the day: its "Type", "Target", "Description" (a localisation key) and the id it
    /// is about ("Id": a recipe, chef or world level).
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
