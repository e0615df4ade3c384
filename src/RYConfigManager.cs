using System;
using System.Collections.Generic;
using System.Linq;
using Remy;
using UnityEngine;

/// <summary>
/// The game's config, read from the Config table in Resources.
/// </summary>
public class RYConfigManager
{
    static RYConfigManager mGlobalRef;

    readonly Dictionary<string, object> mConfig;

    readonly Dictionary<string, object> mSpinWheel = RYUtilities.LoadTable("SpinWheel");

    RYConfigManager()
    {
        mConfig = RYUtilities.LoadTable("Config");
    }

    public static RYConfigManager SharedInstance()
    {
        if (mGlobalRef == null)
        {
            mGlobalRef = new RYConfigManager();
        }
        return mGlobalRef;
    }

    /// <summary>
    /// The ads config entry: for a level range, a dictionary of band starting levels, each with its
    /// "Count" per day and "TimeDurationBetweenAds" in minutes; null when the config has none.
    /// </summary>
    public object GetAdsDisplayDetails(AdsDisplayInfo adsDisplayInfo)
    {
        return GetEntry("AdsDisplayDetails", adsDisplayInfo.ToString());
    }

    public int GetAdsRequiredLevel(AdsType adsType)
    {
        return Convert.ToInt32(GetEntry("AdsRequiredLevel", adsType.ToString()));
    }

    public static string bg78UpdateAlertCheck = "bg78UpdateAlertCheck";

    public static int AfterSweedishLevelLaunch
    {
        get { return SharedInstance().GetLevel("AfterSweedishLevelLaunch"); }
    }

    public int MaximumLevelLaunchInaGameplay { get { return GetLevel("MaximumLevelLaunchInaGameplay"); } }

    public int BackgroundCorrectionNeededLevelNo { get { return GetLevel("BackgroundCorrectionNeededLevelNo"); } }

    public int CookieBoosterUnlockLevel { get { return GetLevel("CookieBoosterUnlockLevel"); } }

    public int FrostingBoosterUnlockLevel { get { return GetLevel("FrostingBoosterUnlockLevel"); } }

    public int CurryBoosterUnlockLevel { get { return GetLevel("CurryBoosterUnlockLevel"); } }

    public int EnvelopeBoosterUnlockLevel { get { return GetLevel("EnvelopeBoosterUnlockLevel"); } }

    public int CandyOrbBoosterUnlockLevel { get { return GetLevel("CandyOrbBoosterUnlockLevel"); } }

    public int MeltingBoosterUnlockLevel { get { return GetLevel("MeltingBoosterUnlockLevel"); } }

    public int GetFbLevelMapLoginstartLevel() { return GetLevel("FbLevelMapLoginStartLevel"); }

    public int getAutoPopUpstartLevel() { return GetLevel("AutoPopUpStartLevel"); }

    /// <summary>
    /// The version below which an upgraded player is told of the new version.
    /// </summary>
    public float OLD_VERSION_NUMBER
    {
        get { return Convert.ToSingle(GetEntry("Version", "OldVersionNumber")); }
    }

    /// <summary>
    /// How many times a day the join-crew offer may show.
    /// </summary>
    public int GetCrewDisplayLimit()
    {
        return Convert.ToInt32(GetEntry("Crew", "DisplayLimitPerDay"));
    }

    /// <summary>
    /// For each JoinCrew offer, whether it may show.
    /// </summary>
    public List<bool> GetCrewDisplayDetails()
    {
        return ((List<object>)GetEntry("Crew", "DisplayDetails")).Select(Convert.ToBoolean).ToList();
    }

    /// <summary>
    /// Seconds before the daily login claims a normal day by itself.
    /// </summary>
    public float GetDailyLoginAutoCollectTime()
    {
        return Convert.ToSingle(GetEntry("DailyLogin", "AutoCollectTime"));
    }

