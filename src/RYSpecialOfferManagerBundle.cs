/*
 * Builds the list of live limited-time offers from the SpecialOffers table and records purchases.
 * GetCurrentOffers walks every table row, stores a first-seen time in PlayerPrefs under
 * OfferStart_ plus the row key on the first visit, and sets each offer's end to that time plus the
 * row's Hours. OfferPurchased writes the OfferPurchased_ flag that GetCurrentOffers checks, so a
 * bought offer drops out on the next call. The last chef bundle bought is held only in the shared
 * instance's properties.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

/// <summary>
/// The special offers: the current limited-time offers, from the SpecialOffers table in Resources
/// (each runs for its hours from when the player first sees it, until bought), and which chef
/// bundle was bought last.
/// </summary>
public class RYSpecialOfferManagerBundle
{
    public enum OfferType
    {
        eNone,
        eStarPack,
        eGoldBars,
        eCombos,
        eStarPackWithBoosters,
        eGoldPackWithBoosters,
        eChefWithBoosters,
        eSeasonalChef,
    }

    /// <summary>
    /// One offer: what it gives, its price and when it ends.
    /// </summary>
    public class OFFER_DETAILS
    {
        public int mCompaignID;
        public OfferType mOfferType;
        public string mOfferName;
        public string mAnalyticsName;
        public string mStoreSpecificID;
        public float mPrice;
        public float mOffPercent;
        public int mGoldCount;
        public int mStarCount;
        public Dictionary<string, object> mRewards;
        public int mChef_id;
        public string mSeasonalChefDesc;
        public DateTime m_OfferEndTime;
    }

    static RYSpecialOfferManagerBundle mGlobalRef;

    public static RYSpecialOfferManagerBundle SharedInstance()
    {
        if (mGlobalRef == null)
        {
            mGlobalRef = new RYSpecialOfferManagerBundle();
        }
        return mGlobalRef;
    }

    public bool IS_CHEF_BUNDLE_PURCHASED_LAST { get; set; }

    public int CHEF_ID_BUNDLE_PURCHASED_LAST { get; set; }

    /// <summary>
    /// The offers that are neither bought nor over.
    /// </summary>
    public List<OFFER_DETAILS> GetCurrentOffers()
    {
        List<OFFER_DETAILS> offers = new List<OFFER_DETAILS>();
        foreach (KeyValuePair<string, object> entry in RYUtilities.LoadTable("SpecialOffers"))
        {
            // Each table value is cast to a row dictionary, and its required fields are read by
            // name below.
            Dictionary<string, object> row = (Dictionary<string, object>)entry.Value;
            string startKey = "OfferStart_" + entry.Key;
            // Only the first call that sees a row starts its clock, and later calls reuse the
            // stored time, so the window counts from first sight.
            if (!PlayerPrefs.HasKey(startKey))
            {
                PlayerPrefs.SetString(startKey, DateTime.Now.ToBinary().ToString());
            }
            // End example: first seen at 10:00 with Hours 24 ends at 10:00 the next day. Rewards,
            // ChefId and SeasonalChefDesc are optional and default to null, 0 and null. The key
            // must parse as an int and OfferType must name an OfferType member.
            OFFER_DETAILS offer = new OFFER_DETAILS
            {
                mCompaignID = int.Parse(entry.Key),
                mOfferType = (OfferType)Enum.Parse(typeof(OfferType), (string)row["OfferType"]),
                mOfferName = (string)row["Name"],
                mAnalyticsName = (string)row["AnalyticsName"],
                mStoreSpecificID = (string)row["StoreId"],
                mPrice = Convert.ToSingle(row["Price"]),
                mOffPercent = Convert.ToSingle(row["OffPercent"]),
                mGoldCount = Convert.ToInt32(row["Gold"]),
                mStarCount = Convert.ToInt32(row["Stars"]),
                mRewards = row.ContainsKey("Rewards") ? (Dictionary<string, object>)row["Rewards"] : null,
                mChef_id = row.ContainsKey("ChefId") ? Convert.ToInt32(row["ChefId"]) : 0,
                mSeasonalChefDesc = row.ContainsKey("SeasonalChefDesc") ? (string)row["SeasonalChefDesc"] : null,
                m_OfferEndTime = DateTime.FromBinary(long.Parse(PlayerPrefs.GetString(startKey))).AddHours(Convert.ToDouble(row["Hours"])),
            };
            // An offer is kept only while unbought and still ending in the future, so one whose
            // end equals now is left out.
            if (PlayerPrefs.GetInt("OfferPurchased_" + entry.Key, 0) == 0 && offer.m_OfferEndTime > DateTime.Now)
            {
                offers.Add(offer);
            }
        }
        return offers;
    }

    /// <summary>
    /// The flag key is built from the id, so it matches the check in GetCurrentOffers when the
    /// table key is the id's plain number.
    /// </summary>
    public void OfferPurchased(int campaignId)
    {
        PlayerPrefs.SetInt("OfferPurchased_" + campaignId, 1);
    }
}
