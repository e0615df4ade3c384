using UnityEngine;

/// <summary>
/// The chefs' categories, by their ingredients; the value is the chefs screen's page index.
/// </summary>
public enum IngredientsType
{
    eSpices,
    eFruits,
    eVeggies,
    eMilkProducts,
    eMeat,
    eNone,
}

/// <summary>
/// The fields of a chef in the Chefs table.
/// </summary>
public enum ChefParam
{
    eIngredientType,
    eChefSpecialType,
    eChefUnlockLevel,
    eChefName,
    eChefCurrencyValue,
    eChefHitPoint,
    eChefBooster,
}

public enum ChefSpecialType
{
    eNormal,
    eSpecial,
}

/// <summary>
/// The chef's Spine animations.
/// </summary>
public enum ChefAnimationStatus
{
    eIdleAnim,
    eTutHappy,
    eBoosterAnim,
    eCookingAnim,
}

namespace SampleClassLibrary
{
    /// <summary>
    /// One chef ring of a category's page.
    /// </summary>
    public class SameIngredientData
    {
        public int chefId;
        public bool isUnlock;
        public Sprite ringSprite;
        public bool isSpecialChef;

        public SameIngredientData(int chefId, bool isUnlock, Sprite ringSprite, bool isSpecialChef)
        {
            this.chefId = chefId;
            this.isUnlock = isUnlock;
            this.ringSprite = ringSprite;
            this.isSpecialChef = isSpecialChef;
        }
    }
}
