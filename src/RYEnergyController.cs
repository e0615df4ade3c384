using System;
using UnityEngine;

/// <summary>
/// The player's lives (energy), kept in PlayerPrefs. Below the maximum, a life refills every
/// refill time (the Energy section of the Config table), counted from when the refill started.
/// </summary>
public class RYEnergyController
{
    static RYEnergyController mGlobalRef;

    public static RYEnergyController SharedInstance()
    {
        if (mGlobalRef == null)
        {
            mGlobalRef = new RYEnergyController();
        }
        return mGlobalRef;
    }

    int MaxEnergy
    {
        get { return Convert.ToInt32(RYConfigManager.SharedInstance().GetEntry("Energy", "MaxEnergy")); }
    }

    TimeSpan RefillTime
    {
        get { return TimeSpan.FromMinutes(Convert.ToDouble(RYConfigManager.SharedInstance().GetEntry("Energy", "RefillMinutes"))); }
    }

    /// <summary>
    /// The lives now, with those refilled since the refill started.
    /// </summary>
    public int GetCurrentEnergy()
    {
        int energy = PlayerPrefs.GetInt("Energy", MaxEnergy);
        long start;
        if (energy < MaxEnergy && long.TryParse(PlayerPrefs.GetString("EnergyRefillStart", ""), out start))
        {
            int refilled = (int)(DateTime.Now.Subtract(DateTime.FromBinary(start)).Ticks / RefillTime.Ticks);
            if (refilled > 0)
            {
                SetEnergy(Math.Min(MaxEnergy, energy + refilled), DateTime.FromBinary(start).AddTicks(refilled * RefillTime.Ticks));
                energy = PlayerPrefs.GetInt("Energy");
            }
        }
        return energy;
    }

    public bool IsEnergyFull()
    {
        return GetCurrentEnergy() >= MaxEnergy;
    }

    /// <summary>
    /// Adds lives, up to the maximum.
    /// </summary>
    public void CreditEnergy(int lives, NewInboxItemSourceEnum source)
    {
        SetEnergy(Math.Min(MaxEnergy, GetCurrentEnergy() + lives), null);
    }

    /// <summary>
    /// Stores the lives; below the maximum the refill runs from refillStart, or goes on (or starts
    /// now) when that is null.
    /// </summary>
    void SetEnergy(int energy, DateTime? refillStart)
    {
        PlayerPrefs.SetInt("Energy", energy);
        if (energy >= MaxEnergy)
        {
            PlayerPrefs.DeleteKey("EnergyRefillStart");
        }
        else if (refillStart != null || !PlayerPrefs.HasKey("EnergyRefillStart"))
        {
            PlayerPrefs.SetString("EnergyRefillStart", (refillStart ?? DateTime.Now).ToBinary().ToString());
        }
    }
}
