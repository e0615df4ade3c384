/*
 * Builds and runs the pop-up shown when a level is lost. OnDialogueEntryAnimationStarted closes
 * any open tutorial and calls InitializeScreen. That method resets the screen's flags, takes a
 * life when the player made a move, resets the win streak and fills the localized texts. It then
 * calls ScaleItemsToZero, AssignUIAlignment, AnimatePopUp and CheckForTutorial, in that order. The
 * layout shows either goal icons with done checks or an animated context-goal figure with a
 * description. Try Again restarts the level, opens the lives pop-up or returns to the special
 * event screen, and the back path goes to the map; tutorial 407 moves the Try Again button out of
 * the panel and back again.
 */
using DG.Tweening;
using Remy;
using Remy.UserInterface;
using System;
using System.Collections;
using System.Collections.Generic;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

public class RYUIScreenLevelFailed : RYUserInterface
{

  #region VARIABLE_DECLARATIONS

  // components and game controls
  [SerializeField] RectTransform m_itemPanel;
  /// <summary>
  /// Scaled to zero and then tweened in with the pop-up; during tutorial 407 it is moved under the
  /// tutorial layer and later restored from m_chefUpgradeButtonParent and
  /// m_chefUpgradeButtonSiblingIndex.
  /// </summary>
  [SerializeField] RectTransform m_buttonTryAgain;
  /// <summary>
  /// Goal icon slots, indexed 0 to 2 directly by ScaleItemsToZero, AnimatePopUp and updateGoals, so
  /// the array needs at least three entries.
  /// </summary>
  [SerializeField] Image[] m_mainSprite;
  /// <summary>
  /// Check-mark images indexed in step with m_mainSprite by updateGoals, so slot i's check belongs
  /// to icon i.
  /// </summary>
  [SerializeField] Image[] m_goalDoneCheckSprite;
  /// <summary>
  /// Shown for a goal whose remaining COUNT is 0; m_goalNotDoneCheck is used for any other count.
  /// </summary>
  [SerializeField] Sprite m_goalDoneCheck;
  [SerializeField] Sprite m_goalNotDoneCheck;

  [SerializeField]
  private Image m_titlePanelImage;

  [SerializeField]
  private Image m_BGPanelImage;

  [SerializeField]
  private Image m_HighEndProgressBG;

  [SerializeField]
  private Image m_LowEndProgressBG;
  [SerializeField]
  private Image m_specialEventContextImage;

  [Header("Localization_Text")]
  [SerializeField] TextMeshProUGUI m_titleText;
  [SerializeField] TextMeshProUGUI m_titleText1;
  // Localization Text
  [SerializeField] TextMeshProUGUI m_levelFaliedText;
  [SerializeField] TextMeshProUGUI m_yourProgressText;
  [SerializeField] TextMeshProUGUI m_tryAgainText;
  /// <summary>
  /// Fetched from this object in InitializeScreen and set fully opaque, so the screen's object
  /// needs a CanvasGroup component.
  /// </summary>
  CanvasGroup mCanvasGroup;
  [SerializeField] GameObject m_lowEndHolder;
  [SerializeField] GameObject m_highEndHolder;
  [SerializeField] RYContextGoalSpine m_contextGoalSpine;
  [SerializeField] TextMeshProUGUI m_highEndFailDescText;
  /// <summary>
  /// Set to true only when tutorial 407 is displayed, and cleared by InitializeScreen; while true,
  /// OnBackButtonClick returns at once.
  /// </summary>
  bool m_isTutorialRunning;
  /// <summary>
  /// Set when the back transition starts, so repeated back clicks during the 0.2 s tween do
  /// nothing; only InitializeScreen clears it again.
  /// </summary>
  bool m_isUICloseAnimationRunning;
  /// <summary>
  /// Filled by SetUpChefUpgradeButtonTut before the coroutine moves the button; OnClickTryAgain
  /// uses it, together with m_chefUpgradeButtonSiblingIndex, to put the button back in its old
  /// place.
  /// </summary>
  Transform m_chefUpgradeButtonParent;
  int m_chefUpgradeButtonSiblingIndex;

