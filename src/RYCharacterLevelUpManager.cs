/// <summary>
/// The chef whose level-up the level map shows by itself.
/// </summary>
public class RYCharacterLevelUpManager
{
    static RYCharacterLevelUpManager mGlobalRef;

    public static RYCharacterLevelUpManager SharedInstance()
    {
        if (mGlobalRef == null)
        {
            mGlobalRef = new RYCharacterLevelUpManager();
        }
        return mGlobalRef;
    }

    /// <summary>
    /// The chef whose level-up is waiting to be shown, or -1 for none.
    /// </summary>
    public int GetAutoPopUpChefId()
    {
        return UnityEngine.PlayerPrefs.GetInt("AutoPopUpChefId", -1);
    }
}
