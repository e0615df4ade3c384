using Remy;

/// <summary>
/// The shop of stars.
/// </summary>
public class RYUIScreenShopStars : RYUIScreenShop
{
    public override void UpdateDetails(object data)
    {
        ListPacks(data, CurrencyType.eStars);
    }
}
