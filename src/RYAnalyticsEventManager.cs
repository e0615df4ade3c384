/*
 * Sends game events to several analytics back ends: most public methods build a level label, read
 * counts from game singletons such as RYUserConfigManager and RYGamePlayer, and pass the event to
 * RYdeltaDNAManager, RYApsalarEventsManager, RYLocalyticsManager and, for economy and engagement
 * weights, RYRobinHoodEventManager. SharedInstance creates one component lazily and runs
 * Initialize. Initialize migrates stored purchase status, records the install date and resumes the
 * attribution upload. PlayerPrefs keys act as small state machines that carry progress across
 * launches. The private levelComplted field is scratch state that most methods rewrite, so a
 * nested call replaces it before its caller reads it again.
 */
using DeltaDNA;
using ZaldaLia.ClanSystem;
using Remy;
using Remy.UserInterface;
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using Page = Remy.UserInterface.UserInterfaceStates;

/// <summary>
/// usage : to register analytic events
/// </summary>
public class RYAnalyticsEventManager : MonoBehaviour
{
    public RYAnalyticsEventManager()
    {

    }

    /// <summary>
    /// Lazily set singleton. It stays null until the first SharedInstance call creates the
    /// GameObject, and Initialize runs only from that call.
    /// </summary>
    static RYAnalyticsEventManager mGlobalRef;
    /// <summary>
    /// Name of the last pack bought through either purchase handler in this run. It is not stored
    /// in PlayerPrefs, so after a restart GetPackPurchased returns "not_set" until the next
    /// purchase.
    /// </summary>
    private string m_packPurchased = "not_set";
    /// <summary>
    /// Scratch label such as "Level_007" or "&lt;event&gt;_Level_007". Most methods rebuild it
    /// first and the calls that follow read it, so a nested source or sink call overwrites it.
    /// </summary>
    private string levelComplted;
    /// <summary>
    /// PlusFiveMovesPurchased sets this flag and LevelCompleteOnceEvent reports it. Both that
    /// method and LevelBeginEvent clear it, so it covers only the current level attempt.
    /// </summary>
    private bool m_isOutOfMovesPurchased = false;


    /// <summary>
    /// Download and upgrade diagnostics are written from outside this class, and ResetLogValues
    /// clears them together.
    /// </summary>
    public int totalFilesDownloaded = 0;
    public bool isFingerPrintDownloaded = false;
    public string filesDownloadedNames = "Not set";
    /// <summary>
    /// Set from outside when the chef team changes. LevelOverEvents reports it, adds a
    /// team_Selection weight outside special events, and then clears it.
    /// </summary>
    public bool m_isChefTeamChanged = false;
    public bool isVersionUpgradeServerEnabled = false;
    public bool isVersionUpgradeLocalEnabled = false;
    public bool isFreeOffers = false;
    /// <summary>
    /// True while an attribution coroutine is waiting for the user ID or for the server callback.
    /// SetAttributionDataWhenOnline checks it so that a second upload does not run in parallel.
    /// </summary>
    bool m_isSendingAttrDataToServer = false;

    /// <summary>
    /// Inits the reference.
    /// </summary>
    /// <returns>The reference.</returns>
    public static RYAnalyticsEventManager SharedInstance()
    {
        // The first call builds a child GameObject, attaches this component and runs Initialize,
        // and later calls return the same instance. Initialize must run before any method that
        // parses the stored install date.
        if (mGlobalRef == null)
        {
            // The returned controller's transform becomes the parent, so it must not be null when
            // the first call happens.
            GameObject inParentGO = RYUtilityManagerController.GetController();
            GameObject rootObj = new GameObject("RYAnalyticsEventManager");
            rootObj.transform.SetParent(inParentGO.transform);
            mGlobalRef = rootObj.AddComponent<RYAnalyticsEventManager>();
            mGlobalRef.Initialize();
        }
        return mGlobalRef;
    }

    /// <summary>
    /// Clears the download and version-upgrade diagnostics. filesDownloadedNames becomes an empty
    /// string rather than its initial "Not set".
    /// </summary>
    public void ResetLogValues()
    {
        isFingerPrintDownloaded = false;
        isVersionUpgradeServerEnabled = false;
        isVersionUpgradeLocalEnabled = false;
        isFreeOffers = false;
        totalFilesDownloaded = 0;
        filesDownloadedNames = string.Empty;
    }
    /// <summary>
    /// Runs once for each created instance, in this order: seed first-launch keys, migrate stored
    /// purchase totals into RYUserConfigManager, record the open date, create the provider
    /// singletons, then resume the attribution upload from its stored step.
    /// </summary>
    private void Initialize()
    {
        m_isSendingAttrDataToServer = false;

        // Runs only on a fresh install, where the absent key reads 0. Attribution starts at step
        // 10, and the launch time is stored as a DateTime binary string that every
        // days-since-install calculation later parses. The splash state then moves to 1.
        if (PlayerPrefs.GetInt("Analytics_FirstLaunch", 0) == 0)
        {
            PlayerPrefs.SetInt("Analytics_AttributionDataSent", 10);
            PlayerPrefs.SetString("Analytics_FirstLaunchDate", DateTime.Now.ToBinary().ToString());
            PlayerPrefs.SetInt("Analytics_FirstLaunch", 1);
        }
        //check is old user(before in app)
        if (PlayerPrefs.GetInt("Analytics_OldUsers", 0) == 0)
        {
            //set whale status
            if (PlayerPrefs.HasKey("Analytics_IAPTotalCost"))
            {
                // Migration step 0 copies any stored lifetime cost and purchase count into
                // RYUserConfigManager, using 0 when a key is absent. It then derives the payer
                // tier from the cost.
                RYUserConfigManager.SharedInstance().SetIAPCostStatus(PlayerPrefs.GetFloat("Analytics_IAPTotalCost"));
            }
            else
            {
                RYUserConfigManager.SharedInstance().SetIAPCostStatus(0.0f);
            }

            // set payer status
            if (PlayerPrefs.HasKey("Analytics_IAPCount"))
            {
                RYUserConfigManager.SharedInstance().SetIAPCount(PlayerPrefs.GetInt("Analytics_IAPCount"));
            }
            else
            {
                RYUserConfigManager.SharedInstance().SetIAPCount(0);
            }
            float inCost = RYUserConfigManager.SharedInstance().GetIAPCostStatus();
            string strPayerTpe;

            // Every threshold uses a strict comparison. A total of exactly 300 is Whales, exactly
            // 10 is Dolphins and exactly 3 is Minnows. Only 0 or less is Non_Payer; for example,
            // 5.99 gives Dolphins.
            if (inCost > 300f)
            {
                strPayerTpe = "Super_Whales";
            }
            else if (inCost > 10f)
            {
                strPayerTpe = "Whales";
            }
            else if (inCost > 3f)
            {
                strPayerTpe = "Dolphins";
            }
            else if (inCost > 0f)
            {
                strPayerTpe = "Minnows";
            }
            else
            {
                strPayerTpe = "Non_Payer";
            }

            RYUserConfigManager.SharedInstance().SetPayerStatus(strPayerTpe);
            // Advancing to 1 makes the next block run straight away in this same call.
            PlayerPrefs.SetInt("Analytics_OldUsers", 1);
        }

        //set previous iAP for show offer dialog after 1st in offer pack
        if (PlayerPrefs.GetInt("Analytics_OldUsers", 0) == 1)
        {
            // set payer status
            if (PlayerPrefs.HasKey("Analytics_IAPCount"))
            {
                // Migration step 1 reloads the stored purchase count and then moves to 2, after
                // which neither migration block runs again.
                RYUserConfigManager.SharedInstance().SetIAPCount(PlayerPrefs.GetInt("Analytics_IAPCount"));
            }
            else
            {
                RYUserConfigManager.SharedInstance().SetIAPCount(0);
            }
            PlayerPrefs.SetInt("Analytics_OldUsers", 2);
        }
        // logging out the time when the app was started for the first time - a common log for all analytics
        if (!PlayerPrefs.HasKey("Localytics_UserOpenGameDate"))
        {
            // Written once and never overwritten. It stores midnight of the first-open day in
            // binary form.
            PlayerPrefs.SetString("Localytics_UserOpenGameDate", DateTime.Now.Date.ToBinary().ToString());
        }

        RYApsalarEventsManager.SharedInstance();
        RYLocalyticsManager.SharedInstance();
        RYdeltaDNAManager.SharedInstance();
        // Step 10 means nothing was sent yet, and 11 means the provider got the ID but the server
        // did not confirm. Step 12 means done. Any other value, including an unset key, starts
        // nothing.
        if (PlayerPrefs.GetInt("Analytics_AttributionDataSent", 0) == 10)
        {
            StartCoroutine(SendAttributionData());
        }
        else if (PlayerPrefs.GetInt("Analytics_AttributionDataSent", 0) == 11)
        {
            StartCoroutine(SendAttributionDataToServer());
        }
    }

   
    /// <summary>
    /// Waits 2 seconds and then polls for the deltaDNA user ID. When the ID is empty it starts a
    /// fresh copy of itself, so it retries every 2 seconds until an ID appears, and the busy flag
    /// stays true throughout.
    /// </summary>
    IEnumerator SendAttributionData()
    {
        m_isSendingAttrDataToServer = true;
        yield return new WaitForSeconds(2f);
        string ddnaUserID = RYdeltaDNAManager.SharedInstance().GetDDNAUserID();
        if (!String.IsNullOrEmpty(ddnaUserID))
        {
            // Moves to step 11 and stores an attempt count of 1 before the server request. A
            // failed or interrupted request is later resumed by SendAttributionDataToServer, which
            // does not resend to RYApsalarEventsManager.
            RYApsalarEventsManager.SharedInstance().SendAttributionData(ddnaUserID);
            PlayerPrefs.SetInt("Analytics_AttributionDataSent", 11);
            PlayerPrefs.SetInt("Analytics_AttributionDataSentCount", 1);

            RYServerInterface.SharedInstance().SendDDNAIDtoServer(ddnaUserID, 1, delegate (RYServerResponse response)
            {
                // Only a successful response reaches step 12; on failure the step stays 11. The
                // busy flag is cleared in both cases, so SetAttributionDataWhenOnline can start a
                // retry.
                if (response.m_status == eResponseStatus.Success)
                {
                    PlayerPrefs.SetInt("Analytics_AttributionDataSent", 12);
                }
                m_isSendingAttrDataToServer = false;
            });
        }
        else
        {
            StartCoroutine(SendAttributionData());
        }
    }
    /// <summary>
    /// Repeats only the server part of step 11. The stored attempt count, which defaults to 1, is
    /// incremented and sent, so the first retry sends 2 and the next sends 3.
    /// </summary>
    IEnumerator SendAttributionDataToServer()
    {
        m_isSendingAttrDataToServer = true;
        yield return new WaitForSeconds(2f);
        string ddnaUserID = RYdeltaDNAManager.SharedInstance().GetDDNAUserID();
        if (!String.IsNullOrEmpty(ddnaUserID))
        {
            int count = PlayerPrefs.GetInt("Analytics_AttributionDataSentCount", 1);
            count++;
            PlayerPrefs.SetInt("Analytics_AttributionDataSentCount", count);
            RYServerInterface.SharedInstance().SendDDNAIDtoServer(ddnaUserID, count, delegate (RYServerResponse response)
            {
                if (response.m_status == eResponseStatus.Success)
                {
                    PlayerPrefs.SetInt("Analytics_AttributionDataSent", 12);
                }
                m_isSendingAttrDataToServer = false;
            });
        }
        else
        {
            // Uses the same 2-second polling as SendAttributionData while the user ID is still
            // empty, and does not increment the count until an ID exists.
            StartCoroutine(SendAttributionDataToServer());
        }
    }

