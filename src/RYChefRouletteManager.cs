/// <summary>
/// The chef roulette wheel. It opens by itself only once the player has reached its start level
/// (the ChefRoulette section of the Config table) and has not spun it today.
/// </summary>
public class RYChefRouletteManager
{
    static RYChefRouletteManager mGlobalRef;

    public static RYChefRouletteManager SharedInstance
    {
        get { return mGlobalRef ?? (mGlobalRef = new RYChefRouletteManager()); }
    }

    static bool mIsLoggingEnabled;

    public static void enableLogging()
    {
        mIsLoggingEnabled = true;
    }

    public bool shouldDisplayWheelAutoOpen()
    {
        return RYUserConfigManager.SharedInstance().LevelProgress.Count + 1 >= System.Convert.ToInt32(RYConfigManager.SharedInstance().GetEntry("ChefRoulette", "StartLevel"))
            && UnityEngine.PlayerPrefs.GetString("ChefRouletteDate", "") != System.DateTime.Now.Date.ToBinary().ToString();
    }

    public void modelTriggerWheelAutoOpen()
    {
        UnityEngine.PlayerPrefs.SetString("ChefRouletteDate", System.DateTime.Now.Date.ToBinary().ToString());
        RYUserInterfaceManager.SharedInstance().DisplayUserInterface(Remy.UserInterface.UserInterfaceStates.SpecialChefUnlockScreen);
    }

    public void LogBlockError()
    {
        if (mIsLoggingEnabled)
        {
            RYUtilities.LogText("RYChefRouletteManager--wheel auto open blocked");
        }
    }
}
