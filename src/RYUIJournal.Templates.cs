using UnityEngine;

/// <summary>
/// What the journal's prefab holds and the blank prefab cannot: each task row holds its parts, the
/// day's page holds the rows, and the reward screen, which starts hidden, holds its own parts.
/// </summary>
public partial class RYUIJournal
{
	void Awake()
	{
		foreach (Task task in m_Tasks)
		{
			RYUtilities.PlaceIn(task.m_NewTag.transform, task.m_NewTagText);
			RYUtilities.PlaceIn(task.TaskObj.transform, task.DescObj, task.Desc, task.Count, task.GoalContextObj, task.GoalContext, task.TickMark, task.m_NewTag.transform);
			RYUtilities.PlaceIn(m_DayContent.transform, task.TaskObj.transform);
		}
		RYUtilities.PlaceIn(m_RewardObj.transform, m_RewardCountText);
		RYUtilities.PlaceIn(m_NavigateButton.transform, m_NavigateText);
		RYUtilities.PlaceIn(m_DayContent.transform, m_DayText, m_RewardObj.transform, m_NavigateButton.transform);
		RYUtilities.PlaceIn(m_StarCurrencyMeter, m_StarCountText, m_StarCurrencyIcon);
		RYUtilities.PlaceIn(m_RewardScreen.transform, m_DayCompletedText, m_StarRewardScreenText, m_RewardScreenDayText, m_StartNewDayText, m_JournalStarSpine, m_RewardStarParticle.transform);
		m_RewardScreen.SetActive(false);
	}
}
