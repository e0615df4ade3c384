namespace Remy
{
    public enum CurrencyType
    {
        eGoldBars,
        eStars,
    }

    public enum ChefType
    {
        eLeo,
        eBob,
    }

    /// <summary>
    /// The spin wheel's prizes. Analytics codes them by these int values (81 to 88).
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
        eBoosterPile = 90,
        eCommonGold = 91,
        eMagicBowl = 92,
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
