namespace Remy
{
    public enum CurrencyType
    {
        eGoldBars,
        eStars,
    }

    /// <summary>
    /// The chefs that the code names; the value is the chef's id (the Chefs table's key).
    /// </summary>
    public enum ChefType
    {
        eLeo = 201,
        eBob = 202,
    }

    /// <summary>
    /// The spin wheel's prizes, by item number (the SpinWheel table's keys); analytics codes 81 to 88.
    /// </summary>
    public enum SpinRewards
    {
        eUnlimitedLivesTime = 81,
        eGold = 82,
        eJackpot = 83,
        eLifeIndicator = 84,
        eStar = 85,
        ePicker = 86,
        eSwapper = 87,
        eColorBlaster = 88,
        eGiftBoxCombo = 89,
        eMagicBowl = 90,
        eBoosterPile = 91,
        eCommonGold = 92,
    }
}

public enum VirtualPurchaseItems
{
    eOneHeart,
    eColorBomb,
    eSwapper,
    eSmasher,
    eMagicWand,
}

public enum RewardTypes
{
    eGoldBars,
    eStars,
}

public enum GiftType
{
    eStatic,
}

public enum AppleWatchRewardType
{
}

public enum DailyLoginDayCompleteType
{
    Normal,
    InApp,
    AutoInApp,
    WatchAd,
    AutoWatchAd,
}