    /// <summary>
    /// Entry point for regaining connectivity. It retries only from step 11 and only when no
    /// attribution coroutine is already running.
    /// </summary>
    public void SetAttributionDataWhenOnline()
    {
        if (PlayerPrefs.GetInt("Analytics_AttributionDataSent", 0) == 11 && !m_isSendingAttrDataToServer)
        {
            StartCoroutine(SendAttributionDataToServer());
        }
    }

    /// <summary>
    /// Sends each splash stage once per install, using the first-launch key as a state. A not-done
    /// call at state 1 sends the loading start and launch language, then moves to 2. A done call at
    /// state 2 sends the finish and moves to 3. Calls in any other state or order do nothing.
    /// </summary>
    public void SplashLoadingOnce(bool isDoneLoading)
    {
        if (!isDoneLoading && PlayerPrefs.GetInt("Analytics_FirstLaunch", 0) == 1)
        {
            RYdeltaDNAManager.SharedInstance().SplashLoadingOnce(isDoneLoading);
            SendCurrentLanguageSelected(false);
            PlayerPrefs.SetInt("Analytics_FirstLaunch", 2);
        }
        if (isDoneLoading && PlayerPrefs.GetInt("Analytics_FirstLaunch", 0) == 2)
        {
            RYdeltaDNAManager.SharedInstance().SplashLoadingOnce(isDoneLoading);
            
            PlayerPrefs.SetInt("Analytics_FirstLaunch", 3);
        }
    }
    
    public void StarsSinkByLevel(long amount, string fromLocation)
    {
        // Labels the next level to play: with 4 completed levels this gives "Level_005". D3 only
        // pads to at least three digits, so 1234 completed levels give "Level_1235".
        levelComplted = "Level_" + (RYUserConfigManager.SharedInstance().LevelProgress.Count + 1).ToString("D3");
        // Log for Universal Events Start
        RYdeltaDNAManager.SharedInstance().StarsSinkByLevel(amount, fromLocation, levelComplted);
        RYApsalarEventsManager.SharedInstance().StarsSinkByLevel(fromLocation, levelComplted);
        RYLocalyticsManager.SharedInstance().StarsSinkByLevel(amount, fromLocation, levelComplted);
        // Log for Universal Events End
        //robinhood analytics
        RYRobinHoodEventManager.SharedInstance().SinksSorcesEvent(RobinhoodCurrencyType.eStars, RobinhoodSinksSorces.eSinks, amount);
    }

    /// <summary>
    /// Unlike the sink methods, this one takes its level label from the caller. Amounts of zero or
    /// less skip the three providers but still reach RYRobinHoodEventManager.
    /// </summary>
    public void StarsSourceByLevel(int amount, string fromLocation, string levelCompltedAt)
    {
        if (amount > 0)
        {
            // Log for Universal Events Start
            RYdeltaDNAManager.SharedInstance().StarsSourceByLevel(amount, fromLocation, levelCompltedAt);
            RYApsalarEventsManager.SharedInstance().StarsSourceByLevel(fromLocation, levelCompltedAt);
            RYLocalyticsManager.SharedInstance().StarsSourceByLevel(amount, fromLocation, levelCompltedAt);
            // Log for Universal Events End
        }
        //robinhood analytics
        RYRobinHoodEventManager.SharedInstance().SinksSorcesEvent(RobinhoodCurrencyType.eStars, RobinhoodSinksSorces.eSource, amount);
    }

    public void GoldSinkByLevel(int amount, string fromLocation)
    {
        // Gold sinks always report the next level number, even on special-event screens.
        levelComplted = "Level_" + (RYUserConfigManager.SharedInstance().LevelProgress.Count + 1).ToString("D3");

        // Log for Universal Events Start
        RYdeltaDNAManager.SharedInstance().GoldSinkByLevel(amount, fromLocation, levelComplted);
        RYApsalarEventsManager.SharedInstance().GoldSinkByLevel(fromLocation, levelComplted);
        RYLocalyticsManager.SharedInstance().GoldSinkByLevel(amount, fromLocation, levelComplted);
        // The engagement weight depends on what the gold bought: early chef purchase scales with
        // the level, level skip is 20, extra moves is 10, in-game booster is 5 and anything else
        // is 2. The early-chef, level-skip and booster checks are substring matches, while "Extra
        // Moves" must match exactly.
        if (fromLocation.Contains("Early_Chef_Purchase_"))
        {
            // Adds one step per hundred levels. With 98 completed, the next level is 99, 99/100 is
            // 0, and the weight is 15. With 149 completed, 150/100+1 is 2, giving 30.
            int multiVal = ((RYUserConfigManager.SharedInstance().LevelProgress.Count + 1)/100) + 1;
            RYRobinHoodEventManager.SharedInstance().GameLearningEvent(fromLocation, RobinHoodGameActivityType.ePayer, multiVal * 15);
        }
        else if (fromLocation.Contains("skip_level_"))
        {
            RYRobinHoodEventManager.SharedInstance().GameLearningEvent(fromLocation, RobinHoodGameActivityType.ePayer, 20);
        }
        else if (string.Equals("Extra Moves", fromLocation))
        {
            RYRobinHoodEventManager.SharedInstance().GameLearningEvent(fromLocation, RobinHoodGameActivityType.ePayer, 10);
        }
        else if (fromLocation.Contains("InGameBooster_Purchase_"))
        {
            RYRobinHoodEventManager.SharedInstance().GameLearningEvent(fromLocation, RobinHoodGameActivityType.ePayer, 5);
        }
        else
        {
            RYRobinHoodEventManager.SharedInstance().GameLearningEvent(fromLocation, RobinHoodGameActivityType.ePayer, 2);
        }
        // Every gold spend is also recorded as a gold sink, after the weighted learning event.
        RYRobinHoodEventManager.SharedInstance().SinksSorcesEvent(RobinhoodCurrencyType.eGold, RobinhoodSinksSorces.eSinks, amount);
        // Log for Universal Events End
    }
   

    /// <summary>
    /// Only RYdeltaDNAManager receives chef unlocks, together with the next-level label.
    /// </summary>
    public void ChefUnlocked(int inChefId, string inUnlockMode)
    {
        levelComplted = "Level_" + (RYUserConfigManager.SharedInstance().LevelProgress.Count + 1).ToString("D3");

        RYdeltaDNAManager.SharedInstance().ChefUnlocked(inChefId, inUnlockMode, levelComplted);
    }

    public void GoldSourceByLevel(int amount, string fromLocation)
    {
        // On a special-event screen the label uses the event name and the completed count without
        // +1, so 7 completed gives "<event>_Level_007". Otherwise the label is "Level_008".
        if (RYSpecialEventManager.SharedInstance().IS_SPECIAL_EVENT_SCREEN)
        {
            string eventName = RYSpecialEventDetailManager.SharedInstance().GetDataFromParam(SpecialEventParam.eEventName).ToString();
            levelComplted = string.Format("{0}_Level_{1}", eventName, RYUserConfigManager.SharedInstance().LevelProgress.Count.ToString("D3"));
        }
        else
        {
            levelComplted = "Level_" + (RYUserConfigManager.SharedInstance().LevelProgress.Count + 1).ToString("D3");
        }

        // Log for Universal Events Start
        RYdeltaDNAManager.SharedInstance().GoldSourceByLevel(amount, fromLocation, levelComplted);
        // This provider receives only the location and label, not the amount.
        RYApsalarEventsManager.SharedInstance().GoldSourceByLevel(fromLocation, levelComplted);
        RYLocalyticsManager.SharedInstance().GoldSourceByLevel(amount, fromLocation, levelComplted);
        // Log for Universal Events End

        //robinhood analytics
        RYRobinHoodEventManager.SharedInstance().SinksSorcesEvent(RobinhoodCurrencyType.eGold, RobinhoodSinksSorces.eSource, amount);
    }

    /// <summary>
    /// Only RYdeltaDNAManager receives lives sources, and its argument order puts the level before
    /// the source.
    /// </summary>
    public void LivesSourceByLevel(int amount, string fromSource)
    {
        levelComplted = "Level_" + (RYUserConfigManager.SharedInstance().LevelProgress.Count + 1).ToString("D3");

        // Log for Universal Events Start
        RYdeltaDNAManager.SharedInstance().LivesSourceByLevel(amount, levelComplted, fromSource);
        // Log for Universal Events End
        
    }

    /// <summary>
    /// Each social method sends the same next-level label to the three providers and a fixed social
    /// weight to RYRobinHoodEventManager: login 2, share 2, invite 5 and gift 3.
    /// </summary>
    public void FacebookLogin()
    {
        levelComplted = "Level_" + (RYUserConfigManager.SharedInstance().LevelProgress.Count + 1).ToString("D3");

        // Log for Universal Events Start
        RYdeltaDNAManager.SharedInstance().FacebookLogin(levelComplted);
        RYApsalarEventsManager.SharedInstance().FacebookLogin(levelComplted);
        RYLocalyticsManager.SharedInstance().FacebookLogin(levelComplted);
        // Log for Universal Events End

        //robinhood analytics
        RYRobinHoodEventManager.SharedInstance().GameLearningEvent("FB_Login", RobinHoodGameActivityType.eSocial, 2);
    }

    /// <summary>
    /// The share location doubles as the learning-event name, so each share spot is weighted under
    /// its own name.
    /// </summary>
    public void FacebookShare(string shareLocation)
    {
        levelComplted = "Level_" + (RYUserConfigManager.SharedInstance().LevelProgress.Count + 1).ToString("D3");

        // Log for Universal Events Start
        RYdeltaDNAManager.SharedInstance().FacebookShare(levelComplted, shareLocation);
        RYApsalarEventsManager.SharedInstance().FacebookShare(shareLocation, levelComplted);
        RYLocalyticsManager.SharedInstance().FacebookShare(shareLocation, levelComplted);
        // Log for Universal Events End

        //robinhood analytics
        RYRobinHoodEventManager.SharedInstance().GameLearningEvent(shareLocation, RobinHoodGameActivityType.eSocial, 2);
    }

    public void FacebookInvite()
    {
        levelComplted = "Level_" + (RYUserConfigManager.SharedInstance().LevelProgress.Count + 1).ToString("D3");

        // Log for Universal Events Start
        RYdeltaDNAManager.SharedInstance().FacebookInvite(levelComplted);
        RYApsalarEventsManager.SharedInstance().FacebookInvite(levelComplted);
        RYLocalyticsManager.SharedInstance().FacebookInvite(levelComplted);
        // Log for Universal Events End

        //robinhood analytics
        RYRobinHoodEventManager.SharedInstance().GameLearningEvent("invite", RobinHoodGameActivityType.eSocial, 5);
    }