  #endregion

  /// <summary>
  /// Runs on every entry to the screen, so flags from an earlier showing are reset here before any
  /// tutorial can set them again.
  /// </summary>
  void InitializeScreen()
  {
    //Disabling Tutorial Flag
    m_isTutorialRunning = false;
    m_isUICloseAnimationRunning = false;
    // This flag is raised only by OnClickTryAgain when energy is short; clearing it here stops a
    // stale value from an earlier failure carrying over.
    RYEnergyController.SharedInstance().IS_LEVEL_FAIL_QUIT = false;
    var graphicSprite = RYCellDisplayManager.SharedInstance();
    m_titlePanelImage.sprite = graphicSprite.GetUITitlePanlelSprite();
    m_BGPanelImage.sprite = graphicSprite.GetUIBGPanelSprite();
    // Both progress backgrounds get the same description sprite because AssignUIAlignment decides
    // later which of the two holders is visible.
    m_HighEndProgressBG.sprite = graphicSprite.GetDescriptionPanelSprite();
    m_LowEndProgressBG.sprite = graphicSprite.GetDescriptionPanelSprite();
    mCanvasGroup = gameObject.GetComponent<CanvasGroup>();
    mCanvasGroup.alpha = 1;

    /// Change of sounds when player failed the gameplay
    RYSoundManager.SharedInstance().PlaySFX(AudioClips.sx_level_failed_01, false, 0, 1, 1);
    RYSoundManager.SharedInstance().StopAllBGMusic();

    RYGamePlayer.SharedInstance().isInGridGamePlay = false;
    // A life is taken and the win streak reset only when the player made a move; failing without a
    // move costs nothing.
    if (RYGamePlayer.SharedInstance().USER_MADE_MOVE)
    {
      if (RYSpecialEventManager.SharedInstance().IS_SPECIAL_EVENT_SCREEN)
      {
        // The event's heart type arrives as a stored parameter and is converted to an int before
        // the cast. Normal hearts use regular energy and are skipped under unlimited lives; any
        // other type always takes special event energy.
        var heartType = (HeartType)Convert.ToInt32(RYSpecialEventDetailManager.SharedInstance().GetDataFromParam(SpecialEventParam.eHeartType));
        if (heartType == HeartType.eNormal)
        {
          if (!RYUnlimitedLivesManager.SharedInstance().IsUnlimitedLivesEnabled())
          {
            GameEventManager.Instance.onEventReduceEnergySuccess();
          }
        }
        else
        {
          GameEventManager.Instance.OnSpecialEventReduceEnergySuccess();
        }
        RYSpecialEventManager.SharedInstance().LevelFailed();
      }
      else
      {
        if (!RYUnlimitedLivesManager.SharedInstance().IsUnlimitedLivesEnabled())
          GameEventManager.Instance.onEventReduceEnergySuccess();
      }
      RYUserConfigManager.SharedInstance().SetWinStreakCount(0);
    }
    
    RYLocalizationManager.SharedInstance().SetTextMat(m_titleText, FontMatType.eTitleMat);
    if (RYSpecialEventManager.SharedInstance().IS_SPECIAL_EVENT_SCREEN)
    {
      var level = RYGamePlayer.SharedInstance().CURRENT_LEVEL;
      // In a later stage, the levels of earlier stages are taken off. Example: CURRENT_LEVEL
      // 10025, 30 levels up to the current stage and 10 in it gives 10025 - 20 = 10005, shown as 5
      // after the 10000 below is subtracted. In stage 0 only the 10000 is subtracted.
      if (RYSpecialEventManager.SharedInstance().SELECTED_STAGE_INDEX > 0)
        level = RYGamePlayer.SharedInstance().CURRENT_LEVEL - (RYSpecialEventDetailManager.SharedInstance().GetTotalLevelCountTillCurrentStage() - RYSpecialEventDetailManager.SharedInstance().GetTotalLevelCountInStage(RYSpecialEventManager.SharedInstance().SELECTED_STAGE_INDEX));
      // Both title labels get the same text.
      m_titleText.text = RYLocalizationManager.SharedInstance().getLocalizedString("level") + " " + (level - 10000).ToString();
      m_titleText1.text = RYLocalizationManager.SharedInstance().getLocalizedString("level") + " " + (level - 10000).ToString();
    }
    else
    {
      m_titleText.text = RYLocalizationManager.SharedInstance().getLocalizedString("level") + " " + RYGamePlayer.SharedInstance().CURRENT_LEVEL.ToString();
      m_titleText1.text = RYLocalizationManager.SharedInstance().getLocalizedString("level") + " " + RYGamePlayer.SharedInstance().CURRENT_LEVEL.ToString();
    }

    m_levelFaliedText.text = RYLocalizationManager.SharedInstance().getLocalizedString("level_failed");
    m_yourProgressText.text = RYLocalizationManager.SharedInstance().getLocalizedString("your_progress");
    if (RYSpecialEventManager.SharedInstance().IS_SPECIAL_EVENT_SCREEN)
    {
      // In a special event the button reads as a start-over, because OnClickTryAgain sends the
      // player back to the event screen rather than straight into the level.
      m_tryAgainText.text = RYLocalizationManager.SharedInstance().getLocalizedString("event_start_over");
    }
    else
    {
      m_tryAgainText.text = RYLocalizationManager.SharedInstance().getLocalizedString("try_again");
    }


    // The order matters: items are zeroed before AnimatePopUp tweens them to full size, and
    // CheckForTutorial runs last because it may record and later move the Try Again button.
    ScaleItemsToZero();
    AssignUIAlignment();
    AnimatePopUp();
    CheckForTutorial();
  }

