using Remy;
using Remy.UserInterface;
using UnityEngine;

/// <summary>
/// A shop of one currency: one RYUIScreenIAPCells for each of its packs (a combo cell for a pack
/// with boosters). It keeps the screen that it was opened from, for analytics.
/// </summary>
public class RYUIScreenShop : RYUserInterface
{
    string mLocation;

    protected void ListPacks(object data, CurrencyType currencyType)
    {
        UserInterfaceCommunicationData communicationData = data as UserInterfaceCommunicationData;
        mLocation = communicationData != null ? communicationData.mSourceState.ToString() : "shop";
        Sprite packSprite = RYCellDisplayManager.SharedInstance().getSpriteForReward(currencyType == CurrencyType.eStars ? RewardTypes.eStars : RewardTypes.eGoldBars);
        int index = 0;
        foreach (int packId in RYInAppDetailManager.SharedInstance().GetPackIds(currencyType))
        {
            System.Collections.Generic.Dictionary<string, object> boosters = RYInAppDetailManager.SharedInstance().GetComboBoosters(packId, currencyType);
            GameObject cell = new GameObject("RYUIScreenIAPCells", typeof(RectTransform));
            cell.transform.SetParent(transform);
            cell.AddComponent<RYUIScreenIAPCells>().InitializeIAPCells(index++, packId, currencyType, packSprite,
                boosters != null ? IAPCellType.eCombo : IAPCellType.eSingle, boosters);
        }
    }

    public string GetLocationForAnalytics()
    {
        return mLocation;
    }
}