    public void FacebookGiftSent()
    {
        levelComplted = "Level_" + (RYUserConfigManager.SharedInstance().LevelProgress.Count + 1).ToString("D3");

        // Log for Universal Events Start
        RYdeltaDNAManager.SharedInstance().FacebookGiftSent(levelComplted);
        RYApsalarEventsManager.SharedInstance().FacebookGiftSent(levelComplted);
        RYLocalyticsManager.SharedInstance().FacebookGiftSent(levelComplted);
        // Log for Universal Events End
        RYRobinHoodEventManager.SharedInstance().GameLearningEvent("gift sent", RobinHoodGameActivityType.eSocial, 3);
    }

    /// <summary>
    /// Only RYdeltaDNAManager and RYLocalyticsManager receive the tutorial ID.
    /// </summary>
    public void TutorialEvent(string tutorialID, string tutorialLvl)
    {
        // Log for Universal Events Start
        RYdeltaDNAManager.SharedInstance().TutorialEvent(tutorialID);
        RYLocalyticsManager.SharedInstance().TutorialEvent(tutorialID);
        // Log for Universal Events End
    }

    /// <summary>
    /// Uses the completed-level count without +1, so 12 completed levels give "Level_012". It
    /// gathers attempt, booster, journal and install-age data, sends the completion, notification
    /// state and difficulty metrics to two providers, and finally clears the out-of-moves flag.
    /// </summary>
    public void LevelCompleteOnceEvent(long score)
    {
        int inFailureCount = 0;
        if (RYSpecialEventManager.SharedInstance().IS_SPECIAL_EVENT_SCREEN)
        {
            // Special-event failure counts are stored under 10000 plus the completed count; for
            // example, 3 completed reads key 10003.
            inFailureCount = RYUserConfigManager.SharedInstance().getFailedAttemptCountForLevel(10000 + RYUserConfigManager.SharedInstance().LevelProgress.Count);
            string eventName = RYSpecialEventDetailManager.SharedInstance().GetDataFromParam(SpecialEventParam.eEventName).ToString();
            levelComplted = string.Format("{0}_Level_{1}", eventName, RYUserConfigManager.SharedInstance().LevelProgress.Count.ToString("D3"));
        }
        else
        {

            levelComplted = "Level_" + (RYUserConfigManager.SharedInstance().LevelProgress.Count).ToString("D3");
            inFailureCount = RYUserConfigManager.SharedInstance().getFailedAttemptCountForLevel(RYUserConfigManager.SharedInstance().LevelProgress.Count);

        }
           
        // Turns recorded failures into an attempt number, so 2 earlier failures make this attempt
        // 3. The maximum attempts are likewise reported one higher than the configured value.
        inFailureCount++;
        string strInFailureCount = inFailureCount.ToString();
        int iMaxAttempts = RYConfigManager.SharedInstance().getMaxAttemptsForLevel(RYGamePlayer.SharedInstance().CURRENT_LEVEL, true) + 1;

        int colorBombCount = RYGamePlayer.SharedInstance().getInGameBoosterUsedCount(VirtualPurchaseItems.eColorBomb);
        int swapperCount = RYGamePlayer.SharedInstance().getInGameBoosterUsedCount(VirtualPurchaseItems.eSwapper);
        int smasherCount = RYGamePlayer.SharedInstance().getInGameBoosterUsedCount(VirtualPurchaseItems.eSmasher);
        int plusFiveMovesPurchaseCount = RYGamePlayer.SharedInstance().TOTAL_EXTRA_MOVES_PURCHASE_COUNT;
        float duckYouFactor = RYUserConfigManager.SharedInstance().DuckYouFactorForLevel(RYGamePlayer.SharedInstance().CURRENT_LEVEL);
        float duckYouPercentage = RYUserConfigManager.SharedInstance().DuckYouPercentage(RYGamePlayer.SharedInstance().CURRENT_LEVEL);
        // Any use of a color bomb, swapper or smasher, or any bought extra moves, counts as
        // booster use. All four at 0 gives "booster_not_used".
        bool isBoosterUsed = (colorBombCount + swapperCount + smasherCount + plusFiveMovesPurchaseCount) > 0;
        // Parses the install time that Initialize stored. span.Days is padded to three digits, so
        // 5 days gives "005".
        DateTime firstLaunchDate = DateTime.FromBinary(Convert.ToInt64(PlayerPrefs.GetString("Analytics_FirstLaunchDate")));
        TimeSpan span = DateTime.Now.Subtract(firstLaunchDate);
        bool isCustomLimitApplied = RYGamePlayer.SharedInstance().IS_CUSTOM_MAX_ATTEMPTS;
        string isBoosterUsedString = isBoosterUsed ? "booster_used" : "booster_not_used";
        int noOfCompletedTask = RYJournalManager.SharedInstance().getCompletedTaskCount();
        int noOfInCompletedTask = RYJournalManager.SharedInstance().getInCompletedTaskCount();
        string journalTaskDetails = noOfCompletedTask + "_completed " + noOfInCompletedTask + "_incompleted";

        // Log for Universal Events Start
        RYdeltaDNAManager.SharedInstance().LevelCompleteEvent(levelComplted, inFailureCount, span.Days.ToString("D3"), isCustomLimitApplied, isBoosterUsedString, iMaxAttempts, score, m_isOutOfMovesPurchased, journalTaskDetails);
        RYLocalyticsManager.SharedInstance().LevelCompleteEvent(levelComplted, span.Days.ToString("D3"), strInFailureCount, isCustomLimitApplied, isBoosterUsedString, score.ToString(), m_isOutOfMovesPurchased, journalTaskDetails);

        string state;
        if (RYPushNotificationManager.isNotificationsEnabled())
        {
            state = "Enabled";
        }
        else
        {
            state = "Disabled";
        }
        // Notification permission is sampled at each completion and sent with the same level
        // label.
        RYdeltaDNAManager.SharedInstance().PushNotificationEvent(levelComplted, state);
        RYLocalyticsManager.SharedInstance().PushNotificationEvent(levelComplted, state);
        // The difficulty metrics pass the raw booster counts, plus the factor and percentage read
        // for CURRENT_LEVEL.
        RYdeltaDNAManager.SharedInstance().DuckYouFactor(levelComplted, colorBombCount, swapperCount, smasherCount, plusFiveMovesPurchaseCount, duckYouFactor, duckYouPercentage);
        RYLocalyticsManager.SharedInstance().DuckYouFactor(levelComplted, colorBombCount, swapperCount, smasherCount, plusFiveMovesPurchaseCount, duckYouFactor, duckYouPercentage);
        // Log for Universal Events End
        m_isOutOfMovesPurchased = false;
    }

    /// <summary>
    /// Sends days since install as at least three digits, parsed from the first-launch date that
    /// Initialize stores.
    /// </summary>
    public void TriggerSessionstartEvent()
    {
        DateTime firstLaunchDate = DateTime.FromBinary(Convert.ToInt64(PlayerPrefs.GetString("Analytics_FirstLaunchDate")));
        TimeSpan span = DateTime.Now.Subtract(firstLaunchDate);
        RYdeltaDNAManager.SharedInstance().TriggerSessionStartEvent(span.Days.ToString("D3"));
    }

    /// <summary>
    /// Forwards the notification ID unchanged to all three providers.
    /// </summary>
    public void TriggerLaunchByNotification(int id)
    {
        RYApsalarEventsManager.SharedInstance().TriggerLaunchByNotification(id);
        RYdeltaDNAManager.SharedInstance().TriggerLaunchByNotification(id);
        RYLocalyticsManager.SharedInstance().TriggerLaunchByNotification(id);
    }

    /// <summary>
    /// Levels the over events.
    /// </summary>
    public void LevelOverEvents(int levelNumber, bool isLevelComplete, string levelOverReson, bool isNearMiss)
    {
        // Level-over events compute install age from the same stored first-launch binary.
        long lJNowTime = Convert.ToInt64(PlayerPrefs.GetString("Analytics_FirstLaunchDate"));
        string nearMiss = isNearMiss ? "is_near_miss" : "not_near_miss";

        DateTime dt = DateTime.FromBinary(lJNowTime);
        TimeSpan span = DateTime.Now.Subtract(dt);
        // Special-event levels are numbered from 10000, so CURRENT_LEVEL 10003 becomes
        // "<event>_Level_003". Normal levels use the levelNumber argument.
        if (RYSpecialEventManager.SharedInstance().IS_SPECIAL_EVENT_SCREEN)
        {
            string eventName = RYSpecialEventDetailManager.SharedInstance().GetDataFromParam(SpecialEventParam.eEventName).ToString();
            levelComplted = string.Format("{0}_Level_{1}", eventName, (RYGamePlayer.SharedInstance().CURRENT_LEVEL - 10000).ToString("D3"));

        }
        else
        {
            levelComplted = "Level_" + levelNumber.ToString("D3");
        }

        int colorBombCount = RYGamePlayer.SharedInstance().getInGameBoosterUsedCount(VirtualPurchaseItems.eColorBomb);
        int swapperCount = RYGamePlayer.SharedInstance().getInGameBoosterUsedCount(VirtualPurchaseItems.eSwapper);
        int smasherCount = RYGamePlayer.SharedInstance().getInGameBoosterUsedCount(VirtualPurchaseItems.eSmasher);
        int plusFiveMovesPurchaseCount = RYGamePlayer.SharedInstance().TOTAL_EXTRA_MOVES_PURCHASE_COUNT;
        string isBoosterUsed = (colorBombCount + swapperCount + smasherCount + plusFiveMovesPurchaseCount) > 0 ? "booster_used" : "booster_not_used";

        // The attempt number is read under the completed-level count and incremented, so 0
        // recorded failures reports 1.
        int failureCount = RYUserConfigManager.SharedInstance().getFailedAttemptCountForLevel(RYUserConfigManager.SharedInstance().LevelProgress.Count);
        failureCount++;
        string strInFailureCount = failureCount.ToString();

        // Log for Universal Events Start
        RYdeltaDNAManager.SharedInstance().LevelOverEvent(m_isChefTeamChanged, levelNumber, levelComplted, isLevelComplete, span.Days.ToString("D3"), levelOverReson, nearMiss, isBoosterUsed, failureCount);
        // Log for Universal Events End

        if (!RYSpecialEventManager.SharedInstance().IS_SPECIAL_EVENT_SCREEN)
        {
            // Engagement weights go only to normal levels. A team change adds 5. Level over adds 3
            // below level 50 and 5 from 50 on. Moves made count once below level 100 and double
            // from 100, so 24 moves on level 120 sends 48.
            if (m_isChefTeamChanged)
            {
                RYRobinHoodEventManager.SharedInstance().GameLearningEvent("team_Selection", RobinHoodGameActivityType.eCoreLoop, 5);
            }
            if (levelNumber < 50)
            {
                RYRobinHoodEventManager.SharedInstance().GameLearningEvent("level_over", RobinHoodGameActivityType.eCoreLoop, 3);
            }
            else
            {
                RYRobinHoodEventManager.SharedInstance().GameLearningEvent("level_over", RobinHoodGameActivityType.eCoreLoop, 5);
            }
            if (levelNumber < 100)
            {
                RYRobinHoodEventManager.SharedInstance().GameLearningEvent("moves_made", RobinHoodGameActivityType.eCoreLoop, RYGamePlayer.SharedInstance().TOTAL_MOVES_MADE);
            }
            else
            {
                RYRobinHoodEventManager.SharedInstance().GameLearningEvent("moves_made", RobinHoodGameActivityType.eCoreLoop, RYGamePlayer.SharedInstance().TOTAL_MOVES_MADE * 2);
            }
        }
        // Cleared even on special-event screens, so the next level-over reports a team change only
        // if something sets the flag again.
        m_isChefTeamChanged = false;
    }