  /// <summary>
  /// The low-end holder with goal icons is used on low-end devices or at small resolution;
  /// otherwise the high-end holder shows either the event icon or a context-goal spine animation,
  /// with a description.
  /// </summary>
  private void AssignUIAlignment()
  {
    m_contextGoalSpine.gameObject.SetActive(false);
    // True only for a device that is not low-end but has a small resolution, so together with
    // IS_LOW_END it covers every case that gets the low-end layout.
    bool isCardResolutionDraw = (!RYUtilities.IS_LOW_END && RYUtilities.DEVICE_RESOLUTION == DeviceResolution.eSmallResolution);
    if (RYUtilities.IS_LOW_END == true || isCardResolutionDraw == true)
    {
      m_lowEndHolder.SetActive(true);
      m_highEndHolder.SetActive(false);
      updateGoals();
    }
    else
    {
      //ContextgoalLogic
      var goalSkelName = "blocker_failed";
      string contextGoalDesc = string.Empty;
      if (RYSpecialEventManager.SharedInstance().IS_SPECIAL_EVENT_SCREEN)
      {
        m_contextGoalSpine.gameObject.SetActive(false);
        m_specialEventContextImage.gameObject.SetActive(true);
        // The event type picks the asset bundle; only e2D_Event switches to the Halloween bundle.
        var eventType = (SpecialEventType)Convert.ToInt32(RYSpecialEventDetailManager.SharedInstance().GetDataFromParam(SpecialEventParam.eEventtype));
        var assetBundleType = RemyAssetBundleType.eSpecialEventAssetBundle;
        if (eventType == SpecialEventType.e2D_Event)
          assetBundleType = RemyAssetBundleType.eHalloweenEventAssetBundle;
        // The chosen bundle must hold a Texture2D named level_end_game_icon; the sprite spans the
        // whole texture with a centred pivot.
        var levelEndIcon = RYAssetBundleManager.SharedInstance().getAssetFromAssetBundle(assetBundleType, "level_end_game_icon") as Texture2D;
        var assetSprite = Sprite.Create(levelEndIcon, new Rect(0.0f, 0.0f, levelEndIcon.width, levelEndIcon.height), new Vector2(0.5f, 0.5f));
        m_specialEventContextImage.sprite = assetSprite;
        contextGoalDesc = "event_level_fail_alert";
      }
      else
      {
        // Each goal type maps to a spine animation name and a localization key; any type not
        // listed falls back to the cooking pair.
        var contextGoalType = RYGridConfigManger.Instance().GetContextGoalType();
        m_specialEventContextImage.gameObject.SetActive(false);
        switch (contextGoalType)
        {
          case ContextGoalType.eCookingDishes:
            goalSkelName = "cooking_failed";
            contextGoalDesc = "cooking_failed_desc";
            break;

          case ContextGoalType.eCollectYummies:
            goalSkelName = "collectable_failed";
            contextGoalDesc = "collectable_failed_desc";
            break;

          case ContextGoalType.eCleanTheKitchen:
            goalSkelName = "blocker_failed";
            contextGoalDesc = "blocker_failed_desc";
            break;

          case ContextGoalType.eCupCakeCollection:
            goalSkelName = "cake_failed";
            contextGoalDesc = "cake_failed_desc";
            break;

          case ContextGoalType.eChickenCollection:
            goalSkelName = "chik_failed";
            contextGoalDesc = "chik_failed_desc";
            break;

          case ContextGoalType.ePumpkinCollection:
            goalSkelName = "pumpkin_fair_closed";
            contextGoalDesc = "pumpkin_failed_desc";
            break;

          case ContextGoalType.eChocklateCollection:
            goalSkelName = "chocolate_fair_closed";
            contextGoalDesc = "chocolate_failed_desc";
            break;

          case ContextGoalType.eHiddenCollection:
            goalSkelName = "candy_failed";
            contextGoalDesc = "candy_failed_desc";
            break;

          case ContextGoalType.eBlueBerryCollection:
            goalSkelName = "blue_berry_closed";
            contextGoalDesc = "blueberry_failed_desc";
            break;

          case ContextGoalType.ePizzaCollection:
            goalSkelName = "pizza_failed";
            contextGoalDesc = "pizza_failed_desc";
            break;
          case ContextGoalType.eCookies:
            goalSkelName = "cookie_failed";
            contextGoalDesc = "cookie_failed_desc";
            break;
          case ContextGoalType.eCollectCrabs:
            goalSkelName = "crab_failed";
            contextGoalDesc = "crab_failed_desc";
            break;
          case ContextGoalType.eCollectWobblyJellies:
            goalSkelName = "wobblee_failed";
            contextGoalDesc = "wobbly_failed_desc";
            break;
          case ContextGoalType.eCollectDonuts:
            goalSkelName = "donut_failed";
            contextGoalDesc = "donut_failed_desc";
            break;
          case ContextGoalType.eCollectGroceryBags:
            goalSkelName = "grocery_failed";
            contextGoalDesc = "grocery_failed_desc";
            break;
          case ContextGoalType.eCollectBreadSlices:
            goalSkelName = "bread_failed";
            contextGoalDesc = "bread_failed_desc";
            break;
          case ContextGoalType.eCollectPopcornBoxes:
            goalSkelName = "popcorn_failed";
            contextGoalDesc = "popcorn_failed_desc";
            break;
          case ContextGoalType.eCollectJamJars:
            goalSkelName = "jar_failed";
            contextGoalDesc = "jamjar_failed_desc";
            break;
          case ContextGoalType.eCollectMussels:
            goalSkelName = "mussels_failed";
            contextGoalDesc = "mussels_failed_desc";
            break;
          case ContextGoalType.eCollectIcyFlower:
            goalSkelName = "icy_flower_failed";
            contextGoalDesc = "icing_flowers_failed_desc";
            break;
          case ContextGoalType.eCollectCarrot:
            goalSkelName = "bunny_failed";
            contextGoalDesc = "bunny_failed_desc";
            break;
          case ContextGoalType.eCollectHoney:
            goalSkelName = "honey_failed";
            contextGoalDesc = "honeyjar_failed_desc";
            break;
          case ContextGoalType.eCollectTomato:
            goalSkelName = "tomato_failed";
            contextGoalDesc = "tomato_plant_failed_desc";
            break;
          default:
            goalSkelName = "cooking_failed";
            contextGoalDesc = "cooking_failed_desc";
            break;
        }
        m_contextGoalSpine.gameObject.SetActive(true);
        // If the spine cannot take the chosen name, it switches to the plain cooking animation and
        // the cooking goal text, and PlayAnimation then plays whichever name was assigned last.
        var success = m_contextGoalSpine.AssignContextGoalUIProperties(goalSkelName);
        if (!success)
        {
          goalSkelName = "cooking";
          contextGoalDesc = "cooking_goal_desc";
          m_contextGoalSpine.AssignContextGoalUIProperties(goalSkelName);
        }
        m_contextGoalSpine.PlayAnimation(goalSkelName);
      }

      // In the event branch the key is event_level_fail_alert; otherwise it is the key chosen by
      // the switch or by the cooking fallback.
      m_highEndFailDescText.text = RYLocalizationManager.SharedInstance().getLocalizedString(contextGoalDesc);
      m_lowEndHolder.SetActive(false);
      m_highEndHolder.SetActive(true);
    }
  }

