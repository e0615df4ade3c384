/// <summary>
/// The feature that turns the Me button into a shop. It is not in this game, so there is none.
/// </summary>
public class RYSet_Me_Button_As_Shop
{
    public static RYSet_Me_Button_As_Shop SharedInstance
    {
        get { return null; }
    }

}