    /// <summary>
    /// Iaps the purchase done events.
    /// </summary>
    /// <param name="m_packName">M_pack name.</param>
    public void IAPPurchaseDoneEvents(string m_packName, CurrencyType inType, string storeID, float price, int itemCreditCount, string fromLocationScreen)
    {
        // Updates the stored purchase count and lifetime spend before classifying, so the tier
        // reflects this purchase. For example, a prior total of 8 plus 4.99 gives 12.99, which is
        // Whales.
        RYApsalarEventsManager.SharedInstance().IAPPurchaseDoneEvents(m_packName, inType, price);
        levelComplted = "Level_" + (RYUserConfigManager.SharedInstance().LevelProgress.Count + 1).ToString("D3");

        string strFirstIAP = "No";
        m_packPurchased = m_packName;
        int inIAPcount = RYUserConfigManager.SharedInstance().GetIAPCount();
        inIAPcount++;
        RYUserConfigManager.SharedInstance().SetIAPCount(inIAPcount);
        float inCost = RYUserConfigManager.SharedInstance().GetIAPCostStatus();
        inCost += price;
        RYUserConfigManager.SharedInstance().SetIAPCostStatus(inCost);

        // The count was already incremented, so a value of 1 means this is the first purchase.
        if (inIAPcount == 1)
        {
            strFirstIAP = "Yes";
        }

        string strPayerTpe;
        // There is no Non_Payer branch because a buyer is at least Minnows. The thresholds are
        // strict, so a total of exactly 3 is still Minnows.
        if (inCost > 300f)
        {
            strPayerTpe = "Super_Whales";
        }
        else if (inCost > 10f)
        {
            strPayerTpe = "Whales";
        }
        else if (inCost > 3f)
        {
            strPayerTpe = "Dolphins";
        }
        else
        {
            strPayerTpe = "Minnows";
        }

        RYUserConfigManager.SharedInstance().SetPayerStatus(strPayerTpe);
        string storeItemType = string.Empty;
        // Only gold bars and stars credit a currency source. Any other currency type leaves the
        // product type empty, so the IAP name becomes "_IAP".
        switch (inType)
        {
            case CurrencyType.eGoldBars:
                storeItemType = "GoldBar";
                float goldbarPrice = PlayerPrefs.GetFloat("Analytics_StarsTotalPrice", 0.0f);
                goldbarPrice = goldbarPrice + price;
                PlayerPrefs.SetFloat("Analytics_StarsTotalPrice", goldbarPrice);
                // GoldSourceByLevel rewrites levelComplted. On a special-event screen, the value
                // passed to InAppPurchased below is therefore the event-style label.
                GoldSourceByLevel(itemCreditCount, "IAP");
                break;

            case CurrencyType.eStars:
                storeItemType = "Stars";
                float starPrice = PlayerPrefs.GetFloat("Analytics_StarsTotalPrice", 0.0f);
                starPrice = starPrice + price;
                PlayerPrefs.SetFloat("Analytics_StarsTotalPrice", starPrice);
                StarsSourceByLevel(itemCreditCount, "IAP", levelComplted);
                break;
        }
        InAppPurchased(strFirstIAP, storeID, m_packName, price, strPayerTpe, levelComplted, storeItemType, itemCreditCount, storeItemType + "_IAP", fromLocationScreen);
    }


    /// <summary>
    /// Uses the same purchase accounting and tiers as IAPPurchaseDoneEvents, but one pack can
    /// credit gold, stars or both. Each currency is logged as a source only when its count is
    /// positive, and the combined count is reported as Offer_Pack.
    /// </summary>
    public void OfferPackPurchaseDoneEvents(string m_packName, string storeID, float price, int goldBarCreditCount, int starsCreditCount)
    {
        bool goldBarAvailable = goldBarCreditCount > 0;
        bool starAvailable = starsCreditCount > 0;
        RYApsalarEventsManager.SharedInstance().OfferPackPurchaseDoneEvents(m_packName, goldBarAvailable, starAvailable, price);
        levelComplted = "Level_" + (RYUserConfigManager.SharedInstance().LevelProgress.Count + 1).ToString("D3");

        string strFirstIAP = "No";
        m_packPurchased = m_packName;
        int inIAPcount = RYUserConfigManager.SharedInstance().GetIAPCount();
        inIAPcount++;
        RYUserConfigManager.SharedInstance().SetIAPCount(inIAPcount);
        float inCost = RYUserConfigManager.SharedInstance().GetIAPCostStatus();
        inCost += price;
        RYUserConfigManager.SharedInstance().SetIAPCostStatus(inCost);

        if (inIAPcount == 1)
        {
            strFirstIAP = "Yes";
        }

        string strPayerTpe;
        if (inCost > 300f)
        {
            strPayerTpe = "Super_Whales";
        }
        else if (inCost > 10f)
        {
            strPayerTpe = "Whales";
        }
        else if (inCost > 3f)
        {
            strPayerTpe = "Dolphins";
        }
        else
        {
            strPayerTpe = "Minnows";
        }

        RYUserConfigManager.SharedInstance().SetPayerStatus(strPayerTpe);
        // Lifetime offer-pack spend is accumulated in its own PlayerPrefs key.
        float offerPackPrice = PlayerPrefs.GetFloat("Analytics_OfferPackPrice", 0.0f);
        offerPackPrice = offerPackPrice + price;
        PlayerPrefs.SetFloat("Analytics_OfferPackPrice", offerPackPrice);
        if (goldBarAvailable)
        {
            GoldSourceByLevel(goldBarCreditCount, "IAP");
        }
        if (starAvailable)
        {
            StarsSourceByLevel(starsCreditCount, "IAP", levelComplted);
        }

        InAppPurchased(strFirstIAP, storeID, m_packName, price, strPayerTpe, levelComplted, "Offer_Pack", goldBarCreditCount + starsCreditCount, "Offer_Pack_IAP", "LevelMap_Offer");
    }


    /// <summary>
    /// Final report shared by both purchase paths. Only RYdeltaDNAManager also receives the
    /// credited amount and product type.
    /// </summary>
    void InAppPurchased(string firstIAP, string productID, string productName, float price, string payerType, string levelCompltedString, string productType, int itemCreditAmount, string productIAPName, string fromLocationScreen)
    {
        DateTime firstLaunchDate = DateTime.FromBinary(Convert.ToInt64(PlayerPrefs.GetString("Analytics_FirstLaunchDate")));
        TimeSpan span = DateTime.Now.Subtract(firstLaunchDate);
        // Custom max attempts count as on when RYRobinHoodConfigManager returns 0 or more; any
        // negative value means off.
        bool isCustomMaxAttemptsOn = (RYRobinHoodConfigManager.SharedInstance().currentCustomMaxAttempts() >= 0);
        RYdeltaDNAManager.SharedInstance().InAppPurchased(firstIAP, productID, productName, price, (span.Days).ToString("D3"), itemCreditAmount, productType, productIAPName, payerType, isCustomMaxAttemptsOn, fromLocationScreen);
        RYLocalyticsManager.SharedInstance().InAppPurchased(firstIAP, productID, productName, price, (span.Days).ToString("D3"), payerType, isCustomMaxAttemptsOn, fromLocationScreen);
    }

    /// <summary>
    /// Buttons the taps.
    /// </summary>
    /// <param name="buttonName">Button name.</param>
    public void ButtonTaps(string buttonName)
    {
        // Only RYApsalarEventsManager receives button taps.
        levelComplted = "Level_" + (RYUserConfigManager.SharedInstance().LevelProgress.Count + 1).ToString("D3");

        RYApsalarEventsManager.SharedInstance().ButtonTaps(buttonName, levelComplted);
    }

    /// <summary>
    /// Levels the start events.
    /// </summary>
    public void LevelBeginEvent()
    {
        // Clears the out-of-moves flag so that a purchase from an earlier attempt is not attached
        // to this one.
        m_isOutOfMovesPurchased = false;
        string strInFailureCount;
        int inFailureCount;

        if (RYSpecialEventManager.SharedInstance().IS_SPECIAL_EVENT_SCREEN)
        {
            string eventName = RYSpecialEventDetailManager.SharedInstance().GetDataFromParam(SpecialEventParam.eEventName).ToString();
            // On special events the label uses the completed count plus one, while normal levels
            // use CURRENT_LEVEL directly.
            levelComplted = string.Format("{0}_Level_{1}", eventName, (RYUserConfigManager.SharedInstance().LevelProgress.Count + 1).ToString("D3"));
        }
        else
        {
            levelComplted = "Level_" + RYGamePlayer.SharedInstance().CURRENT_LEVEL.ToString("D3");
        }
        // The attempt number is recorded failures plus one. It is sent as a string to one provider
        // and as an int to the other.
        inFailureCount = RYUserConfigManager.SharedInstance().getFailedAttemptCountForLevel(RYUserConfigManager.SharedInstance().LevelProgress.Count);
        inFailureCount++;
        strInFailureCount = inFailureCount.ToString();
        RYLocalyticsManager.SharedInstance().LevelBeginEvent(levelComplted, strInFailureCount);
        // Log for Universal Events Start
        RYdeltaDNAManager.SharedInstance().LevelBeginEvent(levelComplted, inFailureCount);
        // Log for Universal Events End
    }

    /// <summary>
    /// Chefs the upgraded.
    /// </summary>
    /// <param name="chefNameForApsalar">Chef name for apsalar.</param>
    /// <param name="CurrentEvolvlevel">Current evolvlevel.</param>
    /// <param name="CurrentUpgradelevel">Current upgradelevel.</param>
    public void ChefUpgraded(string chefNameForApsalar, int CurrentEvolvlevel, int CurrentUpgradelevel, bool isFromTeamSelectionIngame)
    {
        levelComplted = "Level_" + (RYUserConfigManager.SharedInstance().LevelProgress.Count + 1).ToString("D3");


        // Builds the chef key from the name, evolve level, "_SL" and upgrade level, so "ChefA", 2
        // and 3 give "ChefA2_SL3". "_ingame_evolve" is appended for the in-game team selection
        // path.
        string inChefName = chefNameForApsalar + CurrentEvolvlevel.ToString() + "_SL" + CurrentUpgradelevel.ToString();
        if (isFromTeamSelectionIngame)
        {
            inChefName = inChefName + "_ingame_evolve";
        }
        // Log for Universal Events Start
        RYdeltaDNAManager.SharedInstance().ChefUpgraded(inChefName, levelComplted);
        // Log for Universal Events End
        int multiplier = (5 * CurrentEvolvlevel) + (2 * CurrentUpgradelevel);
        // The weight is 5 per evolve level plus 2 per upgrade level, so evolve 2 and upgrade 3
        // give 16.
        RYRobinHoodEventManager.SharedInstance().GameLearningEvent("chef_upgrade", RobinHoodGameActivityType.ePayer, multiplier);
    }

