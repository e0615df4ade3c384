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

    public void CheckForLevelComplete()
    {
        RYUtilities.LogText("RYGameSceneManager--CheckForLevelComplete");
    }
}
