/*
 * Drives one day's cell on the daily login board. Init shows that day's gold count from
 * RYDailyLoginConfig, and the board then sets the cell's claim visuals through the setters and
 * DOTween animations. OnClickClaim adds the day's gold to the player's gold bars. For a normal day
 * it also calls CreateReward on the giant cell, which adds up totals per reward type in
 * mCumulativeRewards until AnimateAndResetCumilitiveRewards clears them.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using DG.Tweening;
using Remy;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// One day of the daily login board: its reward from RYDailyLoginConfig, its claim state, and on
/// claim the reward credited. The giant (last) day also gathers what the earlier days feed into it.
/// </summary>
public class RYDailyLoginCell : MonoBehaviour
{
    public TextMeshProUGUI mDayNumberText;
    public TextMeshProUGUI mRewardCountText;
    public TextMeshProUGUI mClaimText;
    public Image mRewardImage;
    public Image mCellImage;
    public Button mButton;
    public CanvasGroup mCanvasGroup;
    public GameObject mClaimBG;
    public GameObject mCheckMark;
    public GameObject mRays;
    public ParticleSystem mStarParticles;
    public GameObject mDayPanel;
    public RYSpineAnimationUIModel mCauldronSpine;

    /// <summary>
    /// The day index that Init sets; OnClickClaim uses it later to look up the gold to credit.
    /// </summary>
    int mDayIndex;

    /// <summary>
    /// Per reward type, the total that days have fed into this cell; only meaningful on the giant
    /// cell.
    /// </summary>
    readonly Dictionary<DailyLoginRewardType, int> mCumulativeRewards = new Dictionary<DailyLoginRewardType, int>();

    public void Init(int dayIndex, ReadOnlyCollection<Sprite> rewardSpritesBasket, ReadOnlyCollection<Sprite> rewardSpritesIndividual)
    {
        mDayIndex = dayIndex;
        mRewardCountText.text = RYDailyLoginConfig.SharedInstance().GetBonusRewardCountForDay(dayIndex, DailyLoginRewardType.eGold).ToString();
        // The sprite list is indexed by the enum's integer value, so its order must follow
        // DailyLoginRewardType.
        mRewardImage.sprite = rewardSpritesIndividual[(int)DailyLoginRewardType.eGold];
        // Each cell starts with its check mark and rays hidden and no claim text; the board sets
        // the claim state afterwards.
        mCheckMark.SetActive(false);
        mRays.SetActive(false);
        mClaimText.text = string.Empty;
    }

    public void SetDayNumberText(string text)
    {
        mDayNumberText.text = text;
    }

    /// <summary>
    /// The giant cell fills its holder.
    /// </summary>
    public void AdjustRectTransformForGiantCell()
    {
        RectTransform rect = (RectTransform)transform;
        // Zero offsets put the rect's edges exactly on its anchors.
        rect.offsetMin = new Vector2(0f, 0f);
        rect.offsetMax = new Vector2(0f, 0f);
    }

    public void SetInteractable(bool inInteractable)
    {
        mButton.interactable = inInteractable;
    }

    public void SetClaimBGVisibility(bool inVisiblity)
    {
        mClaimBG.SetActive(inVisiblity);
    }

    public void SetClaimBGActiveWithDelay(float delay)
    {
        // The empty value tween serves only as a timer: the claim background appears once delay
        // seconds have passed.
        DOVirtual.Float(0f, 1f, delay, value => { }).OnComplete(() => mClaimBG.SetActive(true));
    }

    public void AnimateRays()
    {
        mRays.SetActive(true);
        // SetRelative adds -360 to the current angle on each loop, and -1 loops forever. The rays
        // turn clockwise once every 4 seconds until StopRayAnimation kills the tween.
        mRays.transform.DORotate(new Vector3(0f, 0f, -360f), 4f, RotateMode.Fast).SetRelative().SetLoops(-1);
    }

    public void AnimateStarParticles()
    {
        mStarParticles.Play();
    }

    public void StopRayAnimation()
    {
        // Killing the endless rotation before hiding keeps it from running on the hidden object.
        mRays.transform.DOKill();
        mRays.SetActive(false);
    }

    public void SetMaterialForCell(Material material)
    {
        mCellImage.material = material;
    }

    public void ShowCheckMark(bool inShow)
    {
        mCheckMark.SetActive(inShow);
    }

    public void AnimateCheckMark(Action onDone)
    {
        // onDone is called once the 0.5-second punch completes.
        mCheckMark.transform.DOPunchScale(Vector3.one * 0.3f, 0.5f, 4).OnComplete(() => onDone());
    }

    public void SetClaimText(string text)
    {
        mClaimText.text = text;
    }

    public RYSpineAnimationUIModel GetCauldronSpine()
    {
        return mCauldronSpine;
    }

    public void AnimateRewardImage()
    {
        // Yoyo with -1 loops pulses between the current scale and 1.1 forever, 0.5 seconds each
        // way.
        mRewardImage.transform.DOScale(Vector3.one * 1.1f, 0.5f).SetLoops(-1, LoopType.Yoyo);
    }

    public Vector3 GetDayPanelPosition()
    {
        return mDayPanel.transform.position;
    }

    /// <summary>
    /// Adds a day's reward to what this (giant) cell gathers; with inCalculate, the day's
    /// configured count, else one entry.
    /// </summary>
    public void CreateReward(int dayIndex, bool inCalculate, DailyLoginRewardType rewardType, Sprite sprite, bool inIsRepeatEntry, Action onCreated)
    {
        int count;
        // A type not yet present leaves count at 0, so the first day starts the total. If day 3
        // gives 50 gold and day 4 gives 80, the gold total becomes 130.
        mCumulativeRewards.TryGetValue(rewardType, out count);
        mCumulativeRewards[rewardType] = count + (inCalculate ? RYDailyLoginConfig.SharedInstance().GetBonusRewardCountForDay(dayIndex, rewardType) : 1);
        if (onCreated != null)
        {
            onCreated();
        }
    }

    public void SetCellAlpha(float alpha)
    {
        mCanvasGroup.alpha = alpha;
    }

    /// <summary>
    /// Credits the day's gold; a normal day's reward also goes into the giant cell.
    /// </summary>
    public void OnClickClaim(RYDailyLoginCell giantCell, ReadOnlyCollection<Sprite> rewardSprites)
    {
        int gold = RYDailyLoginConfig.SharedInstance().GetBonusRewardCountForDay(mDayIndex, DailyLoginRewardType.eGold);
        RYUserConfigManager.SharedInstance().SetUserBalance(CurrencyType.eGoldBars, RYUserConfigManager.SharedInstance().GetUserBalance(CurrencyType.eGoldBars) + gold, true);
        // The giant cell claiming itself does not feed its own reward back into its totals.
        if (giantCell != this)
        {
            giantCell.CreateReward(mDayIndex, true, DailyLoginRewardType.eGold, rewardSprites[(int)DailyLoginRewardType.eGold], false, null);
        }
    }

    public void OnClickAnimation()
    {
        transform.DOPunchScale(Vector3.one * 0.2f, 0.5f, 4);
    }

    public List<DailyLoginRewardType> GetTypesOfCumilitiveRewards()
    {
        // ToList copies the keys, so a later Clear does not change the list already returned.
        return mCumulativeRewards.Keys.ToList();
    }

    /// <summary>
    /// skipAnimation is only read here.
    /// </summary>
    public void AnimateCollectionEffect(ref bool skipAnimation)
    {
        if (!skipAnimation)
        {
            transform.DOPunchScale(Vector3.one * 0.1f, 0.3f, 4);
        }
    }

    public void AnimateAndResetCumilitiveRewards()
    {
        transform.DOPunchScale(Vector3.one * 0.1f, 0.3f, 4);
        // Clearing after starting the punch means the next gathering of rewards starts again from
        // zero.
        mCumulativeRewards.Clear();
    }
}
