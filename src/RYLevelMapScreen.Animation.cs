/*
 * Drives the level map's entry and reset animations, the city title banner and the chef
 * exclamation badge. ResetAnimation kills running tweens on the buttons, shrinks them to zero
 * scale and sets isAnimating. StartAnimation then refreshes tournament, clan and inbox state and
 * brings the buttons back, either at once on low-end devices or through staggered elastic DOTween
 * scale tweens, and clears isAnimating when that pass ends. EventPlayCityNameAnim runs a fade-in,
 * hold, rise-and-fade sequence on the city title, guarded by isNameAnimating.
 * IsShowExclamationMark decides whether the chef badge appears.
 */
using UnityEngine;
using System.Collections.Generic;
using UnityEngine.UI;
using DG.Tweening;
using TMPro;
using Remy;
using Remy.UserInterface;

/// <summary>
/// Level map screen.
/// Animation methods for the level map screen buttons and city title.
/// Method for checking the exclamation mark.
/// </summary>
public partial class RYLevelMapScreen : RYUserInterface
{

    #region Animate
    /// <summary>
    /// Expects ResetAnimation to have zeroed the button scales first. Each branch below only scales
    /// up what it wants visible, so anything a branch skips stays hidden.
    /// </summary>
    private void StartAnimation()
    {
        CustomDataCheck();
        RYTournamentManagerIntra.SharedInstance().UpdateCurrentTournamentInfo();
        ZaldaLia.ClanSystem.ClanManager.Instance.GetCurrentClanDetails();
        ZaldaLia.ClanSystem.ClanManager.Instance.JoinAcknowledgement();
       
        // Removing before adding keeps exactly one NetworkConnectionStatus handler attached
        // however often the map animates in. Removing a handler that is not attached does nothing.
        RYServerInterface.SharedInstance().OnNetworkNotifier -= NetworkConnectionStatus;
        RYServerInterface.SharedInstance().OnNetworkNotifier += NetworkConnectionStatus;

        canUpdateInterTimer = true;
        if (RYTournmentManager.Instance != null)
        {
            RYTournmentManager.Instance.FetchUpdatedTournamentDetails();
            // Stopping by name first makes a repeat call restart InterTournamentCheck instead of
            // running a second copy beside the first.
            StopCoroutine("InterTournamentCheck");
            StartCoroutine("InterTournamentCheck");
        }
        prevMsgCount = -1;
        RYUserInterfaceManager.SharedInstance().GetClaimMessgesForCrew();
        // Hidden here and scaled back to one only in the chef-box branches, so without the chef
        // box the bottom background stays hidden.
        mBottomBGPanel.transform.localScale = Vector3.zero;
        mExclamationMark.gameObject.SetActive(false);
        // True once the completed-level count reaches the configured start level. With a start
        // level of 10, nine entries give false and ten give true.
        shouldEnableInbox = RYConfigManager.SharedInstance().GetFbLevelMapLoginstartLevel() <= RYUserConfigManager.SharedInstance().LevelProgress.Count;
        CheckForBadgeChest();
        CheckForCrewIconNotification();
        canUpdateIndiviTimer = true;
        if (RYIndividualTournamentManager.Instance != null)
        {
            RYIndividualTournamentManager.Instance.FetchUpdatedTournamentDetails();
            StopCoroutine("IndividualTournamentCheck");
            StartCoroutine("IndividualTournamentCheck");
        }
        // The low-end path sets final scales directly with no tweens and clears isAnimating before
        // returning, so nothing is left running.
        if (RYUtilities.IS_LOW_END)
        {
            mProgressButton.SetActive(false);
            mExtraLevelButton.SetActive(false);
            if (RYUserConfigManager.SharedInstance().CanShowChefBox())
            {
                starButton.gameObject.transform.localScale = Vector3.one;
                GoldButton.gameObject.transform.localScale = Vector3.one;
                HeartButton.gameObject.transform.localScale = Vector3.one;
                mBottomBGPanel.transform.localScale = Vector3.one;
                MeButton.gameObject.transform.localScale = Vector3.one;
                // Runs before m_isHelpUIFromTutorials is cleared further down, so whether the
                // sound plays depends on the flag's incoming value.
                playOpenSound();
                SettingButton.gameObject.transform.localScale = Vector3.one;
                UpdateAchievementCount();
                AchivementButton.gameObject.transform.localScale = Vector3.one;
                UpdateFbMsgCount();
                FBMsgButton.gameObject.transform.localScale = Vector3.one;
                FBButton.gameObject.transform.localScale = Vector3.one;
                SupportButton.gameObject.transform.localScale = Vector3.one;
            }
            if (IsShowExclamationMark())
            {
                mExclamationMark.gameObject.SetActive(true);

                // If both device checks are true, the second assignment wins and the Android
                // position is used. On other devices the badge keeps its existing position.
                if (RYUtilities.IsDeviceIPhoneX())
                {
                    mExclamationMark.transform.localPosition = new Vector3(71f, 76f, 0f);
                }
                if (RYUtilities.IsHighDisplayAndroidDevice())
                {
                    mExclamationMark.transform.localPosition = new Vector3(65f, 76f, 0f);
                }
            }
            if (shouldEnableInbox)
            {

                FBButtonSpine.gameObject.SetActive(true);

            } else
                FBButtonSpine.gameObject.SetActive(false);
            if (CanShowSpecialOfferIcon(false))
            {
                SetUpSpecialOfferSpine();
                GameEventManager.Instance.onEventOfferPackShow();
                SpecialOfferButton.gameObject.transform.localScale = Vector3.zero;   
            }
            if (isSpecialEventIconDisplay)
            {

                mSpecialEventButton.transform.localScale = Vector3.one;
                int currentSpecialEvenTID = System.Convert.ToInt32(RYSpecialEventDetailManager.SharedInstance().GetDataFromParam(SpecialEventParam.eEventtype));
            }
            if (isJournalIconDisplay)
            {
                m_JournalButton.transform.localScale = Vector3.one;
            }
            if (isSpinButtonRequired)
            {
                mSpinButton.gameObject.transform.localScale = Vector3.one;
            }
            mNativeAdsButton.transform.localScale = Vector3.one;

            m_subscriptionButton.transform.localScale = Vector3.zero;
            m_isHelpUIFromTutorials = false;

            isAnimating = false;
        }
        else
        {
            mProgressButton.SetActive(false);
            mExtraLevelButton.SetActive(false);
            // time accumulates the stagger. With the chef box shown, the delays are 0.2 s for
            // MeButton, then 0.3, 0.4 and 0.5, and 0.6 for SupportButton. The step after this
            // block raises time to 0.7 for the event, journal, spin and ads buttons. Without the
            // chef box those four start after 0.1 s.
            float time = 0f;
            if (RYUserConfigManager.SharedInstance().CanShowChefBox())
            {
                starButton.gameObject.transform.DOScale(Vector3.one, 1f).SetEase(Ease.OutElastic);
                GoldButton.gameObject.transform.DOScale(Vector3.one, 1f).SetEase(Ease.OutElastic);
                HeartButton.gameObject.transform.DOScale(Vector3.one, 1f).SetEase(Ease.OutElastic);
                mBottomBGPanel.transform.localScale = Vector3.one;
                time += 0.2f;
                // OnStart calls playOpenSound when this tween begins, 0.2 s in, rather than when
                // the tween is built.
                MeButton.gameObject.transform.DOScale(Vector3.one, 0.4f).SetDelay(time).SetEase(Ease.OutElastic).OnStart(playOpenSound);
                time += 0.1f;
                SettingButton.gameObject.transform.DOScale(Vector3.one, 0.4f).SetDelay(time).SetEase(Ease.OutElastic);
                UpdateAchievementCount();
                time += 0.1f;
                AchivementButton.gameObject.transform.DOScale(Vector3.one, 0.4f).SetDelay(time).SetEase(Ease.OutElastic);
                time += 0.1f;
                FBMsgButton.gameObject.transform.DOScale(Vector3.one, 0.4f).SetDelay(time).SetEase(Ease.OutElastic);
                UpdateFbMsgCount();

                time += 0.1f;
                // isAnimating and m_isHelpUIFromTutorials are cleared only when this last
                // staggered tween finishes, 0.6 s of delay plus 0.4 s, so about one second after
                // the call. A DOKill before then skips these assignments.
                SupportButton.gameObject.transform.DOScale(Vector3.one, 0.4f).SetDelay(time).SetEase(Ease.OutElastic).OnComplete(() =>
                {
                    m_isHelpUIFromTutorials = false;
                    isAnimating = false;
                });
                if (IsShowExclamationMark())
                {
                    mExclamationMark.gameObject.SetActive(true);

                    if (RYUtilities.IsDeviceIPhoneX())
                    {
                        mExclamationMark.transform.localPosition = new Vector3(71f, 76f, 0f);
                    }
                    if (RYUtilities.IsHighDisplayAndroidDevice())
                    {
                        mExclamationMark.transform.localPosition = new Vector3(65f, 76f, 0f);
                    }
                }

            }
            else
            {
                // Without the chef box nothing is tweened here, so both flags are cleared straight
                // away.
                m_isHelpUIFromTutorials = false;
                isAnimating = false;
                if (IsShowExclamationMark())
                {
                    mExclamationMark.gameObject.SetActive(true);

                    if (RYUtilities.IsDeviceIPhoneX())
                    {
                        mExclamationMark.transform.localPosition = new Vector3(71f, 76f, 0f);
                    }
                    if (RYUtilities.IsHighDisplayAndroidDevice())
                    {
                        mExclamationMark.transform.localPosition = new Vector3(65f, 76f, 0f);
                    }
                }
            }

            time += 0.1f;
            if (CanShowSpecialOfferIcon(false))
            {
                SetUpSpecialOfferSpine();
                GameEventManager.Instance.onEventOfferPackShow();
            }

            if (shouldEnableInbox)
            {
                Debug.Log("dev--主界面显示FBButton消息按钮");
                FBButtonSpine.gameObject.SetActive(false);

                if (RYUserConfigManager.SharedInstance().GetTotalInboxItemCount(NewInboxItemType.eHearts) > 0)
                {
                    FBButtonSpine.gameObject.SetActive(false);
                    FBButton.gameObject.SetActive(false);
                }
                else
                {
                    FBButtonSpine.gameObject.SetActive(false);
                    FBButton.gameObject.SetActive(false);
                }
            }
            else
                FBButtonSpine.gameObject.SetActive(false);

            if (isSpecialEventIconDisplay)
            {
                mSpecialEventButton.transform.DOScale(Vector3.one, 1f).SetDelay((time / 1f)).SetEase(Ease.OutElastic).OnComplete(() =>
                {
                });
            }

            if (isJournalIconDisplay)
            {
                m_JournalButton.transform.DOScale(Vector3.one, 1f).SetDelay((time / 1f)).SetEase(Ease.OutElastic);
            }

            if (isSpinButtonRequired)
            {
                mSpinButton.gameObject.transform.DOScale(Vector3.one, 1f).SetDelay((time / 1f)).SetEase(Ease.OutElastic);
            }

            mNativeAdsButton.transform.DOScale(Vector3.one, 1f).SetDelay((time / 1f)).SetEase(Ease.OutElastic);
        }

        // Paired with ResetAnimation, which passes true. This call runs on both the low-end and
        // the tweened paths.
        RYChunkManager.SharedInstance().AnimateGiftAndFBpicIcon(false);
    }

