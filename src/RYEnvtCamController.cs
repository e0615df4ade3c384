/// <summary>
/// The map's camera. Nothing moves it in this code: it rests on the level pointer, where it landed
/// when the map opened.
/// </summary>
public class RYEnvtCamController
{
    static RYEnvtCamController mGlobalRef;

    public static RYEnvtCamController SharedInstance()
    {
        if (mGlobalRef == null)
        {
            mGlobalRef = new RYEnvtCamController();
        }
        return mGlobalRef;
    }

    public EnvtCamStates ENVT_CAM_STATE
    {
        get { return EnvtCamStates.eLandedOnLevelPointer; }
    }

    public bool IsFullyLanding
    {
        get { return true; }
    }

    public bool IsAtLandingLevel()
    {
        return true;
    }

    /// <summary>
    /// Which join-crew offer suits the player: a player who has won levels is offered to join, a
    /// new one to start alone.
    /// </summary>
    public JoinCrew GetJoinCrewType()
    {
        return RYUserConfigManager.SharedInstance().LevelProgress.Count > 0 ? JoinCrew.eJoin : JoinCrew.eAlone;
    }

    /// <summary>
    /// Switches the map's camera off behind a full screen, and on again.
    /// </summary>
    public void setCameraActiveState(bool isActive)
    {
        mIsCameraActive = isActive;
    }

    bool mIsCameraActive = true;

    public void StopCamPan()
    {
    }
}