  // scale all items to 0
  void ScaleItemsToZero()
  {
    // All three slots are zeroed, hidden ones included, so that each tween in AnimatePopUp starts
    // from nothing.
    m_mainSprite[0].transform.localScale = new Vector3(0f, 0f, 0f);
    m_mainSprite[1].transform.localScale = new Vector3(0f, 0f, 0f);
    m_mainSprite[2].transform.localScale = new Vector3(0f, 0f, 0f);
    m_itemPanel.localScale = new Vector3(0f, 0f, 0f);
    m_buttonTryAgain.localScale = new Vector3(0f, 0f, 0f);
  }

  // pop-up animation
  void AnimatePopUp()
  {
    //This will send an event for Level Fail
    RYAnalyticsEventManager.SharedInstance().LevelOverEvents(RYGamePlayer.SharedInstance().CURRENT_LEVEL, false, "Out of Moves", RYGamePlayer.SharedInstance().IS_NEAR_MISS);
    // The level-over analytics event with the near-miss flag is sent just before this. Panel,
    // icons and button pop in staggered, with OutBack overshoot: the panel from 0.1 s over 0.5 s,
    // the icons at 0.2, 0.3 and 0.4 s, and the button with the last icon; everything is full size
    // by 0.6 s.
    m_itemPanel.DOScale(Vector3.one, 0.5f).SetDelay(0.1f).SetEase(Ease.OutBack);
    m_mainSprite[0].transform.DOScale(Vector3.one, 0.2f).SetDelay(0.2f).SetEase(Ease.OutBack);
    m_mainSprite[1].transform.DOScale(Vector3.one, 0.2f).SetDelay(0.3f).SetEase(Ease.OutBack);
    m_mainSprite[2].transform.DOScale(Vector3.one, 0.2f).SetDelay(0.4f).SetEase(Ease.OutBack);
    m_buttonTryAgain.DOScale(Vector3.one, 0.2f).SetDelay(0.4f).SetEase(Ease.OutBack);
  }

