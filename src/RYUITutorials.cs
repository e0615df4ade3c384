using System;
using DG.Tweening;
using TMPro;
using UnityEngine;

/// <summary>
/// The tutorial overlay over every screen: the current tutorial's text and the hand that points at
/// what to tap. A tap on the overlay tells the screens through GameEventManager.
/// </summary>
public class RYUITutorials : MonoBehaviour
{
    public TextMeshProUGUI m_TutorialText;

    public GameObject m_Hand;

    public CanvasGroup m_Overlay;

    void Awake()
    {
        gameObject.SetActive(false);
    }

    public void ShowTutorial(string text)
    {
        gameObject.SetActive(true);
        transform.SetAsLastSibling();
        m_TutorialText.gameObject.SetActive(true);
        m_TutorialText.text = text;
        m_Hand.SetActive(false);
    }

    public void AnimateHand(Vector3 position, TutorialHandAnimElements element, Action onHandAnimationComplete = null)
    {
        m_Hand.SetActive(true);
        m_Hand.transform.localPosition = position;
        m_Hand.transform.DOScale(Vector3.one, 0.5f).OnComplete(() =>
        {
            if (onHandAnimationComplete != null)
            {
                onHandAnimationComplete();
            }
        });
    }

    /// <summary>
    /// Runs a command on the overlay; hiding the dialogue and chef hides the tutorial's text.
    /// </summary>
    public void UpdateDetails(object data)
    {
        if (((TutorialUIRelatedData)data).mCommand == TutorialScreenCommand.eHideTutorialDialogueCharChef)
        {
            m_TutorialText.gameObject.SetActive(false);
        }
    }

    /// <summary>
    /// Shows the overlay that blocks the screen under it, at that opacity.
    /// </summary>
    public void EnableOverlay(float alpha)
    {
        gameObject.SetActive(true);
        transform.SetAsLastSibling();
        m_Overlay.alpha = alpha;
    }

    public void CloseTutorials()
    {
        gameObject.SetActive(false);
    }

    public void OnClickOverlay()
    {
        TutorialsClass tutorial = RYTutorialManager.SharedInstance().CURRENT_TUTORIAL;
        GameEventManager.Instance.onEventForcedTutorialClicked(tutorial == null ? 0 : tutorial.TUTORIAL_ID);
    }
}
