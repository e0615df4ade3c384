using System;
using UnityEngine;

/// <summary>
/// Unlimited lives: a time until which playing costs no life, kept in PlayerPrefs.
/// </summary>
public class RYUnlimitedLivesManager
{
    static RYUnlimitedLivesManager mGlobalRef;

    public static RYUnlimitedLivesManager SharedInstance()
    {
        if (mGlobalRef == null)
        {
            mGlobalRef = new RYUnlimitedLivesManager();
        }
        return mGlobalRef;
    }

    /// <summary>
    /// Adds the minutes to the unlimited time that is left (or to now).
    /// </summary>
    public void AddUnlimitedLives(int minutes, bool isFromSubscription = false, int source = 0)
    {
        DateTime from = IsUnlimitedLivesEnabled() ? End() : DateTime.Now;
        PlayerPrefs.SetString("UnlimitedLivesEnd", from.AddMinutes(minutes).ToBinary().ToString());
    }

    public bool IsUnlimitedLivesEnabled()
    {
        return End() > DateTime.Now;
    }

    DateTime End()
    {
        long end;
        return long.TryParse(PlayerPrefs.GetString("UnlimitedLivesEnd", ""), out end) ? DateTime.FromBinary(end) : DateTime.MinValue;
    }
}
