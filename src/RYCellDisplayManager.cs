/*
 * Loads the sprites for cells, rewards, chefs, goals and panels from Resources by building a
 * folder-and-name path from the arguments; enum arguments add their member names to the path. It
 * also builds Spine animation names for ingredient boosters and picks the subscription icon colour
 * from RYSubscriptionManager. One shared instance serves all callers, and each call loads again
 * rather than caching. Resources.Load returns null when no asset sits at the path, so callers get
 * null for a missing sprite.
 */
using Remy;
using UnityEngine;

/// <summary>
/// The sprites and colours that cells and wheels show, from Resources (blank placeholders here).
/// </summary>
public class RYCellDisplayManager
{
    /// <summary>
    /// The one shared instance, created on the first call to SharedInstance and reused after that.
    /// </summary>
    static RYCellDisplayManager mGlobalRef;

    public static RYCellDisplayManager SharedInstance()
    {
        if (mGlobalRef == null)
        {
            mGlobalRef = new RYCellDisplayManager();
        }
        return mGlobalRef;
    }

    public Sprite getSpriteForSpinReward(SpinRewards reward)
    {
        return Resources.Load<Sprite>("SpinRewards/" + reward);
    }

    public Sprite getCookNewRecipeSprite(int recipeId, JournalTaskType taskType)
    {
        return Resources.Load<Sprite>("Recipes/" + recipeId);
    }

    public Sprite getChefDiscoverSprite(ChefType chef)
    {
        return Resources.Load<Sprite>("Chefs/discover_" + chef);
    }

    public Sprite getChefUpgradeSprite(ChefType chef)
    {
        return Resources.Load<Sprite>("Chefs/upgrade_" + chef);
    }

    public Sprite getWorldUnlockSprite(int level)
    {
        return Resources.Load<Sprite>("Worlds/" + level);
    }

    public Sprite getJournalTaskSpriteinGeneral(JournalTaskType taskType)
    {
        return Resources.Load<Sprite>("JournalTasks/" + taskType);
    }

    public Sprite GetUITitlePanlelSprite(bool isSpecialEvent = false)
    {
        return Resources.Load<Sprite>("UI/title_panel");
    }

    public Sprite GetUIBGPanelSprite(bool isSpecialEvent = false)
    {
        return Resources.Load<Sprite>("UI/bg_panel");
    }

    public Sprite GetDescriptionPanelSprite()
    {
        return Resources.Load<Sprite>("UI/description_panel");
    }

    public Sprite getGoalSprites(GoalType goalType, int subType, int ingredientSet)
    {
        // Joins the goal type's name, subType and ingredientSet with underscores: subType 2 and
        // ingredientSet 1 give "Goals/<goal type name>_2_1".
        return Resources.Load<Sprite>("Goals/" + goalType + "_" + subType + "_" + ingredientSet);
    }

    public Sprite GetSubscriptionItemSprite()
    {
        return Resources.Load<Sprite>("Subscription/item");
    }

    public Sprite GetIAPCellPanelSprite()
    {
        return Resources.Load<Sprite>("UI/iap_cell_panel");
    }

    public Sprite getSpriteForReward(RewardTypes reward)
    {
        return Resources.Load<Sprite>("Rewards/" + reward);
    }

    /// <summary>
    /// The Spine animation of the booster at work on the ingredients.
    /// </summary>
    public string getIngredientBoosterAnimationNames(int chefId, IngredientsType ingredient, BoosterItemTypes booster, int index)
    {
        // The booster's member name, an underscore, then the ingredient's member name, such as
        // "<booster>_<ingredient>".
        return booster + "_" + ingredient;
    }

    /// <summary>
    /// The subscribers' gold, or grey for everybody else.
    /// </summary>
    public Color GetSubscriptionIconColor()
    {
        // Reads the subscription flag on each call, so the colour follows the current state:
        // opaque (1, 0.84, 0) for an active subscription, else opaque mid grey (0.5, 0.5, 0.5).
        return RYSubscriptionManager.SharedInstance().IS_SUBCRIPTION_ACTIVE ? new Color(1f, 0.84f, 0f, 1f) : new Color(0.5f, 0.5f, 0.5f, 1f);
    }
}
