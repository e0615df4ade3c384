using System;
using System.Collections.Generic;
using DG.Tweening;
using Remy.UserInterface;
using UnityEngine;

/// <summary>
/// Keeps the stack of open screens on the first scene's root object. Each screen is a child object
/// named after its state; a later child shows over an earlier one.
/// </summary>
public class RYUserInterfaceManager : MonoBehaviour
{
    const float kDialogueAnimationTime = 0.25f;

    static RYUserInterfaceManager mGlobalRef;

    // The screen classes that this code holds, by state; any other state shows as a plain RYUserInterface.
    static readonly Dictionary<UserInterfaceStates, Type> mScreenTypes = new Dictionary<UserInterfaceStates, Type>
    {
        { UserInterfaceStates.LevelMap, typeof(RYLevelMapScreen) },
        { UserInterfaceStates.AchievementsAutoOpen, typeof(RYUIScreenAchievements) },
        { UserInterfaceStates.DailyLogin, typeof(RYUIScreenDailyLogin) },
        { UserInterfaceStates.SpinWheel, typeof(RYUISpinWheel) },
        { UserInterfaceStates.ChefJournal, typeof(RYUIJournal) },
        { UserInterfaceStates.LevelFail, typeof(RYUIScreenLevelFailed) },
        { UserInterfaceStates.ChefDescriptionScreen, typeof(RYChefDescriptionScreen) },
        { UserInterfaceStates.GetMoreLivesPopUp, typeof(RYUIScreenNoMoreLives) },
        { UserInterfaceStates.ShopGoldbarUIScreen, typeof(RYUIScreenShopGoldBars) },
        { UserInterfaceStates.ShopStarUIScreen, typeof(RYUIScreenShopStars) },
        { UserInterfaceStates.RobinHoodDialogue, typeof(RYUIScreenRobinHoodOffers) },
    };

    readonly List<RYUserInterface> mScreens = new List<RYUserInterface>();

    readonly Queue<AchievedPanelDataStruct> mPendingAchievements = new Queue<AchievedPanelDataStruct>();

    RYAchievementPanel mAchievementPanel;

    public RYUITutorials mTutorials;

    public RYSimpleDialogue mSimpleDialogue;

    public GameObject mCommonSplash;

    public GameObject FireTestPopUpPanel { get; set; }

    public bool BOOSTER_NEW_UNLOCK_DIALOGUE { get; set; }

    public bool CATALOG_IN_VIEW { get; set; }

    public bool IS_MULTIPLAYER_GAME_PAUSED { get; set; }

    public Remy.TouchScreenState touchScreenState { get; set; }

    /// <summary>
    /// How many tutorial hands are showing.
    /// </summary>
    public int TUTORIAL_HANDS_AVAILABLE { get; set; }

    public RYUserInterface CURRENT_UI
    {
        get { return mScreens.Count > 0 ? mScreens[mScreens.Count - 1] : null; }
    }

    public static RYUserInterfaceManager SharedInstance()
    {
        return mGlobalRef;
    }

    void Awake()
    {
        mGlobalRef = this;
    }

    void Start()
    {
        RYAnalyticsEventManager.SharedInstance().TriggerSessionstartEvent();
        // The lives' controllers belong to the first scene: they listen for a failed level from the start.
        RYEnergyController.SharedInstance();
        RYSpecialEventEnergyController.SharedInstance();
        DisplayUserInterface(UserInterfaceStates.LevelMap);
    }

