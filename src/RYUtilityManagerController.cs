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

    /// <summary>
    /// Welcomes back a player who has been away for a week or more, and records this visit.
    /// </summary>
    public static void CheckForWelcomeBack()
    {
        long lastVisit;
        if (long.TryParse(PlayerPrefs.GetString("LastVisitDate", ""), out lastVisit) && System.DateTime.Now.Subtract(System.DateTime.FromBinary(lastVisit)).TotalDays >= 7)
        {
            RYUtilities.LogText("RYUtilityManagerController--welcome back");
        }
        PlayerPrefs.SetString("LastVisitDate", System.DateTime.Now.ToBinary().ToString());
    }

    /// <summary>
    /// Creates a manager's object, named after its class, on the controller.
    /// </summary>
    public static T AddManager<T>() where T : Component
    {
        GameObject go = new GameObject(typeof(T).Name);
        go.transform.SetParent(GetController().transform);
        return go.AddComponent<T>();
    }
}
