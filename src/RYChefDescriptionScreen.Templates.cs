using UnityEngine;

/// <summary>
/// What the chefs screen's prefab holds and the blank prefab cannot: each page holds its rings,
/// each ring carries its controller, the category buttons are laid out on the canvas, the special
/// offer tag holds its text, and the chef's views start hidden.
/// </summary>
public partial class RYChefDescriptionScreen
{
	void Awake()
	{
		foreach (ChefScreenDetails page in chefScreenDetails)
		{
			page.m_FullScreen.AddComponent<RectTransform>();
			foreach (GameObject ring in page.m_TotalRingsObj)
			{
				ring.AddComponent<RYRingController>();
				ring.transform.SetParent(page.m_FullScreen.transform);
			}
		}
		foreach (GameObject button in m_IngradientButtons)
		{
			button.AddComponent<RectTransform>();
		}
		RYUtilities.PlaceIn(mSpecialOffer.transform, mSpecialOfferText);
		mChefUpgradeUI.gameObject.SetActive(false);
		mChefInfoUI.gameObject.SetActive(false);
	}
}
