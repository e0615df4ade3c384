using UnityEngine;

public class RYPushNotificationManager
{
    /// <summary>
    /// Whether the player lets the game send notifications (the settings' switch, on by default).
    /// </summary>
    public static bool isNotificationsEnabled()
    {
        return PlayerPrefs.GetInt("notifications_enabled", 1) != 0;
    }
}
