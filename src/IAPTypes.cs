/// <summary>
/// The layout of a shop cell: a combo pack with boosters, or a single pack.
/// </summary>
public enum IAPCellType
{
    eCombo,
    eSingle,
}

/// <summary>
/// The columns of a pack in the InApp table.
/// </summary>
public enum InAppParam
{
    eGoogleStoreId,
    eProductName,
    eProductCount,
    eProductTagName,
    eProductPriceString,
    eProductPrice,
    eUnlimitedLivesDurationHours,
    eComboPackName,
}

public enum ComboIAPItems
{
}

public enum BoosterParam
{
    eName,
    eDescription,
}

public enum SpecialChefPurchaseLocation
{
    eRobinhoodOffer,
}