    public void RateSuccess()
    {
        levelComplted = "Level_" + (RYUserConfigManager.SharedInstance().LevelProgress.Count + 1).ToString("D3");

        // RYApsalarEventsManager gets a fixed "Rate Success" name, while RYdeltaDNAManager gets
        // only the label.
        RYApsalarEventsManager.SharedInstance().RateUSEvents("Rate Success", levelComplted);
        // Log for Universal Events Start
        RYdeltaDNAManager.SharedInstance().RateUSEvents(levelComplted);
        // Log for Universal Events End
    }

    public void PushNotifiactionCustomDialogue(bool isAllowPressed)
    {
        levelComplted = "Level_" + (RYUserConfigManager.SharedInstance().LevelProgress.Count + 1).ToString("D3");
        // Records which button was pressed on the custom permission prompt, tagged with the
        // next-level label.
        string clickevent = isAllowPressed ? "Allow_Pressed" : "NotNow_Pressed";
        RYLocalyticsManager.SharedInstance().PushNotificationCustomEvent(levelComplted, clickevent);
        RYdeltaDNAManager.SharedInstance().PushNotificationCustomEvent(levelComplted, clickevent);
    }
    public void CutSceneEvent(string Status)
    {
        // Logged only on the first play of a level, when its replay count is 0.
        if (RYUserConfigManager.SharedInstance().getReplayCount(RYGamePlayer.SharedInstance().CURRENT_LEVEL) == 0)
        {
            levelComplted = "Level_" + RYGamePlayer.SharedInstance().CURRENT_LEVEL.ToString("D3");
            // Log for Universal Events Start
            RYdeltaDNAManager.SharedInstance().CutSceneEvent(levelComplted, Status);
            // Log for Universal Events End
        }
    }

    public void OutOfLives()
    {
        int currentLevel = RYUserConfigManager.SharedInstance().LevelProgress.Count + 1;
        // The completed-count fallback is kept if reading CURRENT_LEVEL throws. The empty catch
        // swallows any exception so that the event is still sent.
        try
        {
            currentLevel = RYGamePlayer.SharedInstance().CURRENT_LEVEL;
        }
        catch
        {

        }

        levelComplted = "Level_" + currentLevel.ToString("D3");

        // RYApsalarEventsManager receives no level label for this event.
        RYApsalarEventsManager.SharedInstance().OutOfLives();
        RYLocalyticsManager.SharedInstance().OutOfLives(levelComplted);
        RYdeltaDNAManager.SharedInstance().OutOfLives(levelComplted);
    }

    /// <summary>
    /// Out-of-stars, out-of-gold, chef info, out-of-moves, team selection play and item view events
    /// reach RYApsalarEventsManager only.
    /// </summary>
    public void OutOfStars()
    {
        RYApsalarEventsManager.SharedInstance().OutOfStars();
        // Log for Universal Events End
    }

    public void OutOfGoldBars()
    {
        RYApsalarEventsManager.SharedInstance().OutOfGoldBars();
        // Log for Universal Events End
    }

    public void ChefInfoClicked(ChefType chefID)
    {
        RYApsalarEventsManager.SharedInstance().ChefInfoClicked(chefID);
    }

    public void OutOfMoves(int levelNo)
    {
        RYApsalarEventsManager.SharedInstance().OutOfMoves(levelNo);
        // Log for Universal Events End
    }

    public void PlusFiveMovesPurchased(int extraMovesCount)
    {
        // Marks the attempt as having bought extra moves for LevelCompleteOnceEvent. It then
        // reports the running extra-moves purchase total and the attempt number.
        m_isOutOfMovesPurchased = true;
        int inFailureCount = RYUserConfigManager.SharedInstance().getFailedAttemptCountForLevel(RYUserConfigManager.SharedInstance().LevelProgress.Count);
        inFailureCount++;
        levelComplted = "Level_" + RYGamePlayer.SharedInstance().CURRENT_LEVEL.ToString("D3");
        // Log for Universal Events Start
        RYdeltaDNAManager.SharedInstance().ExtraMovesPurchased(levelComplted, RYGamePlayer.SharedInstance().TOTAL_EXTRA_MOVES_PURCHASE_COUNT, inFailureCount);
        // Log for Universal Events End
    }

    public void PlayClickOnTeamSelection(int levelNo)
    {
        RYApsalarEventsManager.SharedInstance().PlayClickOnTeamSelection(levelNo);
        // Log for Universal Events End
    }

    public void ViewInAppItems(string eventName, string packName)
    {
        RYApsalarEventsManager.SharedInstance().ViewInAppItems(eventName, packName);
        // Log for Universal Events End
    }

    public void SetCustomDimenstionConfig(int configNo)
    {
        // RYApsalarEventsManager is called without the config number, which only
        // RYLocalyticsManager receives.
        RYApsalarEventsManager.SharedInstance().SetABTestConfig();
        RYLocalyticsManager.SharedInstance().SetCustomDimenstionConfig(configNo);
    }

    public void LevelMapRewardClaimed(GiftType giftType, Dictionary<string, object> boosterDictAnalytics, Dictionary<VirtualPurchaseItems, int> boosterSourceData, bool isFromRObinhood)
    {
        // boosterSourceData must not be null because its Count is read directly. Booster sources
        // are logged as static_gift or dynamic_gift before the reward itself.
        string strGiftType = giftType == GiftType.eStatic ? "static_gift" : "dynamic_gift";
        levelComplted = "Level_" + (RYUserConfigManager.SharedInstance().LevelProgress.Count + 1).ToString("D3");
        if (boosterSourceData.Count > 0)
        {
            BoosterSources(strGiftType, boosterSourceData);
        }
        RYLocalyticsManager.SharedInstance().RewardClaimed(strGiftType, levelComplted, boosterDictAnalytics);
        RYdeltaDNAManager.SharedInstance().RewardClaimed(strGiftType, levelComplted, boosterDictAnalytics, isFromRObinhood);
    }
    public void NewWorldClosePress(string WorldName)
    {
        levelComplted = "Level_" + (RYUserConfigManager.SharedInstance().LevelProgress.Count + 1).ToString("D3");
        RYdeltaDNAManager.SharedInstance().NewWorldClosePress(levelComplted, WorldName);
    }

    /// <summary>
    /// Projects the whale band including a pending cost without saving anything. Totals of 10 or
    /// less give Non_Whale. The total is truncated to whole units before banding, so 10.5 becomes
    /// 10 and lands in Whales_10to20.
    /// </summary>
    public string GetWhaleStatusForServer(float iapCost)
    {
        string strWhale = "Non_Whale";
        float inCost = RYUserConfigManager.SharedInstance().GetIAPCostStatus();
        inCost += iapCost;
        if (inCost > 10f)
        {
            strWhale = GetWhaleGroupString((long)inCost);
        }
        return strWhale;
    }
    /// <summary>
    /// Uses the same tiers as the purchase handlers but includes the pending cost and writes
    /// nothing. A combined total of 0 still returns Minnows.
    /// </summary>
    public string GetPayerStatusForServer(float iapCost)
    {
        float inCost = RYUserConfigManager.SharedInstance().GetIAPCostStatus();
        iapCost += inCost;
        string payerType;
        if (iapCost > 300f)
        {
            payerType = "Super_Whales";
        }
        else if (iapCost > 10f)
        {
            payerType = "Whales";
        }
        else if (iapCost > 3f)
        {
            payerType = "Dolphins";
        }
        else
        {
            payerType = "Minnows";
        }
        return payerType;
    }

    /// <summary>
    /// Predicts whether the pending purchase would be the first; only a stored count of 0 gives
    /// "Yes".
    /// </summary>
    public string GetPayerFirstPurchaseForServer()
    {
        string strFirstIAP = "No";
        int inIAPcount = RYUserConfigManager.SharedInstance().GetIAPCount();

        inIAPcount++;
        if (inIAPcount == 1)
        {
            strFirstIAP = "Yes";
        }
        return strFirstIAP;
    }

    /// <summary>
    /// Builds the next-level label into a local, leaving levelComplted untouched. On a special
    /// event, the completed count plus one follows the event name.
    /// </summary>
    public string GetLastLevelCompltdForServer()
    {
        string levelComplt;
        if (RYSpecialEventManager.SharedInstance().IS_SPECIAL_EVENT_SCREEN)
        {
            string eventName = RYSpecialEventDetailManager.SharedInstance().GetDataFromParam(SpecialEventParam.eEventName).ToString();
            levelComplt = string.Format("{0}_Level_{1}", eventName, (RYUserConfigManager.SharedInstance().LevelProgress.Count + 1).ToString("D3"));
        }
        else
        {
            levelComplt = string.Format("Level_{0}", (RYUserConfigManager.SharedInstance().LevelProgress.Count + 1).ToString("D3"));
        }

        return levelComplt;
    }

    /// <summary>
    /// Returns days since install as at least three digits, so 42 days gives "042".
    /// </summary>
    public string GetInstallDateForServer()
    {
        DateTime firstLaunchDate = DateTime.FromBinary(Convert.ToInt64(PlayerPrefs.GetString("Analytics_FirstLaunchDate")));
        DateTime dt = DateTime.Now;
        TimeSpan span = dt.Subtract(firstLaunchDate);
        return span.Days.ToString("D3");
    }

    
    public string GetWhaleStatus()
    {
        string strWhale = "Non_Whale";
        float inCost = RYUserConfigManager.SharedInstance().GetIAPCostStatus();
        if (inCost > 10f)
        {
            strWhale = GetWhaleGroupString((long)inCost);
        }
        return strWhale;
    }
    /// <summary>
    /// Walks the bands in order with both ends inclusive, so a boundary value such as 20 matches
    /// the first band, Whales_10to20. Anything that matches no band falls through to
    /// Whales_Above300. Callers only pass totals that are 10 or more after truncation.
    /// </summary>
    string GetWhaleGroupString(long amount)
    {
        long[,] sWhaleSet = {
                             {10, 20},
                             {20, 50},
                             {50, 100},
                             {100, 200},
                             {200, 300}
                         };
        string[] sWhaleString = {
                                        "Whales_10to20",
                                        "Whales_20to50",
                                        "Whales_50to100",
                                        "Whales_100to200",
                                        "Whales_200to300"
                                    };

        for (int i = 0; i < sWhaleString.Length; i++)
        {
            if (sWhaleSet[i, 0] <= amount && sWhaleSet[i, 1] >= amount)
            {
                return sWhaleString[i];
            }
        }
        return "Whales_Above300";
    }

