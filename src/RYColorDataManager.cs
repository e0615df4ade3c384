/*
 * Gives each ingredient category one base colour and derives the chefs screen's shades by scaling
 * its RGB channels. The five getters differ only in the factor they pass to Shade: 0.4 and 0.6
 * darken, 0.8 and 1 keep it nearer the base, and 1.2 lightens.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The chefs screen's palette: one colour a category, with darker and lighter shades of it for
/// the panels and the text.
/// </summary>
public class RYColorDataManager
{
    static RYColorDataManager mGlobalRef;

    /// <summary>
    /// Only these five categories have colours; asking Shade for any other IngredientsType makes
    /// the dictionary indexer throw KeyNotFoundException.
    /// </summary>
    static readonly Dictionary<IngredientsType, Color> mCategoryColors = new Dictionary<IngredientsType, Color>
    {
        { IngredientsType.eSpices, new Color(0.55f, 0.33f, 0.18f, 1f) },
        { IngredientsType.eFruits, new Color(0.85f, 0.2f, 0.25f, 1f) },
        { IngredientsType.eVeggies, new Color(0.3f, 0.7f, 0.3f, 1f) },
        { IngredientsType.eMilkProducts, new Color(0.95f, 0.8f, 0.3f, 1f) },
        { IngredientsType.eMeat, new Color(0.9f, 0.45f, 0.6f, 1f) },
    };

    public static RYColorDataManager SharedInstance()
    {
        if (mGlobalRef == null)
        {
            mGlobalRef = new RYColorDataManager();
        }
        return mGlobalRef;
    }

    public Color GetChefScreenDotPatternColor(IngredientsType type) { return Shade(type, 0.8f); }

    public Color GetChefScreenCardPanelColor(IngredientsType type) { return Shade(type, 1f); }

    public Color GetChefScreenGradientColor(IngredientsType type) { return Shade(type, 1.2f); }

    public Color GetCardBasePanelColor(IngredientsType type) { return Shade(type, 0.6f); }

    public Color GetChefScreenTextColor(IngredientsType type) { return Shade(type, 0.4f); }

    static Color Shade(IngredientsType type, float factor)
    {
        Color color = mCategoryColors[type];
        // Each channel is multiplied and capped at 1, and alpha is always 1. For eFruits at 1.2: r
        // 0.85 gives 1.02, capped to 1; g 0.2 gives 0.24; b 0.25 gives 0.3.
        return new Color(System.Math.Min(1f, color.r * factor), System.Math.Min(1f, color.g * factor), System.Math.Min(1f, color.b * factor), 1f);
    }
}
