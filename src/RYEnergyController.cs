using System;
using System.Collections;
using UnityEngine;

/// <summary>
/// The player's lives (energy), kept in PlayerPrefs. Below the maximum, a life refills every
/// refill time (the Energy section of the Config table), counted on the game's clock from when the
/// refill started;
/// each second the controller tells the screens the lives and the time to the next one. A failed
/// level's reduce-energy event takes a life.
/// </summary>
public class RYEnergyController : MonoBehaviour
{
    static RYEnergyController mGlobalRef;

    DateTime mLaunchTime;

    public bool IS_LEVEL_FAIL_QUIT { get; set; }

    public int LAST_LEVEL_FAIL_QUIT { get; set; }

    public static RYEnergyController SharedInstance()
    {
        if (mGlobalRef == null)
        {
            mGlobalRef = RYUtilityManagerController.AddManager<RYEnergyController>();
        }
        return mGlobalRef;
    }

    /// <summary>
    /// The lives' pool: its PlayerPrefs keys and its section of the Config table.
    /// </summary>
    protected virtual string Pool
    {
        get { return "Energy"; }
    }

    void Awake()
    {
        mLaunchTime = DateTime.Now.AddSeconds(-Time.realtimeSinceStartup);
    }

    /// <summary>
    /// Now, on the game's clock: the launch time plus the time since the launch.
    /// </summary>
    DateTime Now
    {
        get { return mLaunchTime.AddSeconds(Time.realtimeSinceStartup); }
    }

    protected virtual void OnEnable()
    {
        GameEventManager.Instance.EventReduceEnergySuccess += ReduceEnergy;
    }

    protected virtual void OnDisable()
    {
        GameEventManager.Instance.EventReduceEnergySuccess -= ReduceEnergy;
    }

    /// <summary>
    /// Tells the screens the lives and the time to the next life.
    /// </summary>
    protected virtual void RaiseEnergyEvents(string energy, string timer)
    {
        GameEventManager.Instance.onEventSetEnergyText(energy);
        GameEventManager.Instance.onEventSetEnergyTimerText(timer);
    }

    void Start()
    {
        StartCoroutine(UpdateEnergyEverySecond());
    }

    IEnumerator UpdateEnergyEverySecond()
    {
        while (true)
        {
            int energy = GetCurrentEnergy();
            string timer = RYLocalizationManager.SharedInstance().getLocalizedString("lives_full");
            if (energy < MaxEnergy)
            {
                TimeSpan left = RefillStart().Add(RefillTime).Subtract(Now);
                timer = string.Format("{0:D2}:{1:D2}", (int)left.TotalMinutes, left.Seconds);
            }
            RaiseEnergyEvents(energy.ToString(), timer);
            yield return RYConstants.kOneSeconds;
        }
    }

    int MaxEnergy
    {
        get { return Convert.ToInt32(RYConfigManager.SharedInstance().GetEntry(Pool, "MaxEnergy")); }
    }

    TimeSpan RefillTime
    {
        get { return TimeSpan.FromMinutes(Convert.ToDouble(RYConfigManager.SharedInstance().GetEntry(Pool, "RefillMinutes"))); }
    }

    /// <summary>
    /// When the refill of the next life started; below the maximum with none kept, it starts now.
    /// </summary>
    DateTime RefillStart()
    {
        long start;
        if (!long.TryParse(PlayerPrefs.GetString(Pool + "RefillStart", ""), out start))
        {
            PlayerPrefs.SetString(Pool + "RefillStart", Now.ToBinary().ToString());
            return Now;
        }
        return DateTime.FromBinary(start);
    }

    /// <summary>
    /// The lives now, with those refilled since the refill started.
    /// </summary>
    public int GetCurrentEnergy()
    {
        int energy = PlayerPrefs.GetInt(Pool, MaxEnergy);
        if (energy < MaxEnergy)
        {
            DateTime start = RefillStart();
            int refilled = (int)(Now.Subtract(start).Ticks / RefillTime.Ticks);
            if (refilled > 0)
            {
                SetEnergy(Math.Min(MaxEnergy, energy + refilled), start.AddTicks(refilled * RefillTime.Ticks));
                energy = PlayerPrefs.GetInt(Pool);
            }
        }
        return energy;
    }

    public bool IsEnergyFull()
    {
        return GetCurrentEnergy() >= MaxEnergy;
    }

    /// <summary>
    /// Whether the player can play a level: a life left, or unlimited lives.
    /// </summary>
    public bool HasSufficientEnergy()
    {
        return GetCurrentEnergy() > 0 || RYUnlimitedLivesManager.SharedInstance().IsUnlimitedLivesEnabled();
    }

    public int GetRemainingEnergyToBeFull()
    {
        return MaxEnergy - GetCurrentEnergy();
    }

    public void SetFullEnergy()
    {
        SetEnergy(MaxEnergy, null);
    }

    /// <summary>
    /// Adds lives, up to the maximum.
    /// </summary>
    public void CreditEnergy(int lives, NewInboxItemSourceEnum source)
    {
        SetEnergy(Math.Min(MaxEnergy, GetCurrentEnergy() + lives), null);
    }

    protected void ReduceEnergy()
    {
        SetEnergy(Math.Max(0, GetCurrentEnergy() - 1), null);
    }

    /// <summary>
    /// Stores the lives; below the maximum the refill runs from refillStart, or goes on (or starts
    /// now) when that is null.
    /// </summary>
    void SetEnergy(int energy, DateTime? refillStart)
    {
        PlayerPrefs.SetInt(Pool, energy);
        if (energy >= MaxEnergy)
        {
            PlayerPrefs.DeleteKey(Pool + "RefillStart");
        }
        else if (refillStart != null || !PlayerPrefs.HasKey(Pool + "RefillStart"))
        {
            PlayerPrefs.SetString(Pool + "RefillStart", (refillStart ?? Now).ToBinary().ToString());
        }
    }
}
