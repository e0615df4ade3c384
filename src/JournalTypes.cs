namespace Remy
{
    public enum JournalTaskType
    {
        eCookNewRecipe,
        eDiscoverChefs,
        eUpgradeChefs,
        eTravelNewPlace,
    }

    /// <summary>
    /// How the screens take touches.
    /// </summary>
    public enum TouchScreenState
    {
        eNormal,
    }
}

public enum RemyAssetBundleType
{
    eJournalAssetBundle,
    eSpecialEventAssetBundle,
    eHalloweenEventAssetBundle,
}

/// <summary>
/// A command to the tutorial overlay, with the elements it applies to.
/// </summary>
public enum TutorialScreenCommand
{
    eHideTutorialDialogueCharChef,
}

public enum TutorialElements
{
    eTutorialDialogue,
    eTutorialChef,
}

public class TutorialUIRelatedData
{
    public TutorialScreenCommand mCommand;
    public System.Collections.Generic.List<TutorialElements> mElements;

    public TutorialUIRelatedData(TutorialScreenCommand command, System.Collections.Generic.List<TutorialElements> elements)
    {
        mCommand = command;
        mElements = elements;
    }
}