    public string GetConfigValue()
    {
        // A config of 7 gives "Config_007", and any negative value gives "Not Set".
        int configVal = RYUserConfigManager.SharedInstance().GetABTestingConfig();
        string strConfig = "Not Set";
        if (configVal >= 0)
        {
            strConfig = "Config_" + configVal.ToString("D3");
        }
        return strConfig;
    }
    public string GetConversionStatus()
    {
        string stat = "Non Payer";
        // The user counts as Payer once the stored purchase count is above 0.
        if (RYUserConfigManager.SharedInstance().GetIAPCount() > 0)
        {
            stat = "Payer";
        }
        return stat;
    }
    public string GetPackPurchased()
    {
        return m_packPurchased;
    }


    public void OnApplicationQuitEventCall()
    {
        // Returns without logging when the UI manager or its current UI is missing. Otherwise it
        // maps the current page to a screen name and sends that with the next-level label and
        // install age.
        if (RYUserInterfaceManager.SharedInstance() == null)
        {
            return;
        }
        if (RYUserInterfaceManager.SharedInstance().CURRENT_UI == null)
        {
            return;
        }
        if (RYUserInterfaceManager.SharedInstance() != null && RYUserInterfaceManager.SharedInstance().CURRENT_UI != null)
        {
            Page pageState = RYUserInterfaceManager.SharedInstance().CURRENT_UI.UI_STATE;
            string screenVal = "Not_Set";
            levelComplted = "Level_" + (RYUserConfigManager.SharedInstance().LevelProgress.Count + 1).ToString("D3");
            DateTime firstLaunchDate = DateTime.FromBinary(Convert.ToInt64(PlayerPrefs.GetString("Analytics_FirstLaunchDate")));
            TimeSpan span = DateTime.Now.Subtract(firstLaunchDate);


            // Pages that are not listed keep "Not_Set", which is still sent.
            switch (pageState)
            {
                case Page.Settings:
                    screenVal = "Setting_Screen";
                    break;

                case Page.LevelMap:
                    screenVal = "LevelMap_Scene";
                    break;

                case Page.GameScene:
                    screenVal = "GamePlay_Scene";
                    break;

                case Page.OutOfMovesPopUp:
                    screenVal = "OutOfMoves_Scene";
                    break;
                case Page.InGameBoosterShop:
                    screenVal = "Shop_InGameBooster_Screen";
                    break;
                case Page.NewChefOpenScreen:
                    screenVal = "NewChefOpen_Scene";
                    break;

                case Page.ChefDescriptionScreen:
                    screenVal = "ChefDescription_Scene";
                    break;

                case Page.ShopGoldbarUIScreen:
                    screenVal = "Shop_GoldBars_Screen";
                    break;

                case Page.ShopStarUIScreen:
                    screenVal = "Shop_Stars_Screen";
                    break;

                case Page.GetMoreLivesPopUp:
                    screenVal = "NoMore_Lives_Screen";
                    break;

                case Page.LevelFail:
                    screenVal = "LevelFailed_Scene";
                    break;
                case Page.LevelComplete:
                    screenVal = "LevelComplete_Scene";
                    break;
            }
            RYdeltaDNAManager.SharedInstance().LastScreenBeforQuit(screenVal, levelComplted, span.Days.ToString("D3"));
        }
    }

    public void SpinWheelreward(SpinRewards spinReward, int itemCount, bool isChurnSpin)
    {
        levelComplted = "Level_" + (RYUserConfigManager.SharedInstance().LevelProgress.Count + 1).ToString("D3");
        // Gold prizes become gold sources tagged spin_wheel_churn or spin_wheel, and star prizes
        // become star sources. Every prize, including those two, is then reported by item name.
        if (spinReward == SpinRewards.eGold)
        {
            if (isChurnSpin)
            {
                GoldSourceByLevel(itemCount, "spin_wheel_churn");
            }
            else
            {
                GoldSourceByLevel(itemCount, "spin_wheel");
            }
        }
        else if (spinReward == SpinRewards.eStar)
        {
            // Stars get a freshly built next-level label, not the levelComplted value set above.
            StarsSourceByLevel(itemCount, "spin_wheel", "Level_" + (RYUserConfigManager.SharedInstance().LevelProgress.Count + 1).ToString("D3"));
        }

        string strrewardItemName = GetItemName(spinReward);
        RYdeltaDNAManager.SharedInstance().SpinWheelreward(strrewardItemName, itemCount);
        // Log for Universal Events End
    }

    public void SpinWheelComboCreditEvent(AnaltcsSpinWheelCreditType creditType, Dictionary<string, object> inDict)
    {
        levelComplted = "Level_" + (RYUserConfigManager.SharedInstance().LevelProgress.Count + 1).ToString("D3");
        // The credit type selects jackpot or giftbox. GetComboCode also logs the combo's gold and
        // star contents as currency sources, as a side effect.
        string comboType = creditType == AnaltcsSpinWheelCreditType.eJackPot ? "jackpot" : "giftbox";
        string comboDetails = GetComboCode(inDict);
        RYdeltaDNAManager.SharedInstance().SpinWheelComboCreditEvent(comboType, comboDetails);
        // Log for Universal Events End
    }

    public void Ads_Interaction(AdsType adsType, AdsDisplayArea adsDisplayArea)
    {
        levelComplted = "Level_" + (RYUserConfigManager.SharedInstance().LevelProgress.Count + 1).ToString("D3");

        // Rewarded videos are named by where they were shown, and all other ads by their type. The
        // same name goes to all three providers, and only RYApsalarEventsManager also gets the
        // level label.
        if (adsType == AdsType.eRewardedVideo)
        {
            string rewardAdName = GetRewardedAdTypeName(adsDisplayArea, adsType);
            RYApsalarEventsManager.SharedInstance().Ads_Interaction(levelComplted, rewardAdName);
            RYLocalyticsManager.SharedInstance().Ads_Interaction(rewardAdName);
            RYdeltaDNAManager.SharedInstance().Ads_Interaction(rewardAdName);
        }
        else
        {
            string adName = GetAdTypeName(adsDisplayArea, adsType);
            RYApsalarEventsManager.SharedInstance().Ads_Interaction(levelComplted, adName);
            RYLocalyticsManager.SharedInstance().Ads_Interaction(adName);
            RYdeltaDNAManager.SharedInstance().Ads_Interaction(adName);
        }
    }

    public void ComicStripEvents(string statusVal)
    {
        RYdeltaDNAManager.SharedInstance().ComicStripClickCount(statusVal);
    }

    public void JournalDaysEvent(string statusVal)
    {
        RYdeltaDNAManager.SharedInstance().JournalButonClickCount(statusVal);
    }
    
    /// <summary>
    /// Skips the level.
    /// </summary>
    /// <param name="levelSkipped">Level skipped.</param>
    /// <param name="skippedFrom">Skipped from.</param>
    public void SkipLevel(int levelSkipped, string skippedFrom)
    {
        // The skipped level number labels the event directly, and its attempt number is recorded
        // failures plus one.
        levelComplted = "Level_" + levelSkipped.ToString("D3");
        int inFailureCount = RYUserConfigManager.SharedInstance().getFailedAttemptCountForLevel(levelSkipped);

        inFailureCount++;
        RYdeltaDNAManager.SharedInstance().SkipLevel(levelComplted, skippedFrom, inFailureCount);
        // Log for Universal Events End
    }

    public void UserInstalledByReferralLink()
    {
        RYLocalyticsManager.SharedInstance().UserInstalledByReferralLink();
        RYdeltaDNAManager.SharedInstance().UserInstalledByReferralLink();
    }
    public void ReferredUserReferralLink(int count)
    {
        // Counts of 0 or less are not reported.
        if (count > 0)
        {
            RYLocalyticsManager.SharedInstance().ReferredUserReferralLink(count);
            RYdeltaDNAManager.SharedInstance().ReferredUserReferralLink(count);
        }
    }
    
    public void SpecialEventRewardClaim(string rewardedItems)
    {
        RYdeltaDNAManager.SharedInstance().SpecialEventRewardClaim(rewardedItems);
    }
    public void BoosterSources(string formLocation, Dictionary<VirtualPurchaseItems, int> boosterDetails)
    {
        // A null or empty dictionary only refreshes the level label. Each entry goes to two
        // providers and counts as a source of the matching RYRobinHoodEventManager currency.
        levelComplted = "Level_" + (RYUserConfigManager.SharedInstance().LevelProgress.Count + 1).ToString("D3");
        if (boosterDetails != null)
        {
            int count = boosterDetails.Count;
            if (count > 0)
            {
                foreach (KeyValuePair<VirtualPurchaseItems, int> item in boosterDetails)
                {
                    RYLocalyticsManager.SharedInstance().BoosterSources(levelComplted, formLocation, item.Key.ToString(), item.Value);
                    RYdeltaDNAManager.SharedInstance().BoosterSources(levelComplted, formLocation, item.Key.ToString(), item.Value);

                    //robinhood
                    RYRobinHoodEventManager.SharedInstance().SinksSorcesEvent(GetRCTforBooster(item.Key), RobinhoodSinksSorces.eSource, item.Value);
                }
            }
        }
    }

    public void BoosterSinks(int level, VirtualPurchaseItems boosterType)
    {
        // Uses the caller's level number, not the completed count.
        levelComplted = "Level_" + level.ToString("D3");
        RYLocalyticsManager.SharedInstance().BoosterSinks(levelComplted, boosterType.ToString());
        RYdeltaDNAManager.SharedInstance().BoosterSinks(levelComplted, boosterType.ToString());
       
        //robinhood analytics
        RYRobinHoodEventManager.SharedInstance().GameLearningEvent("ingame_boosters", RobinHoodGameActivityType.ePayer, AddedWeightageForBooster(boosterType));
        // Each booster use is one sink unit, after a learning event weighted by
        // AddedWeightageForBooster.
        RYRobinHoodEventManager.SharedInstance().SinksSorcesEvent(GetRCTforBooster(boosterType), RobinhoodSinksSorces.eSinks, 1);

    }

    public void PurchaseEvent(bool status, string packName, string storeId, string msg)
    {
        levelComplted = "Level_" + (RYUserConfigManager.SharedInstance().LevelProgress.Count + 1).ToString("D3");
        // The status words are sent exactly as "fail" and "sucess".
        string state = !status ? "fail" : "sucess";
        Debug.Log("dev--RYAnalyticsEventManager--PurchaseEvent==" + state);
        RYApsalarEventsManager.SharedInstance().PurchaseEvent(levelComplted, state, packName, storeId, msg);
        RYLocalyticsManager.SharedInstance().PurchaseEvent(levelComplted, state, packName, storeId, msg);
        RYdeltaDNAManager.SharedInstance().PurchaseEvent(levelComplted, state, packName, storeId, msg);
    }

    public void PayGateEventsUnlock(int level, bool isUnlockedWithCurrencty)
    {
        levelComplted = "Level_" + level.ToString("D3");
        // Currency unlocks are labelled paid_unlock, and all others free_unlock.
        string unlocked = !isUnlockedWithCurrencty ? "free_unlock" : "paid_unlock";
        RYdeltaDNAManager.SharedInstance().PayGateEventsUnlock(levelComplted, unlocked);
    }

