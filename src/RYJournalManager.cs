using System;
using System.Collections.Generic;
using Remy;
using UnityEngine;

/// <summary>
/// The journal's progress, kept in PlayerPrefs: the current day, each task's progress, which
/// tasks the player has seen (new or cleared) in the journal, and whether it opened by itself.
/// </summary>
public class RYJournalManager
{
    static RYJournalManager mGlobalRef;

    readonly List<int> mRecentlyClearedTasks = new List<int>();

    public bool JOURNAL_AUTO_OPENED { get; set; }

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

    int TaskCount
    {
        get { return RYJournalConfigManager.SharedInstance().GetNumberOfTasks(JOURNAL_DAY); }
    }

    /// <summary>
    /// The tasks cleared since the journal was last shown.
    /// </summary>
    public List<int> RECENTLY_CLEARED_TASK
    {
        get
        {
            mRecentlyClearedTasks.Clear();
            for (int i = 0; i < TaskCount; i++)
            {
                if (IsTaskCleared(i) && PlayerPrefs.GetInt("Journal_TaskSeenCleared_" + i, 0) == 0)
                {
                    mRecentlyClearedTasks.Add(i);
                }
            }
            return mRecentlyClearedTasks;
        }
    }

    /// <summary>
    /// The journal was shown: its tasks are no longer new, and its cleared tasks were seen.
    /// </summary>
    public void JournalShown()
    {
        for (int i = 0; i < TaskCount; i++)
        {
            PlayerPrefs.SetInt("Journal_TaskShown_" + i, 1);
            PlayerPrefs.SetInt("Journal_TaskSeenCleared_" + i, IsTaskCleared(i) ? 1 : 0);
        }
    }

    /// <summary>
    /// Starts the current day's tasks afresh (for a new day, its stars are due again).
    /// </summary>
    public void SetDayData(bool isNewDay)
    {
        for (int i = 0; i < Math.Max(TaskCount, 4); i++)
        {
            PlayerPrefs.DeleteKey("Journal_TaskProgress_" + i);
            PlayerPrefs.DeleteKey("Journal_TaskShown_" + i);
            PlayerPrefs.DeleteKey("Journal_TaskSeenCleared_" + i);
        }
        if (isNewDay)
        {
            PlayerPrefs.DeleteKey("ChefJournalStar");
        }
    }

    public bool isNewJournalTask(int index)
    {
        return PlayerPrefs.GetInt("Journal_TaskShown_" + index, 0) == 0;
    }

    public JournalTaskType GetTaskType(int index)
    {
        return (JournalTaskType)Enum.Parse(typeof(JournalTaskType), (string)Task(index)["Type"]);
    }

    public string GetTaskDescription(int index)
    {
        return (string)Task(index)["Description"];
    }

    public int GetRecipeId(int index)
    {
        return TaskId(index);
    }

    public int GetChefId(int index)
    {
        return TaskId(index);
    }

    public int GetWorldUnlockLevel(int index)
    {
        return TaskId(index);
    }

    public int GetTaskProgressCount(int index)
    {
        return PlayerPrefs.GetInt("Journal_TaskProgress_" + index, 0);
    }

    public int GetTaskTargetCount(int index)
    {
        return Convert.ToInt32(Task(index)["Target"]);
    }

    public bool IsTaskCleared(int index)
    {
        return GetTaskProgressCount(index) >= GetTaskTargetCount(index);
    }

    public bool IsDayCleared()
    {
        return TaskCount > 0 && getInCompletedTaskCount() == 0;
    }

    public int getCompletedTaskCount()
    {
        int completed = 0;
        for (int i = 0; i < TaskCount; i++)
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
        return TaskCount - getCompletedTaskCount();
    }

    Dictionary<string, object> Task(int index)
    {
        return RYJournalConfigManager.SharedInstance().GetTask(JOURNAL_DAY, index);
    }

    int TaskId(int index)
    {
        object id;
        return Task(index).TryGetValue("Id", out id) ? Convert.ToInt32(id) : 0;
    }
}
