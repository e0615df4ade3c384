using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The game's texts, by key, from the Localization table in Resources.
/// </summary>
public class RYLocalizationManager
{
    static RYLocalizationManager mGlobalRef;

    readonly Dictionary<string, object> mStrings;

    RYLocalizationManager()
    {
        mStrings = RYUtilities.LoadTable("Localization");
    }

    public static RYLocalizationManager SharedInstance()
    {
        if (mGlobalRef == null)
        {
            mGlobalRef = new RYLocalizationManager();
        }
        return mGlobalRef;
    }

    /// <summary>
    /// Gives the label its font material; the stand-in labels have one look, so there is nothing to change.
    /// </summary>
    public void SetTextMat(TMPro.TextMeshProUGUI label, FontMatType fontMat, Material fontMaterial = null)
    {
    }

    /// <summary>
    /// The text for the key, or the key itself when the table has none.
    /// </summary>
    public string getLocalizedString(string key)
    {
        object text;
        return mStrings.TryGetValue(key, out text) ? (string)text : key;
    }
}
