/*
 * Runs the level map's start-up dialogue chain. PrePointerChecks reads the mNxtDialogue cursor,
 * moves it forward and starts one check. Most checks are coroutines that wait a frame, then either
 * open one screen or call PrePointerChecks again so the next check runs. While a screen is open
 * the chain stays paused until something calls PrePointerChecks again; OnSimpleDialogueClosed does
 * this for several alert types, using flags such as m_isMoreLevelsIndication and
 * m_fromSpecialEventAutoOpen that the checks set. The eNone step ends the chain: it sets the input
 * blocker, clears local notifications, and updates or completes the level pointer.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System;
using Remy;
using Remy.UserInterface;
using Remy.Social.Api;
using UnityEngine.UI;
using Firebase.Analytics;

public partial class RYLevelMapScreen : RYUserInterface
{
	/// <summary>
	/// Each call handles exactly one step of the chain, chosen by mNxtDialogue. A step either shows
	/// something, which pauses the chain, or calls back here to move on. The chain is therefore a
	/// loop spread across frames, with PrePointerChecks as the only entry point.
	/// </summary>
	public void PrePointerChecks()
	{
		// Set on every step and cleared only at the end of the eNone branch, so it stays true for
		// the whole chain, including while a dialogue is waiting to be closed.
		m_prePointerCheckExecuting = true;

	 	// This runs before the switch, so CheckForWelcomeBack fires on the same call that reaches
	 	// eReferralRewards, ahead of that step's own referral check.
	 	if (mNxtDialogue == NextDialogueEnums.eReferralRewards)
	 	{
	 		RYUtilityManagerController.CheckForWelcomeBack();
	 	}

		// Every case except eNone increments mNxtDialogue before starting its check, so steps run
		// in the enum's declared numeric order, not in the order of these cases. A check that
		// finds nothing calls back here and lands on the next enum value. eNone does not
		// increment, so repeated calls at eNone run the closing branch again.
		switch (mNxtDialogue)
		{
			case NextDialogueEnums.eRateUs:
				RYUtilities.LogText("RYLevelMapScreeen : PrePointerChecks : eRateUs");
				this.mNxtDialogue++;
				// The coroutine waits one frame before deciding, so its call back into
				// PrePointerChecks happens in a later frame instead of growing the current call
				// stack.
				StartCoroutine(CheckForRateUs());
				break;
			
			case NextDialogueEnums.eDailyLogin:
				RYUtilities.LogText("RYLevelMapScreeen : PrePointerChecks : Daily login bonus");
				this.mNxtDialogue++;
				StartCoroutine(CheckForDailyLogin());
				break;
						case NextDialogueEnums.eVersionUpgrade:
				RYUtilities.LogText("RYLevelMapScreeen : PrePointerChecks : eGenericVersionUpgrade");
				this.mNxtDialogue++;
				StartCoroutine(CheckForGenericVersionUpgrade());
				break;

			case NextDialogueEnums.eReferralRewards:
				RYUtilities.LogText("RYLevelMapScreeen : PrePointerChecks : eReferralRewards");
				this.mNxtDialogue++;
				StartCoroutine(CheckForReferralRewards());
				break;

			case NextDialogueEnums.eFreeCreditNotification:
				RYUtilities.LogText("RYLevelMapScreeen : PrePointerChecks : eFreeCreditNotification");
				this.mNxtDialogue++;
				StartCoroutine(CheckForFreeCreditNotificationRewards());
				break;

			case NextDialogueEnums.eFreeCreditRewards:
				RYUtilities.LogText("RYLevelMapScreeen : PrePointerChecks : eFreeCreditRewards");
				this.mNxtDialogue++;
				StartCoroutine(CheckForFreeCreditRewards());
				break;

			case NextDialogueEnums.eRobinhoodFreeCreditRewards:
				RYUtilities.LogText("RYLevelMapScreeen : PrePointerChecks : eFreeCreditRewards");
				this.mNxtDialogue++;
				StartCoroutine(CheckForRobinhoodFreeCreditRewards());
				break;

			case NextDialogueEnums.eAchievementsAutoOpen:
				RYUtilities.LogText("RYLevelMapScreeen : PrePointerChecks : eAchievementsAutoOpen");
				this.mNxtDialogue++;
				StartCoroutine(CheckForAchievementAutoOpen());
				break;
			
			case NextDialogueEnums.ePushNotification:
				RYUtilities.LogText("RYLevelMapScreeen : PrePointerChecks : ePushNotification");
				this.mNxtDialogue++;
				StartCoroutine(CheckForPushDialogue());
				break;

			case NextDialogueEnums.eSpecialoffers:
				RYUtilities.LogText("RYLevelMapScreeen : PrePointerChecks : eSpecialoffers");
				this.mNxtDialogue++;
				StartCoroutine(CheckForOfferPacks());
	    		break;
			
			case NextDialogueEnums.eAutoChefUpgrade:
				RYUtilities.LogText("RYLevelMapScreeen : PrePointerChecks : eAutoChefUpgrade");
				this.mNxtDialogue++;
				StartCoroutine(CheckForChefUpgrade());
				break;
			
			case NextDialogueEnums.eFacebookLogin:
				RYUtilities.LogText("RYLevelMapScreeen : PrePointerChecks : eFacebookLogin");
		    	this.mNxtDialogue++;
				StartCoroutine(CheckForFacebookLogin());
				break;

			case NextDialogueEnums.eFriendBeaten:
				RYUtilities.LogText("RYLevelMapScreeen : PrePointerChecks : eFriendBeaten");
		    	this.mNxtDialogue++;
				StartCoroutine(CheckForFriendBeaten());
				break;
			
			case NextDialogueEnums.eEnterName:
				RYUtilities.LogText("RYLevelMapScreeen : PrePointerChecks : eEnterName");
				this.mNxtDialogue++;
				StartCoroutine(CheckForUserToEnterUserName());
		    	break;
			
			case NextDialogueEnums.eCrewLetsTeamUp:
				RYUtilities.LogText("RYLevelMapScreeen : PrePointerChecks : eCrewLetsTeamUp");
				this.mNxtDialogue++;
				StartCoroutine(CheckForCrewTeamUp());
		    	break;
			
			case NextDialogueEnums.eJoinAChefCrew:
				RYUtilities.LogText("RYLevelMapScreeen : PrePointerChecks : eJoinAChefCrew");
				this.mNxtDialogue++;
				StartCoroutine(CheckForJoinCrewDialogue());
		    	break;
			
			case NextDialogueEnums.eSpinwheelAutoOpen:
				RYUtilities.LogText("RYLevelMapScreeen : PrePointerChecks : eSpinwheelAutoOpen");
				this.mNxtDialogue++;
				StartCoroutine(SpinWheelAutoOpen());
		    	break;
			
			case NextDialogueEnums.eNewGameAlert:
				RYUtilities.LogText("RYLevelMapScreeen : PrePointerChecks : eNewGameAlert");
                this.mNxtDialogue++;
                StartCoroutine(CheckForNewGameAlert());
				break;

			case NextDialogueEnums.eSpecialChefUnlock:
				RYUtilities.LogText("RYLevelMapScreeen : PrePointerChecks : eSpecialChefUnlock");
		    	this.mNxtDialogue++;
				StartCoroutine(CheckForSpecialChefUnlock());
				break;
			
			case NextDialogueEnums.eSpecialSingleChefUnlock:
				RYUtilities.LogText("RYLevelMapScreeen : PrePointerChecks : eSpecialSingleChefUnlock");
		    	this.mNxtDialogue++;
        		StartCoroutine(CheckForSpecialSingleChefUnlock());
				break;
			
			case NextDialogueEnums.eGiftTutorial:
				RYUtilities.LogText("RYLevelMapScreeen : PrePointerChecks : eGiftTutorial");
				this.mNxtDialogue++;
				StartCoroutine(CheckForGiftTutorial());
				break;

			case NextDialogueEnums.eSpecialEvent:
				RYUtilities.LogText("RYLevelMapScreeen : PrePointerChecks : eSpecialEvent");
				this.mNxtDialogue++;
				StartCoroutine(CheckForSpecialEventAutoPopUp());
				break;

			case NextDialogueEnums.eBoosterUnlock:
				RYUtilities.LogText("RYLevelMapScreeen : PrePointerChecks : eBoosterUnlock");
				this.mNxtDialogue++;
				StartCoroutine(CheckForBoosterUnlock());
				break;
			
			case NextDialogueEnums.eAfter220Level:
				RYUtilities.LogText("RYLevelMapScreeen : PrePointerChecks : eAfter220Level");
				this.mNxtDialogue++;
				StartCoroutine(CheckForMoreLevelsToCome());
		    	break;
			
			case NextDialogueEnums.eSubscriptionExpire:
				RYUtilities.LogText("RYLevelMapScreeen : PrePointerChecks : eSubscriptionExpire");
				this.mNxtDialogue++;
				StartCoroutine(CheckForSubscriptionInfo());
		    	break;

            case NextDialogueEnums.eSubscriptionDialyLoginGold:
				RYUtilities.LogText("RYLevelMapScreeen : PrePointerChecks : eSubscriptionDialyLoginGold");
				this.mNxtDialogue++;
				StartCoroutine(CheckForSubscriptionDialyLoginGold());
		    	break;

			case NextDialogueEnums.eChefTutorialCheck:
				RYUtilities.LogText("RYLevelMapScreeen : PrePointerChecks : eChefTutorialCheck");
				this.mNxtDialogue++;
				// Passing true makes CheckForTutorials stop polling after one frame if no tutorial
				// has come into view, so the chain is not held up here.
				StartCoroutine(CheckForTutorials(true));
				break;

            case NextDialogueEnums.eNewWorldUnlock:	//Keep near the bottom, but before eNone
                RYUtilities.LogText("RYLevelMapScreeen : PrePointerChecks : eNewWorldUnlock");
                this.mNxtDialogue++;
                StartCoroutine(CheckNewWorldUnlock());
                break;

			case NextDialogueEnums.eDeeplinkRewardDialogue:
				RYUtilities.LogText("RYLevelMapScreeen : PrePointerChecks : eDeeplinkRewardDialogue");
				this.mNxtDialogue++;
				// This step is a plain call, not a coroutine, so it runs in the current frame, and
				// nothing in this case calls PrePointerChecks again.
				CheckForDeeplinkRewardDialogue();
				//check sync dialogue after deeplink reward
				break;

			case NextDialogueEnums.eGameSyncDialogue:	// Keep near the bottom, but before eNone - start
				RYUtilities.LogText("RYLevelMapScreeen : PrePointerChecks : eGameSyncDialogue");
				this.mNxtDialogue++;
				// Plain call made in the current frame. The eTOSChangeAlert close handler resumes
				// the chain only while m_isSyncDialogueFromPrePoiCheck is set.
				CanDisplaySyncDialogue(true);
				break;
						// Keep near the bottom, but before eNone - end
			case NextDialogueEnums.ePromotionalInAppCreditItems:		//Keep at bottom but before eNone
				RYUtilities.LogText("RYLevelMapScreeen : PrePointerChecks : eInAppCreditItems");
				this.mNxtDialogue++;
				// After this step the cursor sits on the value after ePromotionalInAppCreditItems,
				// which is also where SetPrepointerNextDialogueToPromotionalIAP leaves the chain.
				StartCoroutine(DisplayPromotionalIAPDialogue());
				break;
				
			case NextDialogueEnums.eTeamSelectionFromWorldUnlock:	//Keep near the bottom, but before eNone
				RYUtilities.LogText("RYLevelMapScreeen : PrePointerChecks : eTeamSelectionFromWorldUnlock");
				this.mNxtDialogue++;
				// Plain call in the current frame. As with the deeplink step, this case does not
				// itself continue the chain.
				TeamSelectionFromWorldUnlock();
				break;

			case NextDialogueEnums.eJournalDayComplete:
				RYUtilities.LogText("RYLevelMapScreeen : PrePointerChecks : eJournalDayComplete");
				this.mNxtDialogue++;
				StartCoroutine(JournalAutoOpenCheck());
				break;

			case NextDialogueEnums.eNone:	// Keep at Bottom
				// Closing step of the chain. It runs every time the cursor is at eNone, because
				// this case never moves the cursor.
				RYUtilities.LogText("RYLevelMapScreeen : PrePointerChecks : eNone");

				//to fix preoinnter issue, blocker was causing the issue
				int levelCount = RYUserConfigManager.SharedInstance().LevelProgress.Count + 1;
				// levelCount is the next playable level (e.g. 12 completed levels gives 13). The
				// blocker stops taking raycasts only when the chunk manager exists and no new
				// world opens at that level. If the manager is missing, or a world opens there,
				// taps stay blocked.
				if (RYChunkManager.SharedInstance() != null && !RYChunkManager.SharedInstance().CheckForNewWorldOpen(levelCount))
				{
					mEventBlocker.raycastTarget = false;
				}
				else
				{
					mEventBlocker.raycastTarget = true;
				}

				// Both the delivered notifications and the scheduled ones are cleared once the
				// chain finishes. The string argument is only a caller tag.
				RYLocalNotificationManager.SharedInstance().ClearAllLocalNotifications("RYLevelMap : PrePointer");
				RYLocalNotificationManager.SharedInstance().CancelAllNotification("RYLevelMap : PrePointer");
				RYSocialItemManager.SharedInstance().ValidateDateForGifts();
				RYUtilities.LogText("RYLevelMapScreeen : PrePointerChecks : RYChunkManager : UpdateLevelPointer");

				// If a pause was requested during the chain, the flag is reset and the whole chain
				// restarts from eRateUs. The return skips the pointer update below, and the
				// restarted chain sets m_prePointerCheckExecuting again.
				if(m_isPrepointerPauseCalled)
				{
					m_isPrepointerPauseCalled = false;
					mNxtDialogue = NextDialogueEnums.eRateUs;
					PrePointerChecks();
					return;
				}
				else
				{
					if (RYChunkManager.SharedInstance() != null)
					{
						// The first time the chain reaches eNone, the level pointer is updated and
						// m_isDoneUpdatingLevelPointer is set. Later arrivals call
						// PointerMoveCompleted instead, so the pointer update is not repeated.
						if (m_isDoneUpdatingLevelPointer == false)
						{
							RYChunkManager.SharedInstance().UpdateLevelPointer();
							m_isDoneUpdatingLevelPointer = true;
						}
						else
						{
							PointerMoveCompleted();
						}
					}
				}

				// Cleared even when the chunk manager is null and the pointer work is skipped, so
				// the flag never stays set after a finished pass.
				m_prePointerCheckExecuting = false;
		    	break;
		}
	}

	/// <summary>
	/// Moves the cursor directly to the promotional IAP step. The next PrePointerChecks call runs
	/// that check and then continues with the enum values after it, skipping everything before it.
	/// </summary>
	public void SetPrepointerNextDialogueToPromotionalIAP()
	{
		mNxtDialogue = NextDialogueEnums.ePromotionalInAppCreditItems;
	}

	/// <summary>
	/// Both coupon auto-display flags are cleared before ReferralRewards is requested, so the
	/// screen opens with a fresh opening/displayed state. With no referral coupon the chain simply
	/// advances.
	/// </summary>
	IEnumerator CheckForReferralRewards()
	{
		yield return null;
		if (RYCouponManager.SharedInstance().CheckIfReferralCouponRewardsExists())
		{
			RYCouponManager.SharedInstance().IsAutoDisplayUIScreenOpening = false;
			RYCouponManager.SharedInstance().IsAutoDisplayUIScreenDisplayed = false;
			RYUserInterfaceManager.SharedInstance().DisplayUserInterface(UserInterfaceStates.ReferralRewards);
		}
		else
		{
			PrePointerChecks();
		}
	}

	/// <summary>
	/// Same pattern as the referral check, but driven by the free-credit promo notification and
	/// showing FreeCreditsPopup.
	/// </summary>
	IEnumerator CheckForFreeCreditNotificationRewards()
	{
		yield return null;
		if (RYCouponManager.SharedInstance().CheckIfFreeCreditPromoNotificationRewardsExists())
		{
			RYCouponManager.SharedInstance().IsAutoDisplayUIScreenOpening = false;
			RYCouponManager.SharedInstance().IsAutoDisplayUIScreenDisplayed = false;
			RYUserInterfaceManager.SharedInstance().DisplayUserInterface(UserInterfaceStates.FreeCreditsPopup);
		}
		else
		{
			PrePointerChecks();
		}
	}

	/// <summary>
	/// Tries the free-credit promo first. If there is none, it falls back to the Robin Hood
	/// dialogue, and only with neither does the chain advance.
	/// </summary>
	IEnumerator CheckForFreeCreditRewards()
	{
		yield return null;
		if (RYCouponManager.SharedInstance().CheckIfFreeCreditPromoExists())
		{
			RYCouponManager.SharedInstance().IsAutoDisplayUIScreenOpening = false;
			RYCouponManager.SharedInstance().IsAutoDisplayUIScreenDisplayed = false;
			RYUserInterfaceManager.SharedInstance().DisplayUserInterface(UserInterfaceStates.FreeCreditsReward);
		}
		else if (RYCreditRobinHoodManager.SharedInstance().isRobinHoodAvailable())
		{
			RYUserInterfaceManager.SharedInstance().DisplayUserInterface(UserInterfaceStates.RobinHoodDialogue);
		}
		else
		{
			PrePointerChecks();
		}
	}
	
	/// <summary>
	/// Shows the Robin Hood dialogue when it is available. Otherwise the chain advances.
	/// </summary>
	IEnumerator CheckForRobinhoodFreeCreditRewards()
	{
		yield return null;
		if (RYCreditRobinHoodManager.SharedInstance().isRobinHoodAvailable() != false)	
		{
            // When the camera is still in its landing move, the dialogue waits 0.51 seconds.
            // Otherwise the delay is zero and the dialogue is requested right after the wait.
            float delay = 0.51f;
            if (!RYEnvtCamController.SharedInstance().IsFullyLanding)
            {
                delay = 0;
            }
            yield return new WaitForSeconds(delay);
			RYUserInterfaceManager.SharedInstance().DisplayUserInterface(UserInterfaceStates.RobinHoodDialogue);
		}
		else
		{
			PrePointerChecks();
		}
	}
	
	/// <summary>
	/// Only waits one frame and advances the chain. No dialogue is shown for this step.
	/// </summary>
	public IEnumerator CheckForPushDialogue()
	{
		yield return null;
		PrePointerChecks();
	}
	
	public IEnumerator SpinWheelAutoOpen()
	{
		yield return null;
		if (!RYEnvtCamController.SharedInstance().IsAtLandingLevel())
		{
			PrePointerChecks();
		}
		else
		{
			PrePointerChecks();
		}
	}

	/// <summary>
	/// Handles tournament results and auto popups. tournamentCheckInProgress records whether one of
	/// the two tournament branches has already handled the chain, so the fallback at the end does
	/// not advance a second time.
	/// </summary>
	public IEnumerator CheckForFriendBeaten()
	{
		yield return null;
		bool tournamentCheckInProgress = false;

		// Unlocking the achievement does not pause the chain; the tournament checks below still
		// run in the same pass.
		if (RYTournamentGoalEventManager.SharedInstance().IS_TOURNAMENT_WON_GOALEVENT_COMPLETED == true)
		{
			ApiUtility.UnlockAchievement(ApiUtility.ACH_CODE_WIN_TOURNAMENT_BEAT_FRIEND);
		}

		if (RYTournamentManager.SharedInstance().HasNewTournament || RYTournamentManager.SharedInstance().IsSaidORACHIntroDlgld)
		{
			tournamentCheckInProgress = true;

			// The call does all the work and the body is empty. The loop keeps calling while the
			// call returns true and stops on the first false.
			while (RYTournamentManager.SharedInstance().CheckAndExecuteTournamentWonDialogues())
			{
				//do nothing
			}

			// A frame passes between the won dialogues and the participation dialogues.
			yield return null;

			if (RYTournamentManager.SharedInstance().CheckAndExecuteTournamentParticipationDialogues())
			{
				//case: No auto popup, go to tournament screen after participation
				if (RYTournamentManager.SharedInstance().CheckNoAutoPopupAfterTournamentParticipation())
				{
					// IsUIPoppedUp is set before the Tournament screen is requested, so the
					// current tournament records that its popup has been shown.
					RYTournamentManager.SharedInstance().CurrentTournament.IsUIPoppedUp = true;
					RYUserInterfaceManager.SharedInstance().DisplayUserInterface(UserInterfaceStates.Tournament);
				}
				else
				{
					PrePointerChecks();
				}
			}
			else
			{
				PrePointerChecks();
			}
		}
		else if (RYTournamentManager.SharedInstance().CurrentTournament.NewRoundStarted == true &&
				RYTournamentManager.SharedInstance().CurrentTournament.JustParticipeated == false)
		{
			tournamentCheckInProgress = true;
			// NewRoundStarted is cleared before the decision, so a new round triggers this branch
			// once even when no popup follows.
			RYTournamentManager.SharedInstance().CurrentTournament.NewRoundStarted = false;
			
			// The popup needs all three: auto popups allowed, an existing user, and no level just
			// finished. If any is false, the chain advances.
			if (RYTournamentManager.SharedInstance().IS_TOURNAMENT_ALLW_ACT_AUTO_POPUP == true && 
				RYUserConfigManager.SharedInstance().IS_NOT_A_NEW_USER &&
				RYChunkManager.SharedInstance().LEVEL_FINISHED == false)
			{
				RYTournamentManager.SharedInstance().CurrentTournament.IsUIPoppedUp = true;
				yield return null;
				RYUserInterfaceManager.SharedInstance().DisplayUserInterface(UserInterfaceStates.Tournament);
			}
			else
			{
				PrePointerChecks();
			}
		}
		
		// True only when neither tournament branch ran. Each branch above either shows a screen or
		// calls PrePointerChecks itself.
		if (tournamentCheckInProgress == false)
		{
			PrePointerChecks();
		}
	}

	/// <summary>
	/// Keeps a once-per-day counter for the join-crew popup. A stamp of when the day started is
	/// stored as a DateTime.ToBinary number in string form. On a new calendar day, the counter goes
	/// back to 0 and the saved next display level is removed.
	/// </summary>
	private void ResetJoincrewDisplayPerdayCount()
	{
		System.DateTime lastAdOpendTime;
		if (PlayerPrefs.HasKey("Ads_LastShownTime__For_Chef_join"))
		{
			// lastAdOpendDate is an instance field, so the parsed stamp stays on the object after
			// this call. A stored value that is not an integer string makes Convert.ToInt64 throw.
			lastAdOpendDate = Convert.ToInt64(PlayerPrefs.GetString("Ads_LastShownTime__For_Chef_join"));
			lastAdOpendTime = System.DateTime.FromBinary(lastAdOpendDate);
			
			System.DateTime currentDateTime = System.DateTime.Now;
			System.DateTime currentDate = currentDateTime.Date;

			// Only local calendar dates are compared. For example, a stamp from 23:50 yesterday
			// checked at 00:10 today differs, so the counter resets; two stamps from the same day
			// never reset it.
			if (lastAdOpendTime.Date != currentDate)
			{
				PlayerPrefs.SetString("Ads_LastShownTime__For_Chef_join", currentDateTime.ToBinary().ToString());
				PlayerPrefs.SetInt("JoinCrew_Perday_Limit", 0);
				PlayerPrefs.DeleteKey("JoinCrew_NextDisplayLevel");
			}
		}
		else
		{
			// On first run the stamp and counter are created, but no next display level key is
			// deleted, because none can exist yet.
			PlayerPrefs.SetString("Ads_LastShownTime__For_Chef_join", System.DateTime.Now.ToBinary().ToString());
			PlayerPrefs.SetInt("JoinCrew_Perday_Limit", 0);
		}
	}

	/// <summary>
	/// Decides whether to show a join-crew screen. It requires a per-day limit not yet reached, all
	/// tutorials completed, no crew data, and a config flag for the current join-crew type. Saved
	/// display details then choose between JoinCrewScreen and the BeAloneChefCrew_Info screen.
	/// </summary>
	public IEnumerator CheckForJoinCrewDialogue()
	{
		// The day rollover is applied before the frame wait, so the limit check below already sees
		// a counter that was reset today.
		ResetJoincrewDisplayPerdayCount();
		yield return null;
		int joinCrew_Limit = RYConfigManager.SharedInstance().GetCrewDisplayLimit();
		// The popup is skipped once the stored count reaches the configured limit. For example,
		// with a limit of 2 and a count of 2 it is skipped; with a count of 1 it may show.
		if (PlayerPrefs.GetInt("JoinCrew_Perday_Limit", 0) >= joinCrew_Limit)
		{
			PrePointerChecks();
			yield break;
		}
		if(RYTutorialManager.SharedInstance().IsAllTutorialsCompleted &&
		   (Remy.Social.Api.ApiUtility.CrewData == null || Remy.Social.Api.ApiUtility.CrewData.Count == 0))
		{			
			// If no display details are saved yet, the current completed-level count and both
			// seeds are stored as the reference for a later pass.
			if(!RYUserConfigManager.SharedInstance().PlayerPrefs_HasKey("JoinCrew_NextDisplayLevel"))
			{
	            int totalGames = RYUserConfigManager.SharedInstance().LevelProgress.Count;
	            List<object> nextPlayDetails = new List<object>();
	            nextPlayDetails.Add(totalGames);
	            nextPlayDetails.Add(RYUserConfigManager.SharedInstance().getRandomSeed());
	            nextPlayDetails.Add(RYUserConfigManager.SharedInstance().getReplaySeed());

	            RYUserConfigManager.SharedInstance().SaveJoinCrewScreenDisplayDetails(nextPlayDetails);
			}

			List<bool> nextCrewDisplayDetails = RYConfigManager.SharedInstance().GetCrewDisplayDetails();
			JoinCrew joinCrewType = RYEnvtCamController.SharedInstance().GetJoinCrewType();
			// The per-type flag can only block the popup. A null list, or one with no entry at
			// this type's index, lets the check fall through to showing a screen.
			if (nextCrewDisplayDetails != null && nextCrewDisplayDetails.Count > ((int)joinCrewType))
			{
				if(!nextCrewDisplayDetails[(int)joinCrewType])	
				{
					PrePointerChecks();
					yield break;
				}
			}

            // When the current level matches the saved details, the full JoinCrewScreen opens.
            // Otherwise an analytics event is sent, the info screen opens, and the saved details
            // are replaced with null.
            if(RYUserConfigManager.SharedInstance().IsCurrentLevelMatchSavedDisplayDetails())
            {
                RYUserInterfaceManager.SharedInstance().DisplayUserInterface(UserInterfaceStates.JoinCrewScreen);
            }
            else
            {
				Hashtable payload = new Hashtable() { { "game_screen", "CrewPopup" }, { "ab_test_variant", 2 } };
				RYAnalytics.SharedInstance().SendAdjustEvent(RYAdjustSDKManager.EVENTTOKEN_GAME_SCREEN, payload: payload);

            	RYUserInterfaceManager.SharedInstance().DisplayUserInterface(UserInterfaceStates.BeAloneChefCrew_Info);
            	RYUserConfigManager.SharedInstance().SaveJoinCrewScreenDisplayDetails(null);
            }
		}
		else
		{
			PrePointerChecks();
		}
	}

	/// <summary>
	/// Shows the crew team-up screen once. It requires the landing level, completed tutorials, and
	/// a screen not yet seen, and it shows only at exactly 3 or 5 completed levels.
	/// </summary>
	public IEnumerator CheckForCrewTeamUp()
	{
		yield return null;
		if (!RYEnvtCamController.SharedInstance().IsAtLandingLevel())
		{
			PrePointerChecks();
		}
		else if (RYTutorialManager.SharedInstance().IsAllTutorialsCompleted == false)
		{
			PrePointerChecks();
		}
		else if (RYUserConfigManager.SharedInstance().IS_CREW_TEAM_UP_SEEN == true)
		{
			PrePointerChecks();
		}
		else 
		{
			int totalGames = RYUserConfigManager.SharedInstance().LevelProgress.Count;
			// For example, 4 completed levels advance the chain, and 5 completed levels show the
			// screen. Any count other than 3 or 5 never shows it here.
			if ((totalGames != 3) && (totalGames != 5)) 
			{
				PrePointerChecks();
			}
			else
			{
				RYUserInterfaceManager.SharedInstance().DisplayUserInterface(UserInterfaceStates.CrewTeamUp_Screen);
			}
		}
	}
	
    /// <summary>
    /// This coroutine does not wait a frame first. When the outer condition fails, it calls
    /// PrePointerChecks in the same frame in which it was started.
    /// </summary>
    IEnumerator CheckForNewGameAlert()
    {
		// The alert is considered only past the configured level, with no new world unlock
		// pending, with the alert key never written, and when not in the Swedish chef bot mode.
		if ((RYUserConfigManager.SharedInstance().LevelProgress.Count > 
            RYConfigManager.SharedInstance().BackgroundCorrectionNeededLevelNo) && 
			(RYWorldUnlocker.SharedInstance().Get_New_WorldUnlock_Status() == false) && 
			(PlayerPrefs.HasKey(RYConfigManager.bg78UpdateAlertCheck) == false) &&
			(Remy.CandyBlastCore.CandyBlastGlobal.IS_SWEDISH_CHEF_BOT == false))
        {
			// Polls once per frame until both subscription info and remote config data are flagged
			// available. The chain stays paused here for as long as either flag stays false.
			while (RYSubscriptionManager.SharedInstance().IS_SUBSCRIPTION_INFO_AVAILABLE == false ||
					RYRemoteConfigManager.SharedInstance().IS_REMOTE_CONFIG_DATA_AVAILABLE == false)
			{
				yield return null;
			}

			if(RYSubscriptionManager.SharedInstance().IS_SUSBCRIPTION_AVAILABLE() == false)
			{
				RYUserInterfaceManager.SharedInstance().DisplayUserInterface(UserInterfaceStates.NewGameAlert); 
			}
			else
			{
				// Subscribers get the alert key written instead of the alert. Because the outer
				// check tests HasKey, this alert is then skipped on every later pass.
				PlayerPrefs.SetInt(RYConfigManager.bg78UpdateAlertCheck, 1);	
				PrePointerChecks();
			}
        }
        else
        {
            PrePointerChecks();
        }
    }

	/// <summary>
	/// The Satisfaction screen is requested only when the stored satisfaction value differs from
	/// eNotAnsweredYet, all tutorials are completed, and the camera is at the landing level. Every
	/// other case advances the chain.
	/// </summary>
	public IEnumerator CheckForRateUs()
	{
		yield return null;
		
		if(!(RYUserConfigManager.SharedInstance().Satisfaction == 
				RYUserConfigManager.ForgotPasswordUserSatisfaction.eNotAnsweredYet))
		{
            if (RYTutorialManager.SharedInstance().IsAllTutorialsCompleted &&
					RYEnvtCamController.SharedInstance().IsAtLandingLevel())
			{
				RYUserInterfaceManager.SharedInstance().DisplayUserInterface(UserInterfaceStates.Satisfaction);
			}
			else
			{
				PrePointerChecks();
			}
		}
		else
		{
			PrePointerChecks();
		}
	}
	
	public IEnumerator CheckForUserToEnterUserName()
	{
		yield return null;
		if(RYUserConfigManager.SharedInstance().NAME == "")
		{
			RYUserInterfaceManager.SharedInstance().DisplayUserInterface(UserInterfaceStates.NameScreen);
		}
		else
		{
			PrePointerChecks();
		}
	}

	/// <summary>
	/// Shows the generic version-upgrade screen. This needs the version-upgraded flag, either the
	/// new-level flag or the upgrade-chest flag, and a stored old version number strictly below the
	/// configured one.
	/// </summary>
	public IEnumerator CheckForGenericVersionUpgrade()
	{
		yield return null;

		if(((RYUserConfigManager.SharedInstance().IS_VERSION_UPGRADED) &&  
		    (RYRemoteConfigManager.IS_NEW_LEVEL_AVAILABLE_FLAG ||
             RYRemoteConfigManager.IS_GENERIC_VERSION_UPGRADED_CHEST_FLAG)))
		{
			if (PlayerPrefs.HasKey("OLD_VERSION_NUMBER"))
			{
				float oldVersionNumber = PlayerPrefs.GetFloat("OLD_VERSION_NUMBER");
				// Equal values count as not older. In that case the upgraded flag is cleared, so
				// the screen is not considered again.
				if (oldVersionNumber < RYConfigManager.SharedInstance().OLD_VERSION_NUMBER)
				{
					// Only this branch advances without clearing IS_VERSION_UPGRADED. If the
					// camera has not landed on the level pointer, a later pass can still show the
					// screen.
					if(RYEnvtCamController.SharedInstance() != null && 
						RYEnvtCamController.SharedInstance().ENVT_CAM_STATE == EnvtCamStates.eLandedOnLevelPointer)
					{
						RYUserInterfaceManager.SharedInstance().DisplayUserInterface(UserInterfaceStates.GenericVersionUpgrade);
					}
					else
					{
						PrePointerChecks();
					}
				}
				else
				{
					RYUserConfigManager.SharedInstance().IS_VERSION_UPGRADED = false;
					PrePointerChecks();
				}
			}
			else
			{
				RYUserConfigManager.SharedInstance().IS_VERSION_UPGRADED = false;
				PrePointerChecks();
			}
		}
		else
		{
			// Every path that rules the screen out, other than the camera check, clears
			// IS_VERSION_UPGRADED.
			RYUserConfigManager.SharedInstance().IS_VERSION_UPGRADED = false;
			PrePointerChecks();
		}
	}
	
	/// <summary>
	/// When SHOW_REMOVE_ADS is false, the intro screen takes precedence over the regular
	/// achievements auto-open. The regular screen opens for either the repeat trigger or the
	/// first-time trigger.
	/// </summary>
	public IEnumerator CheckForAchievementAutoOpen()
	{
		yield return null;
		if (!RYInAppManager.SharedInstance().SHOW_REMOVE_ADS)
		{
			if(RYAchievementFeatureManager.SharedInstance().TRIGGER_ACHIEVEMENTS_AUTO_OPEN_INTRO)
			{
				RYUserInterfaceManager.SharedInstance().DisplayUserInterface(UserInterfaceStates.AchievementsAutoOpenIntro);
			}
			else if (RYAchievementFeatureManager.SharedInstance().TRIGGER_ACHIEVEMENTS_AUTO_OPEN || RYAchievementFeatureManager.SharedInstance().TRIGGER_ACHIEVEMENTS_AUTO_OPEN_FIRST_TIME)
			{
				RYUserInterfaceManager.SharedInstance().DisplayUserInterface(UserInterfaceStates.AchievementsAutoOpen);
			}
			else 
			{
				PrePointerChecks();
			}
		}
		else
		{
			PrePointerChecks();
		}
	}
	
	/// <summary>
	/// Shows at most one booster-related screen per pass; the first matching branch wins and later
	/// branches wait for another pass.
	/// </summary>
	public IEnumerator CheckForBoosterUnlock()
	{
		yield return null;
		int currentLevelAvailable = RYUserConfigManager.SharedInstance().LevelProgress.Count+1;
		// The new-world test uses the level after the next playable one. For example, 29 completed
		// levels make currentLevelAvailable 30, and the test asks about level 31; if a world opens
		// there, no booster screen is shown.
		if(RYChunkManager.SharedInstance().CheckForNewWorldOpen(currentLevelAvailable+1))
		{
			PrePointerChecks();
		}
	    else if(RYBoosterManager.SharedInstance().IS_HAMMER_UNLOCKED &&
		        (RYUserInterfaceManager.SharedInstance().BOOSTER_NEW_UNLOCK_DIALOGUE == false))
	    {
	        RYUserInterfaceManager.SharedInstance().DisplayUserInterface(UserInterfaceStates.BoosterNewUnlock);
	    }
	    else if (RYBoosterManager.SharedInstance().IsBoosterUnlockEnabled &&
	            ((RYUserConfigManager.SharedInstance().LevelProgress.Count == RYConfigManager.SharedInstance().CookieBoosterUnlockLevel && RYBoosterManager.SharedInstance().IsUnlockByNumber) ||
                (!RYBoosterManager.SharedInstance().IsUnlockByNumber && RYUserConfigManager.SharedInstance().WON_LEVEL_OBJECTIVE_CUPCAKE) && 
					(RYBoosterManager.SharedInstance().ShouldShowUnlockScreen[0] == true)))
        {
            RYUserConfigManager.SharedInstance().UNLOCK_BOOSTERTYPE = BoosterItemTypes.eCookie;
            // Slot 0 is cleared once the cookie screen is chosen, so the objective-based path
            // cannot show it again.
            RYBoosterManager.SharedInstance().ShouldShowUnlockScreen[0] = false;
            RYUserInterfaceManager.SharedInstance().DisplayUserInterface(UserInterfaceStates.BoosterUnlock);
        }
		else if (RYBoosterManager.SharedInstance().IsBoosterUnlockEnabled &&
                ((RYUserConfigManager.SharedInstance().LevelProgress.Count == RYConfigManager.SharedInstance().FrostingBoosterUnlockLevel && RYBoosterManager.SharedInstance().IsUnlockByNumber) ||
                (!RYBoosterManager.SharedInstance().IsUnlockByNumber && RYUserConfigManager.SharedInstance().WON_LEVEL_OBJECTIVE_FROSTING)))
	    {
        	RYUserConfigManager.SharedInstance().UNLOCK_BOOSTERTYPE = BoosterItemTypes.eFrosting;
        	// Slot 1 is cleared for frosting, but this condition does not read it. Frosting's own
        	// test is only the level count or the won frosting objective.
        	RYBoosterManager.SharedInstance().ShouldShowUnlockScreen[1] = false;
        	RYUserInterfaceManager.SharedInstance().DisplayUserInterface(UserInterfaceStates.BoosterUnlock);
    	}
		else if (RYBoosterManager.SharedInstance().IsBoosterUnlockEnabled &&
                ((RYUserConfigManager.SharedInstance().LevelProgress.Count == RYConfigManager.SharedInstance().CurryBoosterUnlockLevel && RYBoosterManager.SharedInstance().IsUnlockByNumber) ||
                (!RYBoosterManager.SharedInstance().IsUnlockByNumber && RYUserConfigManager.SharedInstance().WON_LEVEL_OBJECTIVE_CURRY)))
		{
			RYUserConfigManager.SharedInstance().UNLOCK_BOOSTERTYPE = BoosterItemTypes.eCurry;
			// Same as frosting, using slot 2 and the curry level or curry objective.
			RYBoosterManager.SharedInstance().ShouldShowUnlockScreen[2] = false;
			RYUserInterfaceManager.SharedInstance().DisplayUserInterface(UserInterfaceStates.BoosterUnlock);
		}
		else if (RYBoosterManager.SharedInstance().IsBoosterUnlockEnabled &&
												(RYUserConfigManager.SharedInstance().LevelProgress.Count == RYConfigManager.SharedInstance().EnvelopeBoosterUnlockLevel && RYBoosterManager.SharedInstance().IsUnlockByNumber))
		{
			// Envelope, candy orb and melting can only unlock by level number. None of them has an
			// objective-based path or a ShouldShowUnlockScreen slot here.
			RYUserConfigManager.SharedInstance().UNLOCK_BOOSTERTYPE = BoosterItemTypes.eEnvelope;
			RYUserInterfaceManager.SharedInstance().DisplayUserInterface(UserInterfaceStates.BoosterUnlock); 
		}
		else if (RYBoosterManager.SharedInstance().IsBoosterUnlockEnabled &&
                (RYUserConfigManager.SharedInstance().LevelProgress.Count == RYConfigManager.SharedInstance().CandyOrbBoosterUnlockLevel && RYBoosterManager.SharedInstance().IsUnlockByNumber))
		{
			RYUserConfigManager.SharedInstance().UNLOCK_BOOSTERTYPE = BoosterItemTypes.eCandyOrb;
			RYUserInterfaceManager.SharedInstance().DisplayUserInterface(UserInterfaceStates.BoosterUnlock); 
		}
		else if (RYBoosterManager.SharedInstance().IsBoosterUnlockEnabled &&
                (RYUserConfigManager.SharedInstance().LevelProgress.Count == RYConfigManager.SharedInstance().MeltingBoosterUnlockLevel && RYBoosterManager.SharedInstance().IsUnlockByNumber))
		{
			RYUserConfigManager.SharedInstance().UNLOCK_BOOSTERTYPE = BoosterItemTypes.eMelting;
			RYUserInterfaceManager.SharedInstance().DisplayUserInterface(UserInterfaceStates.BoosterUnlock); 
		}
        else if (RYTutorialManager.SharedInstance().IsAllTutorialsCompleted == false)
        {
            PrePointerChecks();
        }
		else if (PlayerPrefs.GetInt("HASINTRODUCEDFREEDOUGH", 0) == 0 && 
					RYDailySpinManager.SharedInstance().IsSpinAvailableToday() == false &&
					RYUserConfigManager.SharedInstance().LevelProgress.Count >= 
						(RYTutorialManager.SharedInstance().Get_Level_Threshold_For_ML_Freedough_Tutorial + 15))
		{
			// Current tutorials are removed before the popup opens.
			RYTutorialManager.SharedInstance().RemoveAllCurrentTutorials();
			RYUserInterfaceManager.SharedInstance().DisplayUserInterface(UserInterfaceStates.FreeDough_Info_Popup);
		}
		else
		{
			PrePointerChecks();
		}
	}

	/// <summary>
	/// Only applies after the Swedish world is unlocked. When the screen is shown,
	/// m_isMoreLevelsIndication is set so that closing the eMoreLevels alert resumes the chain.
	/// </summary>
	IEnumerator CheckForMoreLevelsToCome()
	{
		yield return null;
		if(RYWorldUnlocker.SharedInstance().IS_SWEDISH_WORLD_UNLOCKED == true)
		{
            // If the scroll map is absent, the null-conditional yields null, which does not equal
            // true, so display is treated as unavailable.
            bool isDisplayAvailable = (RYCandyBlastScrollMap.SharedInstance?.isDisplayMoreLevelsAvailable == true);
            // The new-level flag is cleared on every pass after the Swedish unlock, whether or not
            // the screen appears.
            RYRemoteConfigManager.IS_NEW_LEVEL_AVAILABLE_FLAG = false;

			// The screen shows when the count is between the two limits. For example, with
			// AfterSweedishLevelLaunch 200 and a maximum of 250, counts 200 to 249 show it
			// (count+1 up to 250), and 250 does not.
			if(isDisplayAvailable && RYUserConfigManager.SharedInstance().LevelProgress.Count >= RYConfigManager.AfterSweedishLevelLaunch&&
			RYUserConfigManager.SharedInstance().LevelProgress.Count+1 <= RYConfigManager.SharedInstance().MaximumLevelLaunchInaGameplay)
			{
				RYUserInterfaceManager.SharedInstance().DisplayUserInterface(UserInterfaceStates.MoreLevelsToComeScreen);
				m_isMoreLevelsIndication = true;
			}
			else
			{
				PrePointerChecks();
			}
		}
		else
		{
			PrePointerChecks();
		}
	}

	/// <summary>
	/// Checks subscription notices in priority order, shows at most one per pass, and advances only
	/// when none applies.
	/// </summary>
	IEnumerator CheckForSubscriptionInfo()
	{
		yield return null;
		if (RYLocalSubscriptionFeatureManager.SharedInstance().IS_FREETRIAL_COMPLETED)
		{
			DisplayFreeTrialOverUI();
			// The Firebase event and user property are sent right after the free-trial screen is
			// requested, on every pass that takes this branch.
			RYAnalytics.SharedInstance().SendFirebaseEvent(FirebaseEvents.eFreeTrialCancelled, null);

			FirebaseAnalytics.SetUserProperty(AnalyticParameters.eFREE_TRIAL_CANCELLED, "true");
		}

		else if (RYLocalSubscriptionFeatureManager.SharedInstance().IS_DWInfo_UNSHOWN())
		{
			// Each notice is marked shown before its screen opens, so it appears once even if the
			// chain restarts while the screen is up.
			RYLocalSubscriptionFeatureManager.SharedInstance().SET_DWInfo_SHOWN();
			
			DisplayAutorenewdUI();
		}

		else if (RYLocalSubscriptionFeatureManager.SharedInstance().IS_UNStoppedInfo_UNSHOWN())
		{
			// This notice leads to the same auto-renewed screen as the one above, but it has its
			// own shown flag.
			RYLocalSubscriptionFeatureManager.SharedInstance().SET_UNStoppedInfo_SHOWN();
			
			DisplayAutorenewdUI();
        }
		else if (RYLocalSubscriptionFeatureManager.SharedInstance().IS_SUBEXPIRED_UNSHOWN())
		{
			RYLocalSubscriptionFeatureManager.SharedInstance().SET_SUBEXPIRED_SHOWN();
			DisplaySubExpiredUI();
				RYAnalytics.SharedInstance().SendFacebookEvent(FirebaseEvents.eSubscriptionExpired);
		}
        else
		{
			PrePointerChecks();
		}
	}

	/// <summary>
	/// Builds the SubscriptionInfo payload for an ended free trial. Only the description is passed
	/// through string.Format with the localized pack name; the title goes in unformatted.
	/// </summary>
	public void DisplayFreeTrialOverUI()
	{
		Dictionary<string, object> Data = new Dictionary<string, object>();
		Data.Add("from_prepointer", true);
		Data.Add("subscriptionPackType", RYSubscriptionManager.SharedInstance().CURRENT_SBCPTN_INFO.PACK_TYPE);

		string localized_name = RYLocalizationManager.SharedInstance().getLocalizedString(RYSubscriptionManager.SharedInstance().CURRENT_SBCPTN_INFO.PACK_NAME);
		string localized_title = RYLocalizationManager.SharedInstance().getLocalizedString("subscription_header_freetrialexpire");
		Data.Add("localized_title", localized_title);
		localized_title = RYLocalizationManager.SharedInstance().getLocalizedString("subscription_desc_freetrialexpire");
		// The localized_title variable is reused to hold the description template. The pack name
		// fills the template's first placeholder, and a template without placeholders comes
		// through unchanged.
		Data.Add("localized_desc", string.Format(localized_title, localized_name));

		// The screen receives this screen's UI_STATE as the sender, along with the dictionary. The
		// from_prepointer key marks that the request came from this chain.
		UserInterfaceCommunicationData userInterfaceData = new UserInterfaceCommunicationData(this.UI_STATE, AlertStatus.eNuetral, Data);
		RYUserInterfaceManager.SharedInstance().DisplayUserInterface(UserInterfaceStates.SubscriptionInfo, userInterfaceData);
	}

	/// <summary>
	/// Same payload shape as the free-trial version, but here both title and description are
	/// formatted with the localized pack name.
	/// </summary>
	public void DisplaySubExpiredUI()
	{
		Dictionary<string, object> Data = new Dictionary<string, object>();
		Data.Add("from_prepointer", true);
		Data.Add("subscriptionPackType", RYSubscriptionManager.SharedInstance().CURRENT_SBCPTN_INFO.PACK_TYPE);

		string localized_name = RYLocalizationManager.SharedInstance().getLocalizedString(RYSubscriptionManager.SharedInstance().CURRENT_SBCPTN_INFO.PACK_NAME);
		string localized_title = RYLocalizationManager.SharedInstance().getLocalizedString("subscription_header_timeexpire");
		Data.Add("localized_title", string.Format(localized_title, localized_name));
		localized_title = RYLocalizationManager.SharedInstance().getLocalizedString("subscription_desc_timeexpire");
		Data.Add("localized_desc", string.Format(localized_title, localized_name));

		UserInterfaceCommunicationData userInterfaceData = new UserInterfaceCommunicationData(this.UI_STATE, AlertStatus.eNuetral, Data);
		RYUserInterfaceManager.SharedInstance().DisplayUserInterface(UserInterfaceStates.SubscriptionInfo, userInterfaceData);
	}

	/// <summary>
	/// Shared by two renewal-related notices in CheckForSubscriptionInfo. Title and description
	/// both take the localized pack name.
	/// </summary>
	public void DisplayAutorenewdUI()
	{
		Dictionary<string, object> Data = new Dictionary<string, object>();
		Data.Add("from_prepointer", true);
		Data.Add("subscriptionPackType", RYSubscriptionManager.SharedInstance().CURRENT_SBCPTN_INFO.PACK_TYPE);

		string localized_name = RYLocalizationManager.SharedInstance().getLocalizedString(RYSubscriptionManager.SharedInstance().CURRENT_SBCPTN_INFO.PACK_NAME);
		string localized_title = RYLocalizationManager.SharedInstance().getLocalizedString("subscription_header_packrenewd");
		Data.Add("localized_title", string.Format(localized_title, localized_name));
		localized_title = RYLocalizationManager.SharedInstance().getLocalizedString("subscription_desc_packrenewd");
		Data.Add("localized_desc", string.Format(localized_title, localized_name));

		UserInterfaceCommunicationData userInterfaceData = new UserInterfaceCommunicationData(this.UI_STATE, AlertStatus.eNuetral, Data);
		RYUserInterfaceManager.SharedInstance().DisplayUserInterface(UserInterfaceStates.SubscriptionInfo, userInterfaceData);
	}

    /// <summary>
    /// Shows the daily login gold screen when the daily gold manager reports a gift item. Otherwise
    /// the chain advances.
    /// </summary>
    IEnumerator CheckForSubscriptionDialyLoginGold()
    {
		yield return null;
		if (RYDailyGoldManager.SharedInstance().IsHavingGiftItem())
        {
            RYUserInterfaceManager.SharedInstance().DisplayUserInterface(UserInterfaceStates.DailyLoginGold);
        }
		else
        {
            PrePointerChecks();
        }
    }

	/// <summary>
	/// The tutorial manager decides whether the gift tutorial is due. If it is not, the chain moves
	/// on.
	/// </summary>
	public IEnumerator CheckForGiftTutorial()
	{
		yield return null;
		if (RYTutorialManager.SharedInstance().CheckForGiftTutorial())
		{
			RYUserInterfaceManager.SharedInstance().DisplayUserInterface(UserInterfaceStates.GiftTutorial);
		}
		else
		{
			PrePointerChecks();
		}
	}

	public IEnumerator CheckForAppleWatchCredit()
	{
		yield return null;
		if(!RYEnvtCamController.SharedInstance().IsAtLandingLevel())
		{
			PrePointerChecks();
		}
		else if(RYAppleWatchManager.SharedInstance().IsAppleWatchPlatform())
		{
			if(RYUserConfigManager.SharedInstance().IsAppleWatchRewarded())
			{
				PrePointerChecks();
			}
			else if(RYAppleWatchManager.SharedInstance().IsAppleWatchSupported())
			{
				RYUserInterfaceManager.SharedInstance().DisplayUserInterface(UserInterfaceStates.AppleWatchCredit);
			}
			else
			{
				PrePointerChecks();
			}
		}
		else
		{
			PrePointerChecks();
		}
	}

	/// <summary>
	/// Auto-opens the special event fly-up screen for an event not yet played. The first-time flag
	/// opens it right away; a toast message other than string.Empty opens it only when no other UI
	/// or game state is in the way.
	/// </summary>
	public IEnumerator CheckForSpecialEventAutoPopUp()
	{
		yield return null;

		if (RYSpecialEventManagerBundle.SharedInstance().IS_SPECIAL_EVENT_PLAYED == false &&
									  (RYSpecialEventManagerBundle.SharedInstance().IS_FIRST_TIME_SPECIAL_EVENT_AUTO_POP_UP || 
					   					(RYSpecialEventManagerBundle.SharedInstance().TOAST_MESSAGE_TO_BE_SHOWN_ON_CHALLENGE_HUT != string.Empty)))
		{
			#region Auto Pop Up for Special Event
			if (RYSpecialEventManagerBundle.SharedInstance().IS_FIRST_TIME_SPECIAL_EVENT_AUTO_POP_UP)
			{
				// The first-time flag is cleared before the screen opens, so this branch runs
				// once.
				RYSpecialEventManagerBundle.SharedInstance().IS_FIRST_TIME_SPECIAL_EVENT_AUTO_POP_UP = false;
				RYUserInterfaceManager.SharedInstance().DisplayUserInterface(UserInterfaceStates.SpecialEventFlyUPScreen);
				// m_fromSpecialEventAutoOpen tells the eInfo close handler to resume the chain
				// once this screen's info dialogue closes.
				m_fromSpecialEventAutoOpen = true;
			}
			else if (RYUserInterfaceManager.SharedInstance().TUTORIAL_HANDS_AVAILABLE == 0 &&
						RYUserConfigManager.SharedInstance().IS_NOT_A_NEW_USER == true &&
							RYUserConfigManager.SharedInstance().NUM_TIMES_ROUND_DONE == 0 &&
							RYChunkManager.SharedInstance().LEVEL_FINISHED == false &&
						RYUserInterfaceManager.SharedInstance().FireTestPopUpPanel == null &&
						RYUserInterfaceManager.SharedInstance().IS_MULTIPLAYER_GAME_PAUSED == false)
			{
				RYUserInterfaceManager.SharedInstance().DisplayUserInterface(UserInterfaceStates.SpecialEventFlyUPScreen);
				m_fromSpecialEventAutoOpen = true;
			}
			#endregion Auto Pop Up for Special Event
			else
			{
				// When the event qualifies but the screen is held back, specialEventInfoShownOnce
				// goes back to 0 before the chain advances.
				PlayerPrefs.SetInt("specialEventInfoShownOnce", 0);
				PrePointerChecks();
			}
		}
		else
		{
			PrePointerChecks();
		}
	}

	/// <summary>
	/// Asks for a social login once, after the Swedish world unlock. This needs FORCE_FBLOGIN_POPUP
	/// to be 0, delayed login enabled, and no login through any of the three providers.
	/// </summary>
	public IEnumerator CheckForFacebookLogin()
	{
		yield return null;
		if (PlayerPrefs.GetInt("FORCE_FBLOGIN_POPUP", 0) == 0 && RYRemoteConfigManager.SharedInstance().IS_DELAYED_LOGIN_AVAILABLE)
		{
			if ((RYLoginManager.SharedInstance().IsLoggedInWithFB() == false) &&
				(RYLoginManager.SharedInstance().IsLoggedInWithGPlus() == false) &&
				(RYLoginManager.SharedInstance().IsLoggedInWithGameCenter() == false) &&
					(RYUserConfigManager.SharedInstance().ASKED_LOGIN_AT_SWEDISH_UNLOCK == false))
			{
				if (RYWorldUnlocker.SharedInstance().IS_SWEDISH_WORLD_UNLOCKED == true)
				{
					if (RYEnvtCamController.SharedInstance().IsAtLandingLevel())
					{
						Debug.LogError("Has No Plays call game over for login");
						// ASKED_LOGIN_AT_SWEDISH_UNLOCK is set before either screen opens, so the
						// request is never repeated. The landing-level state picks between the
						// game-over style screen and the no-slots screen.
						RYUserConfigManager.SharedInstance().ASKED_LOGIN_AT_SWEDISH_UNLOCK = true;
                        RYUserInterfaceManager.SharedInstance().DisplayUserInterface(UserInterfaceStates.KeepPlaying_FromGameOver);
					}
					else
					{
						Debug.LogError("Has No Plays call no slot screen for login");
						RYUserConfigManager.SharedInstance().ASKED_LOGIN_AT_SWEDISH_UNLOCK = true;
						RYUserInterfaceManager.SharedInstance().DisplayUserInterface(UserInterfaceStates.NoSlotsScreen);
					}
				}
				else
				{
					PrePointerChecks();
				}
			}
			else
			{
				PrePointerChecks();
			}
		}
		else
		{
			PrePointerChecks();
		}
	}

	/// <summary>
	/// Shows the single special chef unlock screen for the id returned by SpecialChefAvailable, or
	/// advances when that returns -1.
	/// </summary>
	public IEnumerator CheckForSpecialSingleChefUnlock()
	{
		yield return null;
		int specialChefId = SpecialChefAvailable();
		if (SpecialChefAvailable() >= 0)
		{
			RYUserInterfaceManager.SharedInstance().DisplayUserInterface(UserInterfaceStates.SpecialSingleChefUnlockScreen, specialChefId);
		}
		else
		{
			PrePointerChecks();
		}
	}

	/// <summary>
	/// Tries the chef roulette wheel first, then the prop-kit wheel, and finally the special chef
	/// unlock screen.
	/// </summary>
	public IEnumerator CheckForSpecialChefUnlock()
	{
		yield return null;
		RYChefRouletteManager.enableLogging();

		// When the roulette wants to auto-open, its model trigger is called, and this method does
		// not call PrePointerChecks.
		if(RYChefRouletteManager.SharedInstance.shouldDisplayWheelAutoOpen())
		{
			RYChefRouletteManager.SharedInstance.modelTriggerWheelAutoOpen();
		}else
		{
			RYChefRouletteManager.SharedInstance.LogBlockError();
			if (RYPropKitRoulletteManager.SharedInstance.CheckForPropKitWheelAutoOpen())
			{
			}
			else
			{
				// Any id of zero or above opens the special chef screen; -1 means none is pending
				// and the chain advances.
				int specialChefId = SpecialChefAvailable();
				if (specialChefId >= 0)
				{
					RYUserInterfaceManager.SharedInstance().DisplayUserInterface(UserInterfaceStates.SpecialChefUnlockScreen,
							specialChefId);
				}
				else
				{
					PrePointerChecks();
				}
			}
		}
	}

	/// <summary>
	/// After all tutorials, shows the level-up screen for the chef chosen by the level-up manager.
	/// With no such chef it hands over to the booster cross-promo check, and this method does not
	/// call PrePointerChecks in that branch.
	/// </summary>
	public IEnumerator CheckForChefUpgrade()
	{
		yield return null;

		if(RYTutorialManager.SharedInstance().IsAllTutorialsCompleted)
		{
            int chefId = RYCharacterLevelUpManager.SharedInstance().GetAutoPopUpChefId();
            if (chefId >= 0)
            {
                RYUserInterfaceManager.SharedInstance().DisplayUserInterface(UserInterfaceStates.ChefLevelUpScreen, chefId);
            }
            else
            {
				RYInventoryBoostersManager.SharedInstance.CheckForDisplayBoosterCrossPromoAndExecute();
            }
		}
		else
		{
			PrePointerChecks();
		}
	}

	/// <summary>
	/// Sets m_roundRobinShown when the stored round-robin date string equals today's date string.
	/// Both strings come from DateTime.ToString, so the match depends on the same culture format
	/// being used when the date was stored.
	/// </summary>
	void SetRoundRobinStatus()
	{
		m_roundRobinShown = false;

		if (PlayerPrefs.HasKey("RoundRobinDateString"))
		{
			string currentDateString;
			DateTime currentDate = System.DateTime.Now;

			currentDateString = currentDate.Date.ToString();
			if (PlayerPrefs.GetString("RoundRobinDateString").Equals(currentDateString))
			{
				m_roundRobinShown = true;
			}
		}
	}
	
	/// <summary>
	/// Decides whether screenNumber may show in a rotation over 0, 1 and 2. A missing key reads as
	/// 0. Values above 2 are clamped to 2 and written back before the comparison.
	/// </summary>
	bool CheckScreenTurn(int screenNumber)
	{
		bool retVal = false;
		int lastShownScreen = PlayerPrefs.GetInt("RoundRobinLastShownScreen");
		
		// This removes if the last shown screen is greater than 2 and will cause screen number 2 to be shown
		lastShownScreen = (lastShownScreen <= 2) ? lastShownScreen : 2;
		PlayerPrefs.SetInt("RoundRobinLastShownScreen", lastShownScreen);
		
		if (!m_roundRobinShown && (PlayerPrefs.GetInt("RoundRobinLastShownScreen", 0) == screenNumber))
		{
			retVal = true;
			screenNumber++;
			// On a match the stored index moves to the next screen, wrapping modulo 3. For
			// example, screenNumber 2 stores 0 and screenNumber 0 stores 1. No match leaves the
			// stored value as clamped.
			PlayerPrefs.SetInt("RoundRobinLastShownScreen", (screenNumber % 3));
		}
		return retVal;
	}

    /// <summary>
    /// Returns the first chef in the launch-display list that is still locked, or -1. Chefs that
    /// are already unlocked are saved back as displayed and the list is read again.
    /// </summary>
    int SpecialChefAvailable()
    {
        int unlockedChef = -1;
        // Nothing is checked until the completed-level count is strictly above the auto-popup
        // start level, so at the start level itself the result is -1.
        if (RYUserConfigManager.SharedInstance().LevelProgress.Count > RYConfigManager.SharedInstance().getAutoPopUpstartLevel())
        {
            List<object> chefIdsToShow = RYUserConfigManager.SharedInstance().GetChefForLaunchDisplay();
            if (chefIdsToShow != null && chefIdsToShow.Count > 0)
            {
                // The loop never increments i and always reads entry 0. It ends when a locked chef
                // is found or when the reloaded list has a count of zero.
                for (int i = 0; i < chefIdsToShow.Count;)
                {
                    unlockedChef = System.Convert.ToInt32(chefIdsToShow[0]);
                    if (RYChefDetailManager.SharedInstance().IsCharacterUnlocked(unlockedChef) == false)
                    {
                        break;
                    }

                    //This chef is already unlocked. So, not displaying it
                    RYUserConfigManager.SharedInstance().SaveChefForLaunchDisplay(unlockedChef, true);
                    // The list is read again after each save, so the next iteration sees whatever
                    // the save changed, and unlockedChef goes back to -1 in case the list is now
                    // empty.
                    chefIdsToShow = RYUserConfigManager.SharedInstance().GetChefForLaunchDisplay();
                    unlockedChef = -1;
                }
            }
        }

        return unlockedChef;
    }

    /// <summary>
    /// Looks for a tutorial this turn, starts it after a 3.1 second delay, and polls until it is in
    /// view or a stop condition holds. It then updates the tutorial-blocking prefs and always
    /// advances the chain at the end.
    /// </summary>
    private IEnumerator CheckForTutorials(bool isFromPrePointerCheck = false)
	{
		// Both prefs are written before the frame wait, so other code running in that frame
		// already sees a tutorial as in progress.
		PlayerPrefs.SetInt("IS_TUTORIAL_BEING_DISPLAYED", 1);
        PlayerPrefs.SetInt("HB_CONSIDER_TUTORIAL_BLOCKING", 1);
		
		yield return null;

		if (RYRemoteConfigManager.SharedInstance().IS_TUTORIAL_AVAILABLE)
		{
			// Tutorials are looked for only when no level has just finished and the catalog is not
			// in view. Otherwise the flags are reset below and the chain moves on.
			if ((RYChunkManager.SharedInstance().LEVEL_FINISHED == false) && !(RYUserInterfaceManager.SharedInstance().CATALOG_IN_VIEW))
			{
				RYTutorialManager.SharedInstance().CheckForTutorialForThisTurn();
				if (RYTutorialManager.SharedInstance().CURRENT_TUTORIAL != null)
				{
					if (RYCandyBlastScrollMap.SharedInstance != null)
					{
						// The map stays scrollable only for tutorial ID 65, or for ID 181 when the
						// shop button instance exists. Any other tutorial locks scrolling.
						RYCandyBlastScrollMap.SharedInstance.isMapScrollable = (RYTutorialManager.SharedInstance().CURRENT_TUTORIAL.TUTORIAL_ID == 65) || ((RYSet_Me_Button_As_Shop.SharedInstance != null) && RYTutorialManager.SharedInstance().CURRENT_TUTORIAL.TUTORIAL_ID == 181);
					}
					Debug.Log("isMapScrollable level map : " + RYCandyBlastScrollMap.SharedInstance?.isMapScrollable);
					float delay = 3.1f;

					ExecuteTutorial(delay);
					// Keeps polling while a tutorial exists, is not yet in view, the camera has
					// not landed on the pointer, and its ID is not one of the three free-game
					// tutorials.
					while (RYTutorialManager.SharedInstance().CURRENT_TUTORIAL != null && 
						RYTutorialManager.SharedInstance().TUTORIAL_IN_VIEW == false &&
							RYEnvtCamController.SharedInstance().ENVT_CAM_STATE != EnvtCamStates.eLandedOnLevelPointer &&
						RYTutorialManager.SharedInstance().CURRENT_TUTORIAL.TUTORIAL_ID != (int)TutorialIds.eLevelFourtyThreeStartFreeGameTut &&
						RYTutorialManager.SharedInstance().CURRENT_TUTORIAL.TUTORIAL_ID != (int)TutorialIds.eLevelFourtyFourStartFreeGameTut  &&
						RYTutorialManager.SharedInstance().CURRENT_TUTORIAL.TUTORIAL_ID != (int)TutorialIds.eLevelFourtyFiveStartFreeGameTut)

					{
						RYTutorialManager.SharedInstance().CheckForTutorialForThisTurn();
						yield return null;
						// With isFromPrePointerCheck true, the loop ends after one frame if the
						// tutorial is still hidden. If it came into view, the loop condition fails
						// instead, so at most one iteration runs.
						if (isFromPrePointerCheck && !RYTutorialManager.SharedInstance().TUTORIAL_IN_VIEW)
						{
							break;
						}
					}

				}
			}

			// The display flag is cleared whether or not a tutorial was found.
			PlayerPrefs.SetInt("IS_TUTORIAL_BEING_DISPLAYED", 0);

			if (RYTutorialManager.SharedInstance().TUTORIAL_IN_VIEW == false)
			{
				PlayerPrefs.SetInt("HB_CONSIDER_TUTORIAL_BLOCKING", 0);
				// With no tutorial in view, the blocking pref is 0 unless a tutorial was shown
				// this session. In that case the first one's HB_COMPLETED value replaces it,
				// because the loop breaks after one element.
				foreach (TutorialsClass currentTutorial in RYTutorialManager.SharedInstance().TUTORIALSHOWNINSESSION)
				{
						PlayerPrefs.SetInt("HB_CONSIDER_TUTORIAL_BLOCKING", currentTutorial.HB_COMPLETED);
						break;
				}
			}

			// Called even when no tutorial is in view. It acts only when one is, so the Me button
			// is put back for the relevant tutorials.
			TutorialWasInView();
		}
		else
		{
			PlayerPrefs.SetInt("HB_CONSIDER_TUTORIAL_BLOCKING", 0);
		}

        
		// The chain advances even if a tutorial is now on screen.
		PrePointerChecks();
	}

    /// <summary>
    /// Shows the world unlock flow after all tutorials are completed. A pending world unlock shows
    /// WorldUnlocker; otherwise a nonzero dialogue status together with a won current objective
    /// shows NewWorldUnlocker.
    /// </summary>
    IEnumerator CheckNewWorldUnlock()
    {
        yield return null;
        if (RYTutorialManager.SharedInstance().IsAllTutorialsCompleted == false)
        {
            PrePointerChecks();
        }
        else if (RYWorldUnlocker.SharedInstance().Get_New_WorldUnlock_Status() == true)
        {
            // The fly-back is set before WorldUnlocker is requested. The world_unlocked event is
            // sent only when WORLD_LAUNCHED_WITHIN is set, but the tutorial_completion event is
            // sent in either case.
            RYRasterizedFire.SharedInstance().SetFlyBack(true);
            RYUserInterfaceManager.SharedInstance().DisplayUserInterface(UserInterfaceStates.WorldUnlocker);

            if (RYUserConfigManager.SharedInstance().WORLD_LAUNCHED_WITHIN != null)
            {
                RYAnalytics.SharedInstance().SendFirebaseEvent(FirebaseEvents.eWorldUnlock, new Dictionary<string, object>
                {
                    { "world_unlocked", RYUserConfigManager.SharedInstance().WORLD_LAUNCHED_WITHIN }
                });
            }

            RYAnalytics.SharedInstance().SendFirebaseEvent("tutorial_completion", new Dictionary<string, object>
			{
				{ FirebaseParameters.eTUTORIAL_NAME, $"world_{RYUserConfigManager.SharedInstance().WORLD_LAUNCHED_WITHIN}_launch_cutscene"}, 
				{ FirebaseParameters.eTUTORIAL_STEP, 1 }
			});
        }
        else if (RYUserConfigManager.SharedInstance().NEWWORLD_UNLOCK_DIALOGUE_STATUS != 0 &&
                 RYUserConfigManager.SharedInstance().WON_LEVEL_OBJECTIVE_CURRENT == true)//this obejective should be reset before looking in to this
        {
            // The status goes back to 0 before the screen opens, so this branch fires once for
            // each status change.
            RYUserConfigManager.SharedInstance().NEWWORLD_UNLOCK_DIALOGUE_STATUS = 0;

            if (RYUserConfigManager.SharedInstance().WORLD_LAUNCHED_WITHIN != null)
			{
                RYAnalytics.SharedInstance().SendFirebaseEvent(FirebaseEvents.eWorldUnlock, new Dictionary<string, object>
                {
                    { "world_unlocked", RYUserConfigManager.SharedInstance().WORLD_LAUNCHED_WITHIN }
                });

				RYAnalytics.SharedInstance().SendFirebaseEvent("tutorial_completion", new Dictionary<string, object>
				{
					{ FirebaseParameters.eTUTORIAL_NAME, $"world_{RYUserConfigManager.SharedInstance().WORLD_LAUNCHED_WITHIN}_launch_cutscene"}, 
					{ FirebaseParameters.eTUTORIAL_STEP, 1 }
				});
			}

			RYUserInterfaceManager.SharedInstance().DisplayUserInterface(UserInterfaceStates.NewWorldUnlocker); 
        }
        else 
        {
            PrePointerChecks();
        }
    }

    /// <summary>
    /// Called after the tutorial step. For tutorials 42 FTUE and 44 special booster popup, it marks
    /// them executed and moves MeButton back to the parent and sibling index saved by
    /// OnForcedtutClicked. For 43 lob it only marks it executed.
    /// </summary>
    void TutorialWasInView()
	{
        if (RYTutorialManager.SharedInstance().CURRENT_TUTORIAL != null && RYTutorialManager.SharedInstance().TUTORIAL_IN_VIEW)
        {
            switch (RYTutorialManager.SharedInstance().CURRENT_TUTORIAL.TUTORIAL_ID)
            {
                case (int) TutorialIds.eLevelFortyTwoTutorialFtue:
                    RYTutorialManager.SharedInstance().TriggerCurrentTutorialExecuted();
                    MeButton.transform.SetParent(mButtonParent.transform);
                    MeButton.transform.SetSiblingIndex(mButtonIndex);
                    // Scale is reset after reparenting because SetParent keeps the world
                    // transform, which can leave a different local scale under the original
                    // parent.
                    MeButton.transform.localScale = Vector3.one;
                    break;
                case (int) TutorialIds.eLevelFortyThreeLobTut:
                    RYTutorialManager.SharedInstance().TriggerCurrentTutorialExecuted();
                    break;
                case (int) TutorialIds.eLevelFortyFourSplBoosterPopUpTut:
                    RYTutorialManager.SharedInstance().TriggerCurrentTutorialExecuted();
                    MeButton.transform.SetParent(mButtonParent.transform);
                    MeButton.transform.SetSiblingIndex(mButtonIndex);
                    MeButton.transform.localScale = Vector3.one;
                    break;
            }
        }

	}

    /// <summary>
    /// Handles a tap during forced tutorials 41 and 43. It saves MeButton's parent and sibling
    /// index, moves the button under the tutorial overlay so it sits above the tutorial layer,
    /// shows the tutorial, and points the hand at the button.
    /// </summary>
    void OnForcedtutClicked(int f)
	{
        if (RYTutorialManager.SharedInstance().CURRENT_TUTORIAL != null && RYTutorialManager.SharedInstance().TUTORIAL_IN_VIEW)
        {
            switch(RYTutorialManager.SharedInstance().CURRENT_TUTORIAL.TUTORIAL_ID)
            {
                case (int) TutorialIds.eLevelFortyOneMeMenuTut:
                    RYTutorialManager.SharedInstance().TriggerCurrentTutorialExecuted();
                    // These two saved values are what TutorialWasInView uses later to put the
                    // button back. They must be captured before SetParent changes the parent.
                    mButtonParent = MeButton.transform.parent;
                    mButtonIndex = MeButton.transform.GetSiblingIndex();
                    MeButton.transform.SetParent(RYUserInterfaceManager.SharedInstance().mTutorials.transform);
                    // Scale is set to one because reparenting with the world transform kept can
                    // change the button's local scale under the overlay.
                    MeButton.transform.localScale = Vector3.one;
                    RYTutorialManager.SharedInstance().DisplayTheCurrentTutorial();
                    RYUserInterfaceManager.SharedInstance().mTutorials.AnimateHand(MeButton.transform.localPosition, TutorialHandAnimElements.eLevelMapMeButton);
                    break;
                case (int) TutorialIds.eLevelFortyThreeLobTut:
                    RYTutorialManager.SharedInstance().TriggerCurrentTutorialExecuted();
                    mButtonParent = MeButton.transform.parent;
                    mButtonIndex = MeButton.transform.GetSiblingIndex();
                    MeButton.transform.SetParent(RYUserInterfaceManager.SharedInstance().mTutorials.transform);
                    MeButton.transform.localScale = Vector3.one;
                    RYTutorialManager.SharedInstance().DisplayTheCurrentTutorial();
                    RYUserInterfaceManager.SharedInstance().mTutorials.AnimateHand(MeButton.transform.localPosition, TutorialHandAnimElements.eLevelMapMeButton);
                    break;
            }
        }
	}
    /// <summary>
    /// Records that the close button itself was used. The eInfo branch of OnSimpleDialogueClosed
    /// reads this flag, and that method clears it after every close.
    /// </summary>
    public void SimpleDialogueCloseButtonPressed()
    {
		m_simpleDialogueClosePressed = true;
    }
    /// <summary>
    /// Routes the close of a simple alert by its AlertTypes value. Some types resume the chain,
    /// others run follow-up actions, and m_simpleDialogueClosePressed is cleared for every type,
    /// including types not listed.
    /// </summary>
    private void OnSimpleDialogueClosed(int alertType)
    {
        switch(alertType)
        {
			case ((int)AlertTypes.ePreviousLevelToggle):
            {
				PrePointerChecks();
				break;
            }
			case ((int)AlertTypes.eBoosterAvailable):
	        {
				PrePointerChecks();
				break;
	        }

			case ((int)AlertTypes.eSocialInvitation):
			{
				OnInternetConnected();
				break;
			}

			case ((int)AlertTypes.eUpgradeToFirebaseVersion):
			{
				// The chain resumes only if the upgraded flag is still set; PrePointerChecks runs
				// before the flag is cleared.
				if (RYUserConfigManager.SharedInstance().IS_VERSION_UPGRADED)
				{
					PrePointerChecks();
					RYUserConfigManager.SharedInstance().IS_VERSION_UPGRADED = false;
				}
				break;
			}

            case ((int)AlertTypes.eAssetBundleErrorSpecialEvent):
            {
				m_isSpecialEventAssetBundleDownloadError = false;
				break;
            }
            
			case ((int)AlertTypes.eMoreLevels):
			{
				// When the alert came from CheckForMoreLevelsToCome, closing it resumes the chain.
				// Any other eMoreLevels alert stops the camera pan and shows the launch success
				// popup one frame later. The flag is cleared in both cases.
				if (m_isMoreLevelsIndication)
				{	
					PrePointerChecks();
				}
				else
				{
					RYEnvtCamController.SharedInstance().StopCamPan();
					StartCoroutine(SampleDialogueClosed());
				}
				m_isMoreLevelsIndication = false;
				break;
			}
			case ((int)AlertTypes.eSpecialBundleChefUnlock):
			{
				// A chef bundle bought just before opens the new chef screen after the chunk
				// values are reset. The last-purchased flag is cleared whether or not it was set.
				if (RYSpecialOfferManagerBundle.SharedInstance().IS_CHEF_BUNDLE_PURCHASED_LAST)
				{
					RYChunkManager.SharedInstance().ResetValues(false);
					RYRemyExtraDataHolderManager.SharedInstance().CONTINUE_BUTTON_NOT_REQUIRED = false;
					RYUserInterfaceManager.SharedInstance().DisplayUserInterface(UserInterfaceStates.NewChefOpenScreen,
						RYSpecialOfferManagerBundle.SharedInstance().CHEF_ID_BUNDLE_PURCHASED_LAST);
				}
				RYSpecialOfferManagerBundle.SharedInstance().IS_CHEF_BUNDLE_PURCHASED_LAST = false;
				break;
			}

			case ((int)AlertTypes.eTOSChangeAlert):
			{
				// Resumes the chain only for a sync dialogue flagged as coming from the chain, and
				// clears that flag first, so one close resumes it once.
				if(m_isSyncDialogueFromPrePoiCheck)
				{
					m_isSyncDialogueFromPrePoiCheck = false;
					PrePointerChecks();
				}
				break;
			}

			case ((int)AlertTypes.eInfo):
			{
				// Closing the info alert by any route other than the close button opens the
				// special event. Closing it with the button resets specialEventInfoShownOnce to 0
				// instead. In either case, an alert opened by the auto-popup resumes the chain.
				if(m_simpleDialogueClosePressed == false)
				{
					OnClickSpecialEventButton();
				}
				else
				{
					PlayerPrefs.SetInt("specialEventInfoShownOnce", 0);
				}

				if(m_fromSpecialEventAutoOpen)
				{
					PrePointerChecks();
				}
				m_fromSpecialEventAutoOpen = false;
				break;
			}
		}

		// Reset after every alert type, so a press recorded for one dialogue cannot affect the
		// next close.
		m_simpleDialogueClosePressed = false;
	}
    /// <summary>
    /// Waits one frame after StopCamPan before requesting the new-levels success popup.
    /// </summary>
    private IEnumerator SampleDialogueClosed()
	{
		yield return null;
		RYUserInterfaceManager.SharedInstance().DisplayUserInterface(UserInterfaceStates.NewLevelsLaunchSuccessPopup);
	}
}
