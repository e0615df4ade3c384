using UnityEngine;

/// <summary>
/// The gameplay scene's manager. The board and its goals are not in this code; its environment
/// object carries the effect manager, as the gameplay scene's does.
/// </summary>
public class RYGameSceneManager : MonoBehaviour
{
    static RYGameSceneManager mGlobalRef;

    public GameObject mEnvtSystem;

    public static RYGameSceneManager SharedInstance()
    {
        if (mGlobalRef == null)
        {
            mGlobalRef = new GameObject("RYGameSceneManager").AddComponent<RYGameSceneManager>();
        }
        return mGlobalRef;
    }

    void Awake()
    {
        mEnvtSystem.AddComponent<RYEffectManager>();
    }

    /// <summary>
    /// Clears the level in play; with isRestart the same level is played again, else the player
    /// leaves the gameplay.
    /// </summary>
    public void ResetGameScene(bool isRestart)
    {
        RYGamePlayer.SharedInstance().USER_MADE_MOVE = false;
        RYGamePlayer.SharedInstance().isInGridGamePlay = isRestart;
        RYUtilities.LogText("RYGameSceneManager--ResetGameScene : " + (isRestart ? "restart level " + RYGamePlayer.SharedInstance().CURRENT_LEVEL : "leave gameplay"));
    }

    public void CheckForLevelComplete()
    {
        RYUtilities.LogText("RYGameSceneManager--CheckForLevelComplete");
    }
}