    public void DisplayUserInterface(UserInterfaceStates state, object data = null)
    {
        Type screenType;
        if (!mScreenTypes.TryGetValue(state, out screenType))
        {
            screenType = typeof(RYUserInterface);
        }
        if (screenType == typeof(RYUIScreenNoMoreLives) && RYSpecialEventManager.SharedInstance().IS_SPECIAL_EVENT_SCREEN
            && (HeartType)Convert.ToInt32(RYSpecialEventDetailManager.SharedInstance().GetDataFromParam(SpecialEventParam.eHeartType)) != HeartType.eNormal)
        {
            screenType = typeof(RYUIScreenNoMoreLivesForSpecialEvents);
        }

        // The level map and the game are scenes: loading one drops the open screens, with no close callbacks.
        if (state == UserInterfaceStates.LevelMap || state == UserInterfaceStates.GameScene)
        {
            foreach (RYUserInterface open in mScreens)
            {
                Destroy(open.gameObject);
            }
            mScreens.Clear();
        }

        // A screen is a UI panel that fades as a whole.
        GameObject screenObject = new GameObject(state.ToString(), typeof(RectTransform), typeof(CanvasGroup));
        screenObject.transform.SetParent(transform);
        RYUserInterface screen = (RYUserInterface)screenObject.AddComponent(screenType);
        screen.UI_STATE = state;
        mScreens.Add(screen);

        screen.UpdateDetails(data);
        screen.OnDialogueEntryAnimationStarted();
        screen.transform.localScale = Vector3.zero;
        screen.transform.DOScale(Vector3.one, kDialogueAnimationTime).OnComplete(screen.OnDialogueEntryAnimationCompleted);
    }

    /// <summary>
    /// Asks whether the player wants to quit the game.
    /// </summary>
    public void displayApplicationQuitDialogue()
    {
        mSimpleDialogue.DisplaySimpleDialogue(new Dictionary<string, object>
        {
            { "alert_type", SimpleAlertTypes.eCommonSlideInPanel },
            { "title", "quit_title" },
            { "desc", "quit_desc" },
        });
    }

    /// <summary>
    /// Shows or hides the splash that covers the screens while the game loads a scene.
    /// </summary>
    public void SetCommonSplashActive(bool isActive)
    {
        mCommonSplash.SetActive(isActive);
    }

    /// <summary>
    /// Whether the state shows as a plain RYUserInterface, its screen not being in this code.
    /// </summary>
    public bool IsPlainScreen(UserInterfaceStates state)
    {
        return !mScreenTypes.ContainsKey(state);
    }

    /// <summary>
    /// Asks the clan system for the crew's claim messages; without a crew there are none.
    /// </summary>
    public void GetClaimMessgesForCrew()
    {
        ZaldaLia.ClanSystem.ClanManager.Instance.GetClaimMessages();
    }

    /// <summary>
    /// The topmost open screen of that state, or null.
    /// </summary>
    public RYUserInterface GetAnyUSerInterfaceInHierarchy(UserInterfaceStates state)
    {
        for (int i = mScreens.Count - 1; i >= 0; i--)
        {
            if (mScreens[i].UI_STATE == state)
            {
                return mScreens[i];
            }
        }
        return null;
    }

    /// <summary>
    /// Closes the screen (by default the top one). When its exit animation is over it is destroyed
    /// and the screen then on top gets its close data through OnPopUpClosed.
    /// </summary>
    public void ExitAndReturn(RYUserInterface screen = null)
    {
        screen = screen ?? CURRENT_UI;
        if (screen == null || !mScreens.Contains(screen))
        {
            return;
        }

        mScreens.Remove(screen);
        screen.OnDialogueExitAnimationStarted();
        screen.transform.DOScale(Vector3.zero, kDialogueAnimationTime).OnComplete(() =>
        {
            screen.OnDialogueExitAnimationCompleted();
            Destroy(screen.gameObject);
            if (CURRENT_UI != null)
            {
                CURRENT_UI.OnPopUpClosed(screen.GetPopUpCloseCallbackData());
            }
        });
    }

    /// <summary>
    /// Announces a reached achievement stage with the banner, after any banner already showing.
    /// </summary>
    public void ShowAchievementPanel(AchievedPanelDataStruct achievementData)
    {
        mPendingAchievements.Enqueue(achievementData);
        if (mAchievementPanel == null)
        {
            ShowNextAchievementPanel();
        }
    }

    public void RemovedAchievementPanel()
    {
        mAchievementPanel = null;
        ShowNextAchievementPanel();
    }

    void ShowNextAchievementPanel()
    {
        if (mPendingAchievements.Count == 0)
        {
            return;
        }
        GameObject panel = new GameObject("RYAchievementPanel", typeof(RectTransform));
        panel.transform.SetParent(transform);
        mAchievementPanel = panel.AddComponent<RYAchievementPanel>();
        mAchievementPanel.InitPanel(mPendingAchievements.Dequeue());
    }
}
