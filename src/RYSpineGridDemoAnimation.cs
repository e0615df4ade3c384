using UnityEngine;

/// <summary>
/// A small grid on the UI that shows a chef's booster at work on the chef's ingredients, looping.
/// </summary>
[RequireComponent(typeof(RYSpineAnimationUIModel))]
public class RYSpineGridDemoAnimation : MonoBehaviour
{
    public void PlayBoosterAnimation(BoosterItemTypes booster, IngredientsType ingredient)
    {
        string animationName = RYCellDisplayManager.SharedInstance().getIngredientBoosterAnimationNames(-1, ingredient, booster, -1);
        GetComponent<RYSpineAnimationUIModel>().PlayAnimation(animationName, null, true, 1f);
    }
}
