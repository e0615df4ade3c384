using DG.Tweening;
using UnityEngine;

/// <summary>
/// The chefs screen's details of one chef, reached from its upgrade view or directly (bypass).
/// </summary>
public class RYChefInfoUI : MonoBehaviour
{
    public GameObject mUpgradeView;

    public bool IS_BYPASS { get; set; }

    /// <summary>
    /// The info button toggles between the details and the upgrade view.
    /// </summary>
    public void OnInfoButtonClicked()
    {
        gameObject.SetActive(!gameObject.activeSelf);
        GetComponentInParent<RYChefDescriptionScreen>().mChefUpgradeUI.gameObject.SetActive(!gameObject.activeSelf);
    }

    public void OnPopClosed()
    {
    }

    public void KillAllTweens()
    {
        transform.DOKill();
    }
}
