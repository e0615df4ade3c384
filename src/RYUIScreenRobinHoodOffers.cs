using Remy.UserInterface;
using UnityEngine;

/// <summary>
/// The limited-time offers: one RYUIScreenIAPCells for each current offer, with its countdown.
/// </summary>
public class RYUIScreenRobinHoodOffers : RYUserInterface
{
    public override void UpdateDetails(object data)
    {
        foreach (RYSpecialOfferManagerBundle.OFFER_DETAILS offer in RYSpecialOfferManagerBundle.SharedInstance().GetCurrentOffers())
        {
            GameObject cell = new GameObject("RYUIScreenIAPCells", typeof(RectTransform));
            cell.transform.SetParent(transform);
            cell.AddComponent<RYUIScreenIAPCells>().InitializeRobinhoodCells(offer);
        }
    }
}