    public void PayGateEventsConditionCheck(Dictionary<string, bool> paygateAtribute, int level)
    {
        // The condition dictionary is passed through unchanged to two providers.
        levelComplted = "Level_" + level.ToString("D3");
        RYLocalyticsManager.SharedInstance().PayGateEventsConditionCheck(paygateAtribute, levelComplted);
        RYdeltaDNAManager.SharedInstance().PayGateEventsConditionCheck(paygateAtribute, levelComplted);
    }

    public void AppleWatchPlay()
    {
        levelComplted = "Level_" + (RYUserConfigManager.SharedInstance().LevelProgress.Count + 1).ToString("D3");
        RYLocalyticsManager.SharedInstance().AppleWatchPlay(levelComplted);
        RYdeltaDNAManager.SharedInstance().AppleWatchPlay(levelComplted);
    }

    #region INITIAL_CUTSCENE_VIDEO_EVENT

    public void InitialCutSceneVideoStatus(int status)
    {
        string statusName = "cutscene_not_defined";

        // The int status is compared with CutSceneStatus values cast to int. eNotInitialized is
        // reported as launched, and any unlisted value as cutscene_not_defined.
        switch (status)
        {
            case (int)LevelMapScreenController.CutSceneStatus.eWatched:
                statusName = "watched";
                break;
            case (int)LevelMapScreenController.CutSceneStatus.eNotInitialized:
                statusName = "launched";
                break;
            case (int)LevelMapScreenController.CutSceneStatus.eSkipped:
                statusName = "skipped";
                break;
        }
        RYLocalyticsManager.SharedInstance().InitialCutSceneVideoStatus(statusName);
        RYdeltaDNAManager.SharedInstance().InitialCutSceneVideoStatus(statusName);
    }
    #endregion INITIAL_CUTSCENE_VIDEO_EVENT

    #region SPECIAL_EVENT_LOGS

    public void SpecialEventLevelRestart(int levelNumber, int stage, int tryCount)
    {
        // The stage arrives zero-based and is reported one-based, so 0 becomes "Stage_1". The try
        // count is capped at 4, so 7 is sent as 4.
        stage++;
        levelComplted = "Level_" + levelNumber.ToString("D3");
        string stageString = "Stage_" + stage.ToString();
        tryCount = tryCount <= 4 ? tryCount : 4;
        RYdeltaDNAManager.SharedInstance().SpecialEventLevelRestart(levelComplted, stageString, tryCount);
    }
    #endregion

    #region ANOUNCEMENT_EVENT_LOGS

    public void AnnoucementsLike(int id)
    {
        levelComplted = "Level_" + (RYUserConfigManager.SharedInstance().LevelProgress.Count + 1).ToString("D3");
        RYdeltaDNAManager.SharedInstance().AnnoucementsLike(id, levelComplted);
    }

    public void AnnoucementsPostClick(int id)
    {
        levelComplted = "Level_" + (RYUserConfigManager.SharedInstance().LevelProgress.Count + 1).ToString("D3");
        RYdeltaDNAManager.SharedInstance().AnnoucementsPostClick(id, levelComplted);
    }

    public void AnnoucementsSocialClick(string name)
    {
        RYdeltaDNAManager.SharedInstance().AnnoucementsSocialClick(name);
    }

    #endregion

    public void SubscriptionEvents(Analytics_Subscription eventType, string analyticsPackName)
    {
        string inEventName = "remyremy";
        levelComplted = "Level_" + (RYUserConfigManager.SharedInstance().LevelProgress.Count + 1).ToString("D3");
        // Maps the subscription event to a fixed name. An enum value not listed here keeps the
        // initial "remyremy".
        switch (eventType)
        {
            case Analytics_Subscription.ePackPurchased:
                inEventName = "sub_pack_purchased";
                break;
            case Analytics_Subscription.eFreeTrialStarted:
                inEventName = "sub_free_trial_started";
                break;
            case Analytics_Subscription.eFreeTrialExpired:
                inEventName = "sub_free_trial_expired";
                break;
            case Analytics_Subscription.ePackRenewd:
                inEventName = "sub_pack_renewd";
                break;
            case Analytics_Subscription.ePackExpired:
                inEventName = "sub_pack_expired";
                break;
        }
      
        RYdeltaDNAManager.SharedInstance().SubscriptionEvents(inEventName, analyticsPackName, levelComplted);
        RYLocalyticsManager.SharedInstance().SubscriptionEvents(inEventName, analyticsPackName, levelComplted);
    }

    public void ChefUnlockedBySubscription(ChefType chefID, string analyticsPackName)
    {
        levelComplted = "Level_" + (RYUserConfigManager.SharedInstance().LevelProgress.Count + 1).ToString("D3");
        RYdeltaDNAManager.SharedInstance().ChefUnlockedBySubscription(chefID.ToString(), analyticsPackName, levelComplted);
        RYLocalyticsManager.SharedInstance().ChefUnlockedBySubscription(chefID.ToString(), analyticsPackName, levelComplted);
    }
    
    public void DailyLoginDayCompleted(int dayNo, int goldCount, int cycleNo, DailyLoginDayCompleteType completeType)
    {
        levelComplted = "Level_" + (RYUserConfigManager.SharedInstance().LevelProgress.Count + 1).ToString("D3");
        // Only RYdeltaDNAManager receives daily-login completions, together with the next-level
        // label.
        RYdeltaDNAManager.SharedInstance().DailyLoginDayCompleted(levelComplted, dayNo, goldCount, cycleNo, completeType);
    }
    #region SPIN WHEEL FUNNEL 
    public void SpinWheelFunnelEvent(SpinWheelFunnelTap tapType, SpinWheelFunnelType fromType)
    {
        // GetSpinWheelFunnelParmVal builds the name first, for example "free_spin_start".
        RYdeltaDNAManager.SharedInstance().SpinWheelFunnelEvent(GetSpinWheelFunnelParmVal(tapType, fromType));
    }
    #endregion

    public void SendCurrentLanguageSelected(bool isLanguageChangeScreen)
    {
        string eventname = "launch_language";
        // true gives switch_language. SplashLoadingOnce passes false on the first launch, giving
        // launch_language.
        if (isLanguageChangeScreen)
        {
            eventname = "switch_language";
        }

        RYdeltaDNAManager.SharedInstance().SendCurrentLanguageSelected(eventname);

    }

    public void SpecialEventStart(string eventName)
    {
        RYdeltaDNAManager.SharedInstance().SpecialEventStart(eventName);
    }

	#region Clan Analytics
	public void CreateCrew()
	{
		// Clan and tournament events go straight to RYdeltaDNAManager with no level label.
		RYdeltaDNAManager.SharedInstance().CreateCrew();
	}

	public void JoinCrew(int inCrewStrength)
	{
		RYdeltaDNAManager.SharedInstance().JoinCrew(inCrewStrength);
	}

	public void LeaveCrew(ClanInfoAdvanced clanDetails, string playerid)
	{
		RYdeltaDNAManager.SharedInstance().LeaveCrew(clanDetails, playerid);
	}

	public void RequestHeart()
	{
		RYdeltaDNAManager.SharedInstance().RequestHeart();
	}

	public void DonateHeart()
	{
		RYdeltaDNAManager.SharedInstance().DonateHeart();
	}

	public void KickPlayer()
	{
		RYdeltaDNAManager.SharedInstance().KickPlayer();
	}

	public void ChatMsgSent()
	{
		RYdeltaDNAManager.SharedInstance().ChatMsgSent();
	}

	public void ChatReported(string inReportedMessageID)
	{
        // Sends the local player's ID taken from ClanManager.Instance.
        string strMyPlayerId = ClanManager.Instance.PlayerID;
        RYdeltaDNAManager.SharedInstance().ChatReported(strMyPlayerId);
    }
	#endregion

	#region Intra & Inter Tournament Analytics
	public void InterTournamentUpdateScore(long scoreCount)
	{
		RYdeltaDNAManager.SharedInstance().InterTournamentUpdateScore(scoreCount);
	}

	public void InterTournamentForClaimReward(AppleWatchRewardType rewardType, int rewardCount, int crewRank)
	{
		RYdeltaDNAManager.SharedInstance().InterTournamentForClaimReward(rewardType, rewardCount, crewRank);
	}

	public void IntraTournamentUpdateScore(long scoreCount)
	{
		RYdeltaDNAManager.SharedInstance().IntraTournamentUpdateScore(scoreCount);
	}

	public void IntraTournamentForClaimReward(AppleWatchRewardType rewardType, int rewardCount, int playerRank)
	{
		RYdeltaDNAManager.SharedInstance().IntraTournamentForClaimReward(rewardType, rewardCount, playerRank);
	}

	public void IndividualTournamentForClaimReward(AppleWatchRewardType rewardType, int rewardCount, int playerRank, string playerUniqueID)
	{
		RYdeltaDNAManager.SharedInstance().IndividualTournamentForClaimReward(rewardType, rewardCount, playerRank, playerUniqueID);
	}
	#endregion

	public void BadgeChestScoreUpdate(int inCount, int inProgress, int inTarget)
	{
		RYdeltaDNAManager.SharedInstance().BadgeChestScoreUpdate(inCount, inProgress, inTarget);
	}

	#region UTIL_METHODS
	/// <summary>
	/// Makes the final log string for spin wheel funnel event log
	/// </summary>
	/// <returns>The spin wheel funnel parm value.</returns>
	/// <param name="tapType">Tap type.</param>
	/// <param name="fromType">From type.</param>
	string GetSpinWheelFunnelParmVal(SpinWheelFunnelTap tapType, SpinWheelFunnelType fromType)
    {
        // Joins the funnel and tap names with an underscore, and unknown values read "notset". For
        // example, eGoldSpin with eClaimTap gives "gold_spin_claim".
        string parmString = "{0}_{1}";
        string funnelName = "notset";
        string tapName = "notset";

        switch (fromType)
        {
            case SpinWheelFunnelType.eFreeSpin:
                funnelName = "free_spin";
                break;
            case SpinWheelFunnelType.eSubFreeSpin:
                funnelName = "subscription_spin";
                break;
            case SpinWheelFunnelType.eAdsSpin:
                funnelName = "ad_spin";
                break;
            case SpinWheelFunnelType.eGoldSpin:
                funnelName = "gold_spin";
                break;
        }

        switch (tapType)
        {
            case SpinWheelFunnelTap.eStopTap:
                tapName = "stop";
                break;
            case SpinWheelFunnelTap.eStartTap:
                tapName = "start";
                break;
            case SpinWheelFunnelTap.eClaimTap:
                tapName = "claim";
                break;
        }
        return string.Format(parmString, funnelName, tapName);
    }

