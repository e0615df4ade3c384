using UnityEngine;

/// <summary>
/// What the achievement row's prefab holds and the blank prefab cannot: the claim button holds its
/// label, the reward count and the reward icon, so that hiding the button hides them.
/// </summary>
public partial class RYAchievementCell
{
	void Awake()
	{
		RYUtilities.PlaceIn(m_ButtonImg.transform, m_RewardCountText, m_RewardImageIcon, m_RewardClaimText);
	}
}