    bool CanShowSpecialOfferIcon(bool LoadNewAd)
    {
        return false;
    }

    /// <summary>
    /// Plays the tap sound only when the bottom panel is active and m_isHelpUIFromTutorials is set.
    /// Otherwise it does nothing.
    /// </summary>
    void playOpenSound()
    {
        if (mBottomPanel.activeSelf && m_isHelpUIFromTutorials)
        {
            RYSoundManager.SharedInstance().PlaySFX(AudioClips.sx_ui_default_tap_01);
        }
    }

    /// <summary>
    /// DOKill stops tweens targeting each transform without running their OnComplete callbacks. A
    /// reset therefore cannot be undone by a scale tween still in flight.
    /// </summary>
    void stopTweenOnUIComponents()
    {
        starButton.gameObject.transform.DOKill();
        GoldButton.gameObject.transform.DOKill();
        HeartButton.gameObject.transform.DOKill();
        MeButton.gameObject.transform.DOKill();
        SettingButton.gameObject.transform.DOKill();
        AchivementButton.gameObject.transform.DOKill();
        SupportButton.gameObject.transform.DOKill();
        FBMsgButton.gameObject.transform.DOKill();
        SpecialOfferButton.gameObject.transform.DOKill();
        mSpecialEventButton.transform.DOKill();
        mSpinButton.gameObject.transform.DOKill();
        FBButton.gameObject.transform.DOKill();
        FBMsgButton.gameObject.transform.DOKill();
        m_JournalButton.gameObject.transform.DOKill();
        mNativeAdsButton.gameObject.transform.DOKill();
        m_subscriptionButton.transform.DOKill();
        m_CityTitleText.gameObject.transform.DOKill();
    }

