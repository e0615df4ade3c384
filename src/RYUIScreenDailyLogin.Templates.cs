using UnityEngine;

/// <summary>
/// What the screen's prefab holds and the blank prefab cannot: the cell templates carry the cell
/// component, each panel holds its own labels and buttons, and the panels that the screen shows
/// when due start hidden.
/// </summary>
public partial class RYUIScreenDailyLogin
{
	void Awake()
	{
		RYUtilities.PlaceIn(mWatchAd.transform, mWatchAdText);
		RYUtilities.PlaceIn(mPerformIAP.transform, mPerformIapText);
		RYUtilities.PlaceIn(mMissedPanel.transform, mMissedTitle, mMissedDesc1, mMissedDesc2, mMissedDesc, mWatchAd, mPerformIAP, mLoadingImage.transform);
		RYUtilities.PlaceIn(mOnClickContinuePanel.transform, mMissedContinueCanvasGroup, mMissedContinue, mStartOverText);
		RYUtilities.PlaceIn(mIntroPanel.transform, mIntroDesc, mIntroBannerText, mIntroMask);
		RYUtilities.PlaceIn(mOnClikIntroContinuePanel.transform, mIntroContinueCanvasGroup, mIntroContinue);
		RYUtilities.PlaceIn(mTopRewardBar.transform, mTopRewardBarImage, mTopRewardBarCount);
		foreach (GameObject template in new[] { mCellPrefab, mGiantCellPrefab })
		{
			if (template.GetComponent<RYDailyLoginCell>() == null)
			{
				template.AddComponent<RectTransform>();
				template.AddComponent<RYDailyLoginCell>();
			}
		}
		foreach (GameObject panel in new[] { mOnClickSkipPanel, mOnClickSkipCellEffectPanel, mOnClickAnywherePanel, mOnClickContinuePanel.gameObject,
			mOnClikIntroContinuePanel, mTopRewardBar, mMissedPanel.gameObject, mIntroPanel.gameObject, mLoadingImage })
		{
			panel.SetActive(false);
		}
	}
}