  /// <summary>
  /// All recipe goals share one icon in slot 0, and each other goal takes the next free slot, so
  /// the goal list may produce at most three icons. The count of filled slots then sets the
  /// horizontal spacing.
  /// </summary>
  void updateGoals()
  {
    // Update goal sprites and images here.
    List<GoalDetail> goalDetails = RYGamePlayer.SharedInstance().GOAL_DETAILS;

    // Set the sprite renderers of all the goals to inactive.
    for (int i = 0; i < 3; i++)
    {
      m_mainSprite[i].gameObject.SetActive(false);
    }

    // Counts the goals shown so far; used as the index of the sprites array.
    int sprIndex = 0;

    // Sums the remaining counts of all recipe goals. Example: two recipe goals with counts 0 and 2
    // give 2, so the shared icon gets the not-done check; only a total of 0 shows it as done.
    int totalRecipeGoals = 0;
    bool haveRecipeGoal = false;
    for (int i = 0; i < goalDetails.Count; i++)
    {
      if (goalDetails[i].GOAL_TYPE == GoalType.eRecipe)
      {
        haveRecipeGoal = true;
        totalRecipeGoals += goalDetails[i].COUNT;
      }
    }

    if (haveRecipeGoal == true)
    {
      m_mainSprite[0].gameObject.SetActive(true);
      // The shared recipe icon always uses subtype 0, whatever the recipe goals' own subtypes are.
      m_mainSprite[0].sprite = RYCellDisplayManager.SharedInstance().getGoalSprites(GoalType.eRecipe, 0, RYGridConfigManger.Instance().getCurrentLevelIngredientSet());
      sprIndex++;
      if (totalRecipeGoals == 0)
      {
        m_goalDoneCheckSprite[0].sprite = m_goalDoneCheck;
      }
      else
      {
        m_goalDoneCheckSprite[0].sprite = m_goalNotDoneCheck;
      }
    }

    // Second pass over the list; recipe goals are skipped because the first pass already gave them
    // slot 0.
    for (int i = 0; i < goalDetails.Count; i++)
    {
      if (goalDetails[i].GOAL_TYPE != GoalType.eRecipe)
      {
        // Set the goal active.
        m_mainSprite[sprIndex].gameObject.SetActive(true);

        // Get the sprite for this particular goal.
        m_mainSprite[sprIndex].sprite = RYCellDisplayManager.SharedInstance().getGoalSprites(goalDetails[i].GOAL_TYPE, goalDetails[i].SubType, RYGridConfigManger.Instance().getCurrentLevelIngredientSet());

        // Done check
        int goalCount = goalDetails[i].COUNT;
        if (goalCount == 0)
        {
          m_goalDoneCheckSprite[sprIndex].sprite = m_goalDoneCheck;
        }
        else
        {
          m_goalDoneCheckSprite[sprIndex].sprite = m_goalNotDoneCheck;
        }

        sprIndex++;
      }
    }

    //Adjust the Positions according to the number of goals...
    if (sprIndex == 3)
    {
      // Three icons sit at x -170, 0 and 170; each keeps its own y.
      m_mainSprite[0].transform.localPosition = new Vector3(-170.0f, m_mainSprite[0].transform.localPosition.y, 0);
      m_mainSprite[1].transform.localPosition = new Vector3(0.0f, m_mainSprite[1].transform.localPosition.y, 0);
      m_mainSprite[2].transform.localPosition = new Vector3(170.0f, m_mainSprite[2].transform.localPosition.y, 0);
    }
    else if (sprIndex == 2)
    {
      // Two icons sit at x -100 and 100, and the third slot is hidden. With no icons at all, every
      // slot stays hidden from the first loop.
      m_mainSprite[0].transform.localPosition = new Vector3(-100.0f, m_mainSprite[0].transform.localPosition.y, 0);
      m_mainSprite[1].transform.localPosition = new Vector3(100.0f, m_mainSprite[1].transform.localPosition.y, 0);
      m_mainSprite[2].gameObject.SetActive(false);
    }
    else if (sprIndex == 1)
    {
      // A single icon is centred at x 0.
      m_mainSprite[0].transform.localPosition = new Vector3(0.0f, m_mainSprite[0].transform.localPosition.y, 0);
      m_mainSprite[1].gameObject.SetActive(false);
      m_mainSprite[2].gameObject.SetActive(false);
    }
  }

