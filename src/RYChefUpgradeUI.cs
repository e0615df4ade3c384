using System;
using DG.Tweening;
using Remy;
using Remy.UserInterface;
using TMPro;
using UnityEngine;

/// <summary>
/// The chefs screen's view of one chef: the chef moves to the centre, with its level and the
/// stars its next upgrade costs, and the upgrade button, which upgrades the chef for those stars.
/// The view tells the screen when it has moved in and when an upgrade is made, for its tutorials.
/// </summary>
public class RYChefUpgradeUI : MonoBehaviour
{
    public RYChefUI mChef;
    public GameObject mUpgradeButton;
    public TextMeshProUGUI mChefLevelText;
    public TextMeshProUGUI mUpgradeCostText;

    bool mIsAnimating;

    RYChefDescriptionScreen mScreen;

    int mUpgradeCost;

    public int CURRENT_CHEF { get; private set; }

    public void InitializeScreen(int chefId, IngredientsType type, bool isBypass = false)
    {
        CURRENT_CHEF = chefId;
        gameObject.SetActive(true);
        ShowLevelAndCost();
        mChef.AssignChefProperties(chefId);

        mScreen = GetComponentInParent<RYChefDescriptionScreen>();
        mIsAnimating = true;
        mChef.transform.DOMove(mScreen.GetChefPossition(isBypass, chefId), 0.5f).OnComplete(() =>
        {
            mIsAnimating = false;
            mScreen.FinishChefMove(isBypass);
            mScreen.TutorialAfterUpgradeScreenAnimation();
        });
    }

    void ShowLevelAndCost()
    {
        int upgradeLevel = RYUserConfigManager.SharedInstance().GetChefUpgradeLevel((ChefType)CURRENT_CHEF);
        int evolveLevel = RYUserConfigManager.SharedInstance().GetChefEvolveLevel((ChefType)CURRENT_CHEF);
        mUpgradeCost = Convert.ToInt32(RYChefDetailManager.SharedInstance().GetChefUpgradeData(CURRENT_CHEF, ChefParam.eChefCurrencyValue, upgradeLevel, evolveLevel));
        mChefLevelText.text = string.Format(RYLocalizationManager.SharedInstance().getLocalizedString("chef_level"), upgradeLevel);
        mUpgradeCostText.text = string.Format(RYLocalizationManager.SharedInstance().getLocalizedString("chef_upgrade_cost"), mUpgradeCost);
    }

    /// <summary>
    /// The upgrade button: upgrades the chef for the stars shown, or, with too few, opens the star shop.
    /// </summary>
    public void OnClickUpgradeButton()
    {
        long stars = RYUserConfigManager.SharedInstance().GetUserBalance(CurrencyType.eStars);
        if (stars < mUpgradeCost)
        {
            RYUserInterfaceManager.SharedInstance().DisplayUserInterface(UserInterfaceStates.ShopStarUIScreen);
            return;
        }
        RYUserConfigManager.SharedInstance().SetUserBalance(CurrencyType.eStars, stars - mUpgradeCost);
        ChefType chef = (ChefType)CURRENT_CHEF;
        RYUserConfigManager.SharedInstance().SetChefUpgradeLevel(chef, RYUserConfigManager.SharedInstance().GetChefUpgradeLevel(chef) + 1);
        ShowLevelAndCost();
        mScreen.OnPromoteClicked();
        mChef.PlayChefAnimation(ChefAnimationStatus.eTutHappy, false, 1f, isComplete => mScreen.TutorialAfterPromoteAnimation());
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
