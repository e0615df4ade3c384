/*
 * Slides an "achievement unlocked" banner into view and back out. InitPanel places it off-screen
 * at y 1100, fills in the image and title, then starts both tweens: a 0.2 s drop to 870, and a
 * rise that waits 3 s first. When the rise finishes, the UI manager is told and the banner
 * destroys itself. On tall-screen devices both targets are raised by 100.
 */
using UnityEngine;
using TMPro;
using DG.Tweening;
using UnityEngine.UI;



public class RYAchievementPanel : MonoBehaviour
{
	private RectTransform rectTrans;
	private float topValueUp = 1100f;
	private float topValueDown = 870f;
	private float moveTime = 0.2f;
	private float waitTime = 3f;

	[SerializeField]
	private Image m_AchievementImg;
	[SerializeField]
	private TextMeshProUGUI m_CompleateText;
	[SerializeField]
	private TextMeshProUGUI m_TitleText;

	private string mCurrentUrl = string.Empty;

	/// <summary>
	/// Also the name of a message Unity sends in the editor; here InitPanel calls it to put the
	/// panel at its hidden start position.
	/// </summary>
	private void Reset()
	{

		rectTrans = transform.GetComponent<RectTransform>();
		m_CompleateText.text = RYLocalizationManager.SharedInstance().getLocalizedString("achievement_unlocked");
		rectTrans.localPosition = new Vector3(0f,topValueUp,0f);

	}

	public void InitPanel(AchievedPanelDataStruct achievementData)
	{
		Reset();
		m_AchievementImg.sprite = RYAchievementManager.SharedInstance().GetAchievementGoalSprite(achievementData.achievementId);
		m_TitleText.text = RYLocalizationManager.SharedInstance().getLocalizedString(achievementData.TitleKey);
		startMoveDown();
		// Both tweens start at once; the 3 s delay on the rise keeps it from beginning until well
		// after the 0.2 s drop has finished.
		startMoveUp();
	}

	void startMoveDown()
	{
		if (RYUtilities.IsDeviceIPhoneX () || RYUtilities.IsHighDisplayAndroidDevice ()) {
			rectTrans.DOLocalMoveY (topValueDown + 100f, moveTime).SetEase (Ease.Linear);
		} else {
			rectTrans.DOLocalMoveY (topValueDown, moveTime).SetEase (Ease.Linear);
		}
	}

	void startMoveUp()
	{
		if (RYUtilities.IsDeviceIPhoneX () || RYUtilities.IsHighDisplayAndroidDevice ()) {
			rectTrans.DOLocalMoveY (topValueUp + 100f, moveTime).SetEase (Ease.Linear).SetDelay(waitTime).OnComplete (MoveCompleate);
		} else {
			rectTrans.DOLocalMoveY (topValueUp, moveTime).SetEase (Ease.Linear).SetDelay(waitTime).OnComplete (MoveCompleate);
		}
	}

	void UpdatePanelMove(float value)
	{
		rectTrans.localPosition = new Vector3(0f, value, 0f);
	}

	private void MoveCompleate()
	{
		RYUserInterfaceManager.SharedInstance().RemovedAchievementPanel();
		Destroy(gameObject);
	}

}