  /// <summary>
  /// Tutorials are closed before InitializeScreen so that CheckForTutorial can start a new one, and
  /// the base entry handling runs last.
  /// </summary>
  public override void OnDialogueEntryAnimationStarted()
  {
    // Remove the blocker if there is one present.
    RYUserInterfaceManager.SharedInstance().mTutorials.CloseTutorials();

    // Initialize this screen.
    InitializeScreen();

    // Call the base class.
    base.OnDialogueEntryAnimationStarted();
  }

  // button click: try again
  public void OnClickTryAgain()
  {
    // Every exception in this handler is caught and only logged, with a message that names
    // NullReferenceException whatever the real type is; the screen then stays open.
    try
    {
      RYSoundManager.SharedInstance().PlaySFX(AudioClips.sx_ui_default_tap_01);

      //For Tutorial
      if (RYTutorialManager.SharedInstance().CURRENT_TUTORIAL != null)
      {
        // Tutorial 407 is marked done and its button is returned to the saved parent and index;
        // any other running tutorial is simply ended.
        if (RYTutorialManager.SharedInstance().CURRENT_TUTORIAL.TUTORIAL_ID == 407)
        {
          RYTutorialManager.SharedInstance().TriggerCurrentTutorialExecuted();
          //Restore the Try Again Button to original parent
          m_buttonTryAgain.transform.SetParent(m_chefUpgradeButtonParent);
          m_buttonTryAgain.transform.SetSiblingIndex(m_chefUpgradeButtonSiblingIndex);
        }
        else
          RYTutorialManager.SharedInstance().EndTutorial();
      }

      //Will Open Special Event Screen Directly
      if (RYSpecialEventManager.SharedInstance().IS_SPECIAL_EVENT_SCREEN)
      {
        // CAN_AUTO_OPEN is raised before OnBackButtonClick, which goes to the special event screen
        // while IS_SPECIAL_EVENT_SCREEN is set; the early return skips the sound clear below, but
        // OnBackButtonClick clears sounds itself.
        RYSpecialEventManager.SharedInstance().CAN_AUTO_OPEN = true;
        OnBackButtonClick();
        return;
      }
      else
      {
        // With enough energy the game scene is reset and shown again with the FromTryAgainScreen
        // parameter; otherwise the lives pop-up opens.
        if (RYEnergyController.SharedInstance().HasSufficientEnergy())
        {
          RYRemyExtraDataHolderManager.SharedInstance().IS_TRY_AGAIN_CLICK = true;
          RYGameSceneManager.SharedInstance().ResetGameScene(true);
          RYGamePlayer.SharedInstance().CURRENT_LEVEL = RYGamePlayer.SharedInstance().CURRENT_LEVEL;
          Dictionary<string, int> paramDict = new Dictionary<string, int>();
          paramDict.Add("FromTryAgainScreen", 0);
          RYUserInterfaceManager.SharedInstance().DisplayUserInterface(UserInterfaceStates.GameScene, paramDict);
        }
        else
        {
          // The failed level and the fail-quit flag are recorded before the lives pop-up opens;
          // InitializeScreen and OnBackButtonClick clear the flag again.
          RYEnergyController.SharedInstance().LAST_LEVEL_FAIL_QUIT = RYGamePlayer.SharedInstance().CURRENT_LEVEL;
          RYEnergyController.SharedInstance().IS_LEVEL_FAIL_QUIT = true;
          RYUserInterfaceManager.SharedInstance().DisplayUserInterface(UserInterfaceStates.GetMoreLivesPopUp, null);
        }
      }
      RYSoundManager.SharedInstance().CleareAllSFX();

    }
    catch (Exception)
    {
      RYUtilities.LogText("Remy : Unity Reporting : RYUIScreenLevelFailed : OnClickTryAgain : NullReferenceException");
    }
  }