    /// <summary>
    /// Puts the map into its pre-entry state. isAnimating is set and every tween is killed first,
    /// so none scales a button back up. Each button is set to zero scale, the city title goes back
    /// to its stored position, fully transparent and hidden, and isNameAnimating is cleared.
    /// </summary>
    public void ResetAnimation()
    {
        isAnimating = true;
        stopTweenOnUIComponents();
        starButton.transform.localScale = Vector3.zero;
        GoldButton.transform.localScale = Vector3.zero;
        HeartButton.transform.localScale = Vector3.zero;
        mSpecialEventButton.transform.localScale = Vector3.zero;
        MeButton.transform.localScale = Vector3.zero;
        SettingButton.transform.localScale = Vector3.zero;
        AchivementButton.transform.localScale = Vector3.zero;
        SupportButton.transform.localScale = Vector3.zero;
        FBMsgButton.transform.localScale = Vector3.zero;
        GameEventManager.Instance.onEventOfferPackShow();
        SpecialOfferButton.transform.localScale = Vector3.zero;
        mSpinButton.transform.localScale = Vector3.zero;
        FBButton.transform.localScale = Vector3.zero;
        FBMsgButton.transform.localScale = Vector3.zero;
        m_JournalButton.transform.localScale = Vector3.zero;
        mNativeAdsButton.transform.localScale = Vector3.zero;
        mBottomBGPanel.transform.localScale = Vector3.zero;
        // Same RGB as ColorUpdate with alpha 0, so the next fade-in starts from invisible.
        m_CityTitleText.transform.position = new Vector3(m_CityTitleTextPos.x, m_CityTitleTextPos.y, m_CityTitleTextPos.z);
        m_CityTitleText.color = new Color(1f, 0.84f, 0f, 0);
        m_CityTitleText.gameObject.SetActive(false);
        m_subscriptionButton.transform.localScale = Vector3.zero;
        mBadgeChest.transform.localScale = Vector3.zero;
        isNameAnimating = false;
        // Skips the icon call when SharedInstance returns null.
        if (RYChunkManager.SharedInstance() != null)
        {
            RYChunkManager.SharedInstance().AnimateGiftAndFBpicIcon(true);
        }
    }

