/// <summary>
/// The special event's own lives, kept and refilled like the regular ones (the
/// SpecialEventEnergy section of the Config table), with the special event's events.
/// </summary>
public class RYSpecialEventEnergyController : RYEnergyController
{
    static RYSpecialEventEnergyController mGlobalRef;

    public static new RYSpecialEventEnergyController SharedInstance()
    {
        if (mGlobalRef == null)
        {
            mGlobalRef = RYUtilityManagerController.AddManager<RYSpecialEventEnergyController>();
        }
        return mGlobalRef;
    }

    protected override string Pool
    {
        get { return "SpecialEventEnergy"; }
    }

    protected override void OnEnable()
    {
        GameEventManager.Instance.EventSpecialEventReduceEnergySuccess += ReduceEnergy;
    }

    protected override void OnDisable()
    {
        GameEventManager.Instance.EventSpecialEventReduceEnergySuccess -= ReduceEnergy;
    }

    protected override void RaiseEnergyEvents(string energy, string timer)
    {
        GameEventManager.Instance.onEventSpecialEventSetEnergyText(energy);
        GameEventManager.Instance.onEventSpecialEventSetEnergyTimerText(timer);
    }
}