    RobinhoodCurrencyType GetRCTforBooster(VirtualPurchaseItems boosterType)
    {
        // Boosters not listed keep eColorBomb, the initial value.
        RobinhoodCurrencyType tmpCurrencyType = RobinhoodCurrencyType.eColorBomb;
        switch (boosterType)
        {
            case VirtualPurchaseItems.eSmasher://dog picker=smasher
                tmpCurrencyType = RobinhoodCurrencyType.ePicker;
                break;
            case VirtualPurchaseItems.eColorBomb://cat jar = color bomb
                tmpCurrencyType = RobinhoodCurrencyType.eColorBomb;
                break;
            case VirtualPurchaseItems.eSwapper://newspaper cup = pan
                tmpCurrencyType = RobinhoodCurrencyType.eSwaper;
                break;
            case VirtualPurchaseItems.eMagicWand://chef hat akka magic wand
                tmpCurrencyType = RobinhoodCurrencyType.eMagicWand;
                break;
        }
        return tmpCurrencyType;
    }

    int AddedWeightageForBooster(VirtualPurchaseItems boosterType)
    {
        // Weights used by BoosterSinks are smasher 1, swapper 2, color bomb 3 and magic wand 5;
        // any other booster gets 0.
        int factor = 0;
        switch (boosterType)
        {
            case VirtualPurchaseItems.eSmasher://dog picker=smasher
                factor = 1;
                break;
            case VirtualPurchaseItems.eColorBomb://cat jar = color bomb
                factor = 3;
                break;
            case VirtualPurchaseItems.eSwapper://newspaper cup = pan
                factor = 2;
                break;
            case VirtualPurchaseItems.eMagicWand://chef hat akka magic wand
                factor = 5;
                break;
        }
        return factor;
    }

    string GetComboCode(Dictionary<string, object> inDict)
    {
        // Keys are enum values as strings and values are counts. Each recognised key fills its
        // four-digit slot, so a gold count of 50 alone yields
        // "pi0000_sw0000_cb0000_st0000_gd0050_ul0000_li0000". Keys that do not parse as integers
        // throw, counts above 9999 print with more digits, and two keys parsing to the same value
        // leave the later one.
        string comboFormatString = "pi{0}_sw{1}_cb{2}_st{3}_gd{4}_ul{5}_li{6}";
        string strComboPI = "0000";
        string strComboSW = "0000";
        string strComboCB = "0000";
        string strComboST = "0000";
        string strComboGD = "0000";

        string strComboUL = "0000";
        string strComboLI = "0000";

        foreach (KeyValuePair<string, object> item in inDict)
        {
            //item.key is spinRewardItem as enum (enum as int value)
            //item.value is enum as int value (count)

            int i_enum = Convert.ToInt32(item.Key);
            int i_adjustedCount = Convert.ToInt32(item.Value);
            switch (i_enum)
            {
                case (int)SpinRewards.eLifeIndicator:
                    strComboLI = i_adjustedCount.ToString("D4");
                    break;
                // Gold and star entries are also reported as currency sources from here, which
                // rewrites levelComplted.
                case (int)SpinRewards.eGold:
                    strComboGD = i_adjustedCount.ToString("D4");
                    GoldSourceByLevel(i_adjustedCount, "spin_wheel");
                    break;
                case (int)SpinRewards.eUnlimitedLivesTime:
                    strComboUL = i_adjustedCount.ToString("D4");
                    break;
                case (int)SpinRewards.eStar:
                    strComboST = i_adjustedCount.ToString("D4");
                    StarsSourceByLevel(i_adjustedCount, "spin_wheel", "Level_" + (RYUserConfigManager.SharedInstance().LevelProgress.Count + 1).ToString("D3"));
                    break;
                case (int)SpinRewards.ePicker:
                    strComboPI = i_adjustedCount.ToString("D4");
                    break;
                case (int)SpinRewards.eSwapper:
                    strComboSW = i_adjustedCount.ToString("D4");
                    break;
                case (int)SpinRewards.eColorBlaster:
                    strComboCB = i_adjustedCount.ToString("D4");
                    break;
            }
        }
        return string.Format(comboFormatString, strComboPI, strComboSW, strComboCB, strComboST, strComboGD, strComboUL, strComboLI);
    }

    /// <summary>
    /// get item name from the SpinRewardItem enum
    /// </summary>
    /// <returns>The item name.</returns>
    /// <param name="spinReward">Spin reward.</param>
    string GetItemName(SpinRewards spinReward)
    {
        // Unlisted prizes return "not_set".
        string strItemName = "not_set";
        switch (spinReward)
        {
            case SpinRewards.eUnlimitedLivesTime:
                strItemName = "unlimited_lives_duration";
                break;
            case SpinRewards.eGold:
                strItemName = "gold";
                break;
            case SpinRewards.eJackpot:
                strItemName = "jackpot";
                break;
            case SpinRewards.eLifeIndicator:
                strItemName = "lives";
                break;
            case SpinRewards.eStar:
                strItemName = "star";
                break;
            case SpinRewards.ePicker:
                strItemName = "picker";
                break;
            case SpinRewards.eSwapper:
                strItemName = "swaper";
                break;
            case SpinRewards.eColorBlaster:
                strItemName = "color_blaster";
                break;
            case SpinRewards.eGiftBoxCombo:
                strItemName = "giftbox";
                break;
            case SpinRewards.eBoosterPile:
                strItemName = "booster_pile";
                break;
        }
        //return item name for spinreward
        return strItemName;
    }

    public string GetRewardedAdTypeName(AdsDisplayArea adArea, AdsType adsType)
    {
        // Falls back to a string built from both enum names when the area is not one of the three
        // listed.
        string inAdTypeString = string.Format("devuser_{0}_{1}", adArea, adsType);
        switch (adArea)
        {
            case AdsDisplayArea.eOutOfLife:
                inAdTypeString = "rewarded_videos_out_of_life";
                break;
            case AdsDisplayArea.eSpinWheel:
                inAdTypeString = "rewarded_videos_spin_wheel";
                break;
            case AdsDisplayArea.eDailyLogin:
                inAdTypeString = "rewarded_videos_daily_login";
                break;
        }
        return inAdTypeString;
    }

    public string GetAdTypeName(AdsDisplayArea adArea, AdsType adsType)
    {
        // Chooses by ad type only; an unlisted type keeps the fallback built from area and type.
        string inAdTypeString = string.Format("devuser_{0}_{1}", adArea, adsType);
        switch (adsType)
        {
            case AdsType.eInterstitial:
                inAdTypeString = "interstitial_ad";
                break;
            case AdsType.eNativeAds:
                inAdTypeString = "native_ad";
                break;
            case AdsType.eRewardedVideo:
                inAdTypeString = "iron_source";
                break;
            case AdsType.ePromotionGames:
                inAdTypeString = "ad_promotion_games";
                break;
        }
        return inAdTypeString;
    }

    public string GetUserSkillLevel(PlayerSkillLevel eType)
    {
        // Any value other than low or high skill returns optimal_skill_level.
        string strSkillLevel = "optimal_skill_level";
        switch (eType)
        {
            case PlayerSkillLevel.eLowSkilledPlayer:
                strSkillLevel = "low_skill_level";
                break;
            case PlayerSkillLevel.eHighSkilledPlayer:
                strSkillLevel = "high_skill_level";
                break;
        }
        return strSkillLevel;
    }

    public string GetUserAddictionType(AddictionType eType)
    {
        // Any value other than heavily or fairly addicted returns less_addicted.
        string strAddiction = "less_addicted";
        switch (eType)
        {
            case AddictionType.eHeavilyAddicted:
                strAddiction = "heavily_addicted";
                break;
            case AddictionType.eFairlyAddicted:
                strAddiction = "fairly_addicted";
                break;
        }
        return strAddiction;
    }

    public string GetUserChurningType(ChurnType eType)
    {
        // eChurned maps to "churning", and unlisted values return non_churning.
        string strChurning = "non_churning";
        switch (eType)
        {
            case ChurnType.eLowChurning:
                strChurning = "low_churning";
                break;
            case ChurnType.eModerateChurning:
                strChurning = "moderate_churning";
                break;
            case ChurnType.eHighChurning:
                strChurning = "high_churning";
                break;
            case ChurnType.eChurned:
                strChurning = "churning";
                break;
        }
        return strChurning;
    }
    public string GetUserSpendingType(SpendingType eType)
    {
        // Unlisted spending types return non_spender.
        string strSpender = "non_spender";
        switch (eType)
        {
            case SpendingType.eHeavySpender:
                strSpender = "heavy_spender";
                break;
            case SpendingType.eMediumSpender:
                strSpender = "medium_spender";
                break;
            case SpendingType.eLowSpender:
                strSpender = "low_spender";
                break;
        }
        return strSpender;
    }

    public string GetUserBoosterAccumulatorType(BoosterAccumulatorType eType)
    {
        // Only eBoosterAccumulator returns booster_accumulator.
        string strBooster = "non_booster_accumulator";
        if (eType == BoosterAccumulatorType.eBoosterAccumulator)
        {
            strBooster = "booster_accumulator";
        }
        return strBooster;
    }
    public string GetUserDDAFactor(DDAFactors eType)
    {
        // Unlisted factors return "none".
        string strDDAFactor = "none";
        switch (eType)
        {
            case DDAFactors.eNonBoosterAccumulator:
                strDDAFactor = "non_booster_accumulator";
                break;
            case DDAFactors.eNonChurning:
                strDDAFactor = "non_churning";
                break;
            case DDAFactors.eNonSpender:
                strDDAFactor = "non_spender";
                break;
            case DDAFactors.eLowSpender:
                strDDAFactor = "low_spender";
                break;
            case DDAFactors.eLessAddicted:
                strDDAFactor = "less_addicted";
                break;
            case DDAFactors.eLowSkilled:
                strDDAFactor = "low_skilled";
                break;
            case DDAFactors.eFairlyAddicted:
                strDDAFactor = "fairly_addicted";
                break;
            case DDAFactors.eOptimalSkilled:
                strDDAFactor = "optimal_skilled";
                break;
            case DDAFactors.eMediumSpender:
                strDDAFactor = "medium_spender";
                break;
            case DDAFactors.eBoosterAccumulator:
                strDDAFactor = "booster_accumulator";
                break;
            case DDAFactors.eHighSkilled:
                strDDAFactor = "high_skilled";
                break;
            case DDAFactors.eHeavilyAddicted:
                strDDAFactor = "heavily_addicted";
                break;
            case DDAFactors.eHeavySpender:
                strDDAFactor = "heavy_spender";
                break;
            case DDAFactors.eChurning:
                strDDAFactor = "churning";
                break;
            case DDAFactors.eInAppPurchase:
                strDDAFactor = "in_app_purchase";
                break;
        }
        return strDDAFactor;
    }
    public string GetEventType()
    {
        string strEvent;
        // Reads the event type only on a special-event screen. CoinRush gives special_event, any
        // other type gives generic_event, and outside events the result is no_event.
        if (RYSpecialEventManager.SharedInstance().IS_SPECIAL_EVENT_SCREEN)
        {
            if (Convert.ToInt32(RYSpecialEventDetailManager.SharedInstance().GetDataFromParam(SpecialEventParam.eEventtype)) == (int)SpecialEventType.CoinRush)
            {
                strEvent = "special_event";
            }
            else
            {
                strEvent = "generic_event";
            }
        }
        else
        {
            strEvent = "no_event";
        }
        return strEvent;
    }
    #endregion
}