  // back button click: World Select
  public override void OnBackButtonClick()
  {
    // A tutorial on screen or a transition already under way blocks this handler.
    if (m_isTutorialRunning || m_isUICloseAnimationRunning)
      return;

    m_isUICloseAnimationRunning = true;

    RYEnergyController.SharedInstance().IS_LEVEL_FAIL_QUIT = false;
    RYGamePlayer.SharedInstance().SetShowLoadingPrecentage(false);
    RYUserInterfaceManager.SharedInstance().SetCommonSplashActive(true);
    // The scene reset, the tap sound and the move to the special event screen or level map all run
    // only in the completion callback of this 0.2 s tween, which acts as a delay.
    transform.DOLocalMoveZ(transform.position.z, 0.2f).OnComplete(delegate
    {

      RYGameSceneManager.SharedInstance().ResetGameScene(false);

      RYSoundManager.SharedInstance().PlaySFX(AudioClips.sx_ui_default_tap_01);

      if(RYSpecialEventManager.SharedInstance().IS_SPECIAL_EVENT_SCREEN)
      {
        RYUserInterfaceManager.SharedInstance().DisplayUserInterface(UserInterfaceStates.SpecialEventScreen);
      }
      else
      { RYUserInterfaceManager.SharedInstance().DisplayUserInterface(UserInterfaceStates.LevelMap); }
    });

    // Runs at once, before the callback, so the tap sound played inside the callback is not
    // cleared.
    RYSoundManager.SharedInstance().CleareAllSFX();

  }

