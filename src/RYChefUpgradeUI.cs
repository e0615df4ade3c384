using System;
using DG.Tweening;
using Remy;
using TMPro;
using UnityEngine;

/// <summary>
/// The chefs screen's view of one chef: the chef moves to the centre, with its level and the
/// stars its next upgrade costs, and the upgrade button.
/// </summary>
public class RYChefUpgradeUI : MonoBehaviour
{
    public RYChefUI mChef;
    public GameObject mUpgradeButton;
    public TextMeshProUGUI mChefLevelText;
    public TextMeshProUGUI mUpgradeCostText;

    bool mIsAnimating;

    public int CURRENT_CHEF { get; private set; }

    public void InitializeScreen(int chefId, IngredientsType type, bool isBypass = false)
    {
        CURRENT_CHEF = chefId;
        gameObject.SetActive(true);
        int upgradeLevel = RYUserConfigManager.SharedInstance().GetChefUpgradeLevel((ChefType)chefId);
        int evolveLevel = RYUserConfigManager.SharedInstance().GetChefEvolveLevel((ChefType)chefId);
        mChefLevelText.text = string.Format(RYLocalizationManager.SharedInstance().getLocalizedString("chef_level"), upgradeLevel);
        mUpgradeCostText.text = string.Format(RYLocalizationManager.SharedInstance().getLocalizedString("chef_upgrade_cost"),
            RYChefDetailManager.SharedInstance().GetChefUpgradeData(chefId, ChefParam.eChefCurrencyValue, upgradeLevel, evolveLevel));
        mChef.AssignChefProperties(chefId);

        RYChefDescriptionScreen screen = GetComponentInParent<RYChefDescriptionScreen>();
        mIsAnimating = true;
        mChef.transform.DOMove(screen.GetChefPossition(isBypass, chefId), 0.5f).OnComplete(() =>
        {
            mIsAnimating = false;
            screen.FinishChefMove(isBypass);
        });
    }

    public bool IsAnimationRunning()
    {
        return mIsAnimating;
    }

    public void KillAllTweens()
    {
        mChef.transform.DOKill();
        mIsAnimating = false;
    }

    public void CenterImageAnimated(bool isBypass)
    {
        mChef.PlayChefAnimation(ChefAnimationStatus.eIdleAnim, true);
    }

    public void EnableCenterChef(bool isBypass)
    {
        mChef.gameObject.SetActive(true);
    }

    /// <summary>
    /// A pop-up over the view closed: the chef's level and cost may have changed.
    /// </summary>
    public void OnPopUpClosed()
    {
        if (gameObject.activeSelf)
        {
            InitializeScreen(CURRENT_CHEF, IngredientsType.eNone);
        }
    }

    public GameObject GetUpgradeButton()
    {
        return mUpgradeButton;
    }

    public RYChefUI GetChefForTut()
    {
        return mChef;
    }
}