    /// <summary>
    /// Acts as a toggle on isNameAnimating. The first call shows cityTitleKey as the text exactly
    /// as given and fades it in over 0.5 s before NameAtCenter runs. A call while that sequence
    /// runs instead kills the title's transform tweens, restores its position and hides it.
    /// </summary>
    private void EventPlayCityNameAnim(string cityTitleKey)
    {
        if (!isNameAnimating)
        {
            isNameAnimating = true;
            m_CityTitleText.gameObject.transform.DOKill();
            m_CityTitleText.gameObject.SetActive(true);
            m_CityTitleText.transform.position = new Vector3(m_CityTitleTextPos.x, m_CityTitleTextPos.y, m_CityTitleTextPos.z);
            m_CityTitleText.text = cityTitleKey;
            DOVirtual.Float(0, 1, 0.5f, ColorUpdate).OnComplete(NameAtCenter);
        }
        else
        {
            m_CityTitleText.gameObject.transform.DOKill();
            m_CityTitleText.transform.position = new Vector3(m_CityTitleTextPos.x, m_CityTitleTextPos.y, m_CityTitleTextPos.z);
            m_CityTitleText.gameObject.SetActive(false);
            isNameAnimating = false;
        }
    }

    /// <summary>
    /// Changes only alpha; the RGB stays fixed, so both fades share one colour.
    /// </summary>
    private void ColorUpdate(float val)
    {
        m_CityTitleText.color = new Color(1f, 0.84f, 0f, val);
    }
    private void NameAtCenter()
    {
        // After the 0.5 s fade-in, both tweens wait 1 s. The title then rises 2 units over 1.5 s
        // while alpha falls from 1 to 0 over 1 s. The fade ends first, 2 s into this method, and
        // its completion kills the move. The title stops two thirds of the way up, about 1.33
        // units above its start.
        Vector3 targetPos = new Vector3(m_CityTitleTextPos.x, m_CityTitleTextPos.y + 2f, m_CityTitleTextPos.z);
        m_CityTitleText.gameObject.transform.DOMove(targetPos, 1.5f).SetDelay(1.0f).SetEase(Ease.Linear);
        DOVirtual.Float(1, 0, 1, ColorUpdate).SetDelay(1.0f).OnComplete(NameAnimnConmpleate);
    }

