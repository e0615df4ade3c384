using System;
using System.Collections.Generic;
using System.Linq;
using Remy.UserInterface;
using UnityEngine;

/// <summary>
/// The tutorials, from the Tutorials table in Resources: each has the screen and level it belongs to
/// and its text. Completed tutorials are kept in PlayerPrefs; the current one shows on the tutorial overlay.
/// </summary>
public class RYTutorialManager
{
    static RYTutorialManager mGlobalRef;

    readonly Dictionary<string, object> mTutorials = RYUtilities.LoadTable("Tutorials");

    string mScreen;

    int mLevel;

    public RYTutorialDetail CURRENT_TUTORIAL { get; private set; }

    public bool TUTORIAL_IN_VIEW { get; private set; }

    public List<RYTutorialDetail> TUTORIALSHOWNINSESSION { get; } = new List<RYTutorialDetail>();

    public static RYTutorialManager SharedInstance()
    {
        if (mGlobalRef == null)
        {
            mGlobalRef = new RYTutorialManager();
        }
        return mGlobalRef;
    }

    public bool IsAllTutorialsCompleted
    {
        get { return mTutorials.Keys.All(IsCompleted); }
    }

    public int Get_Level_Threshold_For_ML_Freedough_Tutorial
    {
        get { return Convert.ToInt32(RYConfigManager.SharedInstance().GetEntry("Tutorials", "FreeDoughLevelThreshold")); }
    }

    /// <summary>
    /// The gift tutorial is due once a friend's gift has arrived, until it was shown.
    /// </summary>
    public bool CheckForGiftTutorial()
    {
        return PlayerPrefs.HasKey("GiftReceivedDate") && PlayerPrefs.GetInt("GiftTutorialShown", 0) == 0;
    }

    /// <summary>
    /// Makes the level map's first tutorial of the current level that is not completed the current one.
    /// </summary>
    public void CheckForTutorialForThisTurn()
    {
        if (CURRENT_TUTORIAL == null)
        {
            InitiateTutorialForLevel(UserInterfaceStates.LevelMap, RYUserConfigManager.SharedInstance().LevelProgress.Count + 1);
        }
    }

    /// <summary>
    /// Makes the screen's first tutorial of the level that is not completed the current one.
    /// </summary>
    public void InitiateTutorialForLevel(UserInterfaceStates screen, int level)
    {
        mScreen = screen.ToString();
        mLevel = level;
        CURRENT_TUTORIAL = NextTutorial(null);
    }

    public void DisplayTheCurrentTutorial()
    {
        if (CURRENT_TUTORIAL == null)
        {
            return;
        }
        TUTORIAL_IN_VIEW = true;
        TUTORIALSHOWNINSESSION.Add(CURRENT_TUTORIAL);
        string text = (string)Tutorial(CURRENT_TUTORIAL.TUTORIAL_ID.ToString())["Text"];
        RYUserInterfaceManager.SharedInstance().mTutorials.ShowTutorial(RYLocalizationManager.SharedInstance().getLocalizedString(text));
    }

    /// <summary>
    /// Completes the current tutorial; the next one of the level, if any, becomes current.
    /// </summary>
    public void TriggerCurrentTutorialExecuted()
    {
        if (CURRENT_TUTORIAL == null)
        {
            return;
        }
        PlayerPrefs.SetInt("TutorialCompleted_" + CURRENT_TUTORIAL.TUTORIAL_ID, 1);
        CURRENT_TUTORIAL.HB_COMPLETED = 1;
        CURRENT_TUTORIAL = NextTutorial(CURRENT_TUTORIAL.TUTORIAL_ID.ToString());
        RemoveTutorialFromView();
    }

    /// <summary>
    /// Ends the current tutorial without completing it.
    /// </summary>
    public void EndTutorial(bool isCompleted = false)
    {
        if (isCompleted)
        {
            TriggerCurrentTutorialExecuted();
        }
        RemoveAllCurrentTutorials();
    }

    public void RemoveAllCurrentTutorials()
    {
        CURRENT_TUTORIAL = null;
        RemoveTutorialFromView();
    }

    void RemoveTutorialFromView()
    {
        TUTORIAL_IN_VIEW = false;
        RYUserInterfaceManager.SharedInstance().mTutorials.CloseTutorials();
    }

    Dictionary<string, object> Tutorial(string tutorialId)
    {
        return (Dictionary<string, object>)mTutorials[tutorialId];
    }

    bool IsCompleted(string tutorialId)
    {
        return PlayerPrefs.GetInt("TutorialCompleted_" + tutorialId, 0) == 1;
    }

    RYTutorialDetail NextTutorial(string afterId)
    {
        string next = mTutorials.Keys.SkipWhile(id => afterId != null && id != afterId).Skip(afterId == null ? 0 : 1)
            .FirstOrDefault(id => !IsCompleted(id) && (string)Tutorial(id)["Screen"] == mScreen && Convert.ToInt32(Tutorial(id)["Level"]) == mLevel);
        return next == null ? null : new RYTutorialDetail
        {
            TUTORIAL_ID = Convert.ToInt32(next),
            TUTORIAL_TYPE = (TutorialType)Enum.Parse(typeof(TutorialType), (string)Tutorial(next)["Type"]),
        };
    }
}
