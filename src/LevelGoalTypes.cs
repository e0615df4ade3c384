public enum GoalType
{
    eRecipe,
    eIngredient,
    eBlocker,
}

/// <summary>
/// One goal of the level in play: its kind, its sub-type and how many are still to do.
/// </summary>
public class GoalDetail
{
    public GoalType GOAL_TYPE;
    public int SubType;
    public int COUNT;
}

/// <summary>
/// A level's themed goal.
/// </summary>
public enum ContextGoalType
{
    eCookingDishes,
    eCollectYummies,
    eCleanTheKitchen,
    eCupCakeCollection,
    eChickenCollection,
    ePumpkinCollection,
    eChocklateCollection,
    eHiddenCollection,
    eBlueBerryCollection,
    ePizzaCollection,
    eCookies,
    eCollectCrabs,
    eCollectWobblyJellies,
    eCollectDonuts,
    eCollectGroceryBags,
    eCollectBreadSlices,
    eCollectPopcornBoxes,
    eCollectJamJars,
    eCollectMussels,
    eCollectIcyFlower,
    eCollectCarrot,
    eCollectHoney,
    eCollectTomato,
}

public enum HeartType
{
    eNormal,
    eSpecial,
}

public enum FontMatType
{
    eTitleMat,
}

public enum DeviceResolution
{
    eNormalResolution,
    eSmallResolution,
}

public enum TutorialType
{
    eLevelMapTutorial,
    eChefEvolvAndUpgradeTutorial,
}

public enum VirtualItemsParam
{
    eIgnoreCostPerLife,
    ePrice,
}