    /// <summary>
    /// Kills the unfinished rise and clears isNameAnimating, so the next call starts a new title
    /// animation rather than cancelling one.
    /// </summary>
    private void NameAnimnConmpleate()
    {
        m_CityTitleText.gameObject.transform.DOKill();
        m_CityTitleText.gameObject.SetActive(false);
        isNameAnimating = false;
    }

    /// <summary>
    /// Returns true at the first displayable chef that has not yet been shown once, or whose
    /// upgrade level is below the next level to play while its evolve level is under 5.
    /// GetChefNextUpgradeLevel must return at least two entries. Example: with 20 completed levels,
    /// currCompletedLevel is 21. An upgrade level of 20 with evolve level 3 gives true; an upgrade
    /// level of 21 does not.
    /// </summary>
    bool IsShowExclamationMark()
    {
        bool showExclamationMark = false;
        List<int> myChefsa = RYChefDetailManager.SharedInstance().GetAllChefIds();
        for (int i = 0; i < myChefsa.Count; i++)
        {
            if (RYChefDetailManager.SharedInstance().CanDisplayChef(myChefsa[i]))
            {
                List<int> nextNextLevels = RYUserConfigManager.SharedInstance().GetChefNextUpgradeLevel((ChefType)myChefsa[i]);
                int nextToFuturePotentialLevel = nextNextLevels[1];
                int nextLevel = nextNextLevels[0];
                int currCompletedLevel = RYUserConfigManager.SharedInstance().LevelProgress.Count + 1;
                int upgradeLevel = RYChefDetailManager.SharedInstance().GetChefUpgradeAvailableLevel(myChefsa[i], nextToFuturePotentialLevel, nextLevel);
                int chefGrade = RYUserConfigManager.SharedInstance().GetChefEvolveLevel((ChefType)myChefsa[i]);
                if (!RYUserConfigManager.SharedInstance().GetChefDisplayForOneTime(myChefsa[i]) || ((currCompletedLevel > upgradeLevel) && chefGrade < 5))
                {
                    showExclamationMark = true;
                    break;
                }
            }
        }
        return showExclamationMark;
    }
    #endregion

}