  #region TUTORIAL_FLOW_BLOCK

  /// <summary>
  /// A tutorial is considered only on the first failure of this level with no replays; only
  /// tutorial 407 of the chef evolve and upgrade type is handled, and any other tutorial started
  /// here stays current.
  /// </summary>
  void CheckForTutorial()
  {

    if (RYUserConfigManager.SharedInstance().getFailedAttemptCountForLevel(RYGamePlayer.SharedInstance().CURRENT_LEVEL) == 1 && RYUserConfigManager.SharedInstance().getReplayCount(RYGamePlayer.SharedInstance().CURRENT_LEVEL) == 0)
    {
      RYTutorialManager.SharedInstance().InitiateTutorialForLevel(this.UI_STATE, RYGamePlayer.SharedInstance().CURRENT_LEVEL);
      RYTutorialDetail tut = RYTutorialManager.SharedInstance().CURRENT_TUTORIAL;
      if (tut != null)
      {
        if (tut.TUTORIAL_TYPE == TutorialType.eChefEvolvAndUpgradeTutorial)//If it all the Chef Evolve conditions are met start the Chef Upgrade Tutorial
        {
          // Here if Tutorial ID is 407 that mean its the  Chef Redirect to Evolve Tutorial
          if (tut.TUTORIAL_ID == 407)
          {
            // Both of Bob's levels are read, and the fail and replay counts are checked again: the
            // tutorial runs only at evolve level 2 or lower with upgrade level 0, and otherwise it
            // is ended.
            int level = RYUserConfigManager.SharedInstance().GetChefEvolveLevel(ChefType.eBob);
            int levl = RYUserConfigManager.SharedInstance().GetChefUpgradeLevel(ChefType.eBob);

            if (level <= 2 && levl == 0 && RYUserConfigManager.SharedInstance().getFailedAttemptCountForLevel(RYGamePlayer.SharedInstance().CURRENT_LEVEL) == 1 && RYUserConfigManager.SharedInstance().getReplayCount(RYGamePlayer.SharedInstance().CURRENT_LEVEL) == 0)
            {
              // The flag blocks the back button, and the button's parent and index are saved
              // before the coroutine moves it.
              m_isTutorialRunning = true;
              RYTutorialManager.SharedInstance().DisplayTheCurrentTutorial();
              RYUserInterfaceManager.SharedInstance().mTutorials.EnableOverlay(1);
              SetUpChefUpgradeButtonTut();
              StartCoroutine(tutorialDisplayEvolve());
            }
            else
            {
              RYTutorialManager.SharedInstance().EndTutorial();
            }
          }
        }
      }

    }
  }

  /// <summary>
  /// Saves where the Try Again button sits so OnClickTryAgain can put it back after tutorial 407.
  /// </summary>
  void SetUpChefUpgradeButtonTut()
  {
    m_chefUpgradeButtonParent = m_buttonTryAgain.transform.parent;
    m_chefUpgradeButtonSiblingIndex = m_buttonTryAgain.transform.GetSiblingIndex();
  }

  IEnumerator tutorialDisplayEvolve()
  {
    // Waits 1 s, which is after every pop-up tween has ended at 0.6 s, before moving the button.
    yield return new WaitForSeconds(1.0f);
    // The button moves under the tutorial layer's transform and stays there until OnClickTryAgain
    // restores it.
    m_buttonTryAgain.SetParent(RYUserInterfaceManager.SharedInstance().mTutorials.transform);


    // Plays the tutorial hand animation at (0, -500, 0) with the chef evolve element type.
    RYUserInterfaceManager.SharedInstance().mTutorials.AnimateHand(new Vector3(0, -500f, 0), TutorialHandAnimElements.eChefEvolvChangeBtnTeamSelection);
  }

  #endregion TUTORIAL_FLOW_BLOCK
}
