using UnityEngine;

/// <summary>
/// The persistent object that carries the managers' objects.
/// </summary>
public static class RYUtilityManagerController
{
    static GameObject mController;

    public static GameObject GetController()
    {
        if (mController == null)
        {
            mController = new GameObject("RYUtilityManagerController");
            Object.DontDestroyOnLoad(mController);
        }
        return mController;
    }
}