    /// <summary>
    /// The SpinWheel table's entry: a number for the settings, the wheel's item numbers
    /// (List&lt;int&gt;), the items by number (Dictionary&lt;int, object&gt; of SpinObjects), or the
    /// jackpot and combo lists (List&lt;object&gt; of item number to count).
    /// </summary>
    public object GetIngredientsForSpinWheel(SpinWheelConfig key)
    {
        object value = mSpinWheel[key.ToString()];
        switch (key)
        {
            case SpinWheelConfig.eSpinWheelItemNumber:
                return ((List<object>)value).Select(Convert.ToInt32).ToList();
            case SpinWheelConfig.eSpinWheelItems:
                return ((Dictionary<string, object>)value).ToDictionary(item => int.Parse(item.Key), item => (object)ToSpinObjects(item.Value));
        }
        return value;
    }

    /// <summary>
    /// The amount that the wheel's item gives.
    /// </summary>
    public object GetSpinWheelContentDetails(Remy.SpinRewards reward, ContentsOfSpinItems content)
    {
        return ToSpinObjects(((Dictionary<string, object>)mSpinWheel["eSpinWheelItems"])[((int)reward).ToString()]).mItemCount;
    }

    /// <summary>
    /// The amount of a booster that the booster pile gives.
    /// </summary>
    public object GetSpinWheelBoosterPileItemDetails(Remy.SpinRewards reward, ContentsOfSpinItems content)
    {
        return ((Dictionary<string, object>)mSpinWheel["BoosterPile"])[((int)reward).ToString()];
    }

    public int GetSpinTurnInWhichMagicBowlCanBeCredited()
    {
        return Convert.ToInt32(mSpinWheel["MagicBowlTurn"]);
    }

    public int GetSpinTurnToIgnoreAfterMagicBowl()
    {
        return Convert.ToInt32(mSpinWheel["TurnsToIgnoreAfterMagicBowl"]);
    }

    static SpinObjects ToSpinObjects(object row)
    {
        Dictionary<string, object> item = (Dictionary<string, object>)row;
        return new SpinObjects { mProbability = item["Probability"], mSpinCount = item["SpinCount"], mItemCount = item["ItemCount"] };
    }

    /// <summary>
    /// Whether the settings show the subscription's icon (and screens its benefits).
    /// </summary>
    public bool CanAllowSubscriptionIconInSettings()
    {
        return Convert.ToBoolean(GetEntry("Subscription", "ShowIconInSettings"));
    }

    int GetLevel(string name)
    {
        return Convert.ToInt32(GetEntry("Levels", name));
    }

    /// <summary>
    /// The attempts allowed at a level: the table's value for it, or its default; with
    /// isCustomLimitApplied, the RobinHood custom limit where one is set.
    /// </summary>
    public int getMaxAttemptsForLevel(int level, bool isCustomLimitApplied)
    {
        int customMaxAttempts = RYRobinHoodConfigManager.SharedInstance().currentCustomMaxAttempts();
        if (isCustomLimitApplied && customMaxAttempts >= 0)
        {
            return customMaxAttempts;
        }
        return Convert.ToInt32(GetEntry("MaxAttemptsForLevel", level.ToString()) ?? GetEntry("MaxAttemptsForLevel", "Default"));
    }

    /// <summary>
    /// An entry of a section of the Config table, or null.
    /// </summary>
    public object GetEntry(string section, string key)
    {
        object table, value;
        Dictionary<string, object> entries = mConfig.TryGetValue(section, out table) ? table as Dictionary<string, object> : null;
        return entries != null && entries.TryGetValue(key, out value) ? value : null;
    }

    /// <summary>
    /// Keeps the in-app items that are still to be credited (by default the purchase that the
    /// store has not answered yet), so that they survive a restart.
    /// </summary>
    public void InappCreditItemsSaveToFile(Dictionary<string, object> creditItems = null)
    {
        PlayerPrefs.SetString("InappCreditItems", System.Text.Json.JsonSerializer.Serialize(creditItems ?? RYInAppManager.SharedInstance().PENDING_CREDIT_ITEMS));
        PlayerPrefs.Save();
    }
}
