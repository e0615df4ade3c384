/// <summary>
/// The local notifications that the game schedules; the level map clears them while the player is
/// in the game.
/// </summary>
public class RYLocalNotificationManager
{
    static RYLocalNotificationManager mGlobalRef;

    public static RYLocalNotificationManager SharedInstance()
    {
        if (mGlobalRef == null)
        {
            mGlobalRef = new RYLocalNotificationManager();
        }
        return mGlobalRef;
    }

    public void ClearAllLocalNotifications(string caller)
    {
        RYUtilities.LogText("RYLocalNotificationManager--ClearAllLocalNotifications : " + caller);
    }

    public void CancelAllNotification(string caller)
    {
        RYUtilities.LogText("RYLocalNotificationManager--CancelAllNotification : " + caller);
    }
}
