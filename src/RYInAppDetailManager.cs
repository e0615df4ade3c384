using System;
using System.Collections.Generic;
using System.Linq;
using Remy;

/// <summary>
/// The shop's packs, from the InApp table in Resources, by currency and pack id: store ids,
/// counts, prices, tags, first-purchase bonuses and the boosters of combo packs.
/// </summary>
public class RYInAppDetailManager
{
    static RYInAppDetailManager mGlobalRef;

    readonly Dictionary<string, object> mPacks = RYUtilities.LoadTable("InApp");

    public static RYInAppDetailManager SharedInstance()
    {
        if (mGlobalRef == null)
        {
            mGlobalRef = new RYInAppDetailManager();
        }
        return mGlobalRef;
    }

    public List<int> GetPackIds(CurrencyType currencyType)
    {
        return Packs(currencyType).Keys.Select(int.Parse).ToList();
    }

    public object GetInAppData(int id, CurrencyType currencyType, InAppParam param)
    {
        object value;
        return Pack(id, currencyType).TryGetValue(param.ToString(), out value) ? value : null;
    }

    /// <summary>
    /// The first-purchase bonus of the pack (0 for none).
    /// </summary>
    public int GetExtraCurrencyCount(CurrencyType currencyType, int id)
    {
        return Convert.ToInt32(Pack(id, currencyType)["ExtraCount"]);
    }

    /// <summary>
    /// A combo pack's boosters, booster id to count; null for a single pack.
    /// </summary>
    public Dictionary<string, object> GetComboBoosters(int id, CurrencyType currencyType)
    {
        object boosters;
        return Pack(id, currencyType).TryGetValue("Boosters", out boosters) ? (Dictionary<string, object>)boosters : null;
    }

    public string GetProductId(int id, CurrencyType currencyType)
    {
        return (string)Pack(id, currencyType)["ProductId"];
    }

    /// <summary>
    /// The pack that the store's product id stands for.
    /// </summary>
    public bool FindPack(string productId, out CurrencyType currencyType, out int id)
    {
        foreach (CurrencyType type in Enum.GetValues(typeof(CurrencyType)))
        {
            foreach (int packId in GetPackIds(type))
            {
                if (GetProductId(packId, type) == productId)
                {
                    currencyType = type;
                    id = packId;
                    return true;
                }
            }
        }
        currencyType = CurrencyType.eGoldBars;
        id = 0;
        return false;
    }

    Dictionary<string, object> Packs(CurrencyType currencyType)
    {
        return (Dictionary<string, object>)mPacks[currencyType.ToString()];
    }

    Dictionary<string, object> Pack(int id, CurrencyType currencyType)
    {
        return (Dictionary<string, object>)Packs(currencyType)[id.ToString()];
    }
}
