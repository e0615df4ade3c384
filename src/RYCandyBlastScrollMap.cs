/// <summary>
/// The scrolling map. The map's scene is not in this code, so there is none.
/// </summary>
public class RYCandyBlastScrollMap
{
    public static RYCandyBlastScrollMap SharedInstance
    {
        get { return null; }
    }

    public bool isDisplayMoreLevelsAvailable { get; set; }

    public bool isMapScrollable { get; set; }

}
