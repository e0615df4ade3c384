using Remy;

/// <summary>
/// The shop of gold bars.
/// </summary>
public class RYUIScreenShopGoldBars : RYUIScreenShop
{
    public override void UpdateDetails(object data)
    {
        ListPacks(data, CurrencyType.eGoldBars);
    }
}
