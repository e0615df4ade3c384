using System;
using UnityEngine;

/// <summary>
/// The journal's progress: the current day and each of its tasks' progress, kept in PlayerPrefs.
/// </summary>
public class RYJournalManager
{
    static RYJournalManager mGlobalRef;

    public static RYJournalManager SharedInstance()
    {
        if (mGlobalRef == null)
        {
            mGlobalRef = new RYJournalManager();
        }
        return mGlobalRef;
    }

    public int JOURNAL_DAY
    {
        get { return PlayerPrefs.GetInt("Journal_Day", 1); }
        set { PlayerPrefs.SetInt("Journal_Day", value); }
    }

    public int GetTaskProgressCount(int index)
    {
        return PlayerPrefs.GetInt("Journal_TaskProgress_" + index, 0);
    }

    public int GetTaskTargetCount(int index)
    {
        return Convert.ToInt32(RYJournalConfigManager.SharedInstance().GetTask(JOURNAL_DAY, index)["Target"]);
    }

    public bool IsTaskCleared(int index)
    {
        return GetTaskProgressCount(index) >= GetTaskTargetCount(index);
    }

    public int getCompletedTaskCount()
    {
        int completed = 0;
        for (int i = 0; i < RYJournalConfigManager.SharedInstance().GetNumberOfTasks(JOURNAL_DAY); i++)
        {
            if (IsTaskCleared(i))
            {
                completed++;
            }
        }
        return completed;
    }

    public int getInCompletedTaskCount()
    {
        return RYJournalConfigManager.SharedInstance().GetNumberOfTasks(JOURNAL_DAY) - getCompletedTaskCount();
    }
}
