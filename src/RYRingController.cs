using DG.Tweening;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// One chef's ring on a page of the chefs screen: the ring, the chef (greyed while locked) and its
/// name, or "coming soon". Tapping it opens the chef on the screen that it was set up on, even
/// while a tutorial holds the ring on its overlay.
/// </summary>
public class RYRingController : MonoBehaviour
{
    public Image mRingImage;
    public GameObject mChefSpineObj;
    public Image mChefImage;
    public TextMeshProUGUI mChefNameText;

    RYChefDescriptionScreen mScreen;

    int mChefId = -1;
    bool mIsSpecialChef;
    bool mIsUnlocked;

    public void SetRingData(Sprite ringSprite, bool isUnlock, int chefId, bool isSpecialChef, IngredientsType type, Material defaultMat, Material grayScaleMat)
    {
        mScreen = GetComponentInParent<RYChefDescriptionScreen>();
        mChefId = chefId;
        mIsUnlocked = isUnlock;
        mIsSpecialChef = isSpecialChef;
        mRingImage.sprite = ringSprite;
        mChefImage.material = isUnlock ? defaultMat : grayScaleMat;
        mChefSpineObj.SetActive(true);
        mChefNameText.text = RYLocalizationManager.SharedInstance().getLocalizedString(RYChefDetailManager.SharedInstance().GetChefDataFromParam(chefId, ChefParam.eChefName).ToString());
    }

    public void SetCommingSoonData(Sprite lockSprite)
    {
        mChefId = -1;
        mRingImage.sprite = lockSprite;
        mChefSpineObj.SetActive(false);
        mChefNameText.text = RYLocalizationManager.SharedInstance().getLocalizedString("coming_soon_chef");
    }

    public void ScaleRing(Vector3 scale, float duration, bool isHidden = false)
    {
        transform.DOScale(scale, duration);
    }

    public void ResetRingController()
    {
        transform.localScale = Vector3.one;
    }

    public GameObject GetSpineObj()
    {
        return mChefSpineObj;
    }

    public void OnClickRing()
    {
        if (mChefId < 0 || !mScreen.CAN_ALLOW_RING_CLICK)
        {
            return;
        }
        mScreen.SelectChefButton(transform.GetSiblingIndex(), mChefId, mChefSpineObj, mIsSpecialChef, mIsUnlocked, false);
    }
}
