/*
 * Sends the game's attribution events through Apsalar from one shared instance, which is created
 * on first use. Each public method fixes an event name and lists its arguments as key, value, key,
 * value. It passes these to the private Event helper, which runs them through
 * RYUtilities.ToParameters before calling Apsalar.Event. Enum arguments go as their member names,
 * while ints, floats and bools are passed as they are. Events such as OutOfLives pass no arguments
 * at all.
 */
using Remy;

/// <summary>
/// The game's Apsalar (attribution) events: each member sends the event that its name and
/// arguments describe.
/// </summary>
public class RYApsalarEventsManager
{
    static RYApsalarEventsManager mGlobalRef;

    public static RYApsalarEventsManager SharedInstance()
    {
        if (mGlobalRef == null)
        {
            mGlobalRef = new RYApsalarEventsManager();
        }
        return mGlobalRef;
    }

    void Event(string eventName, params object[] arguments)
    {
        // For example, StarsSinkByLevel("shop", "12") reaches here as "stars_sink" with "from",
        // "shop", "level", "12".
        Apsalar.Event(eventName, RYUtilities.ToParameters(arguments));
    }

    /// <summary>
    /// Ties the install's attribution to the player's deltaDNA user id.
    /// </summary>
    public void SendAttributionData(string ddnaUserId) { Event("attribution", "ddna_user_id", ddnaUserId); }
    public void StarsSinkByLevel(string fromLocation, string levelName) { Event("stars_sink", "from", fromLocation, "level", levelName); }
    public void StarsSourceByLevel(string fromLocation, string levelName) { Event("stars_source", "from", fromLocation, "level", levelName); }
    public void GoldSinkByLevel(string fromLocation, string levelName) { Event("gold_sink", "from", fromLocation, "level", levelName); }
    public void GoldSourceByLevel(string fromLocation, string levelName) { Event("gold_source", "from", fromLocation, "level", levelName); }
    public void FacebookLogin(string levelName) { Event("facebook_login", "level", levelName); }
    public void FacebookShare(string shareLocation, string levelName) { Event("facebook_share", "location", shareLocation, "level", levelName); }
    public void FacebookInvite(string levelName) { Event("facebook_invite", "level", levelName); }
    public void FacebookGiftSent(string levelName) { Event("facebook_gift_sent", "level", levelName); }
    /// <summary>
    /// The notification id is passed as an int; nothing here turns it into a string.
    /// </summary>
    public void TriggerLaunchByNotification(int notificationId) { Event("launch_by_notification", "notification", notificationId); }
    /// <summary>
    /// The currency goes as its member name, such as "eGoldBars", and the price stays a float.
    /// </summary>
    public void IAPPurchaseDoneEvents(string packName, CurrencyType currencyType, float price) { Event("iap_purchase", "pack", packName, "currency", currencyType.ToString(), "price", price); }
    /// <summary>
    /// hasGold and hasStars are sent as bools under "gold" and "stars".
    /// </summary>
    public void OfferPackPurchaseDoneEvents(string packName, bool hasGold, bool hasStars, float price) { Event("offer_pack_purchase", "pack", packName, "gold", hasGold, "stars", hasStars, "price", price); }
    public void ButtonTaps(string buttonName, string levelName) { Event("button_tap", "button", buttonName, "level", levelName); }
    /// <summary>
    /// Unlike the other methods, this one takes the event name from the caller, so the caller
    /// decides which rate-us event is sent.
    /// </summary>
    public void RateUSEvents(string eventName, string levelName) { Event(eventName, "level", levelName); }
    public void OutOfLives() { Event("out_of_lives"); }
    public void OutOfStars() { Event("out_of_stars"); }
    public void OutOfGoldBars() { Event("out_of_gold_bars"); }
    /// <summary>
    /// The chef goes by its enum name, such as "eLeo", not by its id 201.
    /// </summary>
    public void ChefInfoClicked(ChefType chef) { Event("chef_info", "chef", chef.ToString()); }
    public void OutOfMoves(int levelNumber) { Event("out_of_moves", "level", levelNumber); }
    public void PlayClickOnTeamSelection(int levelNumber) { Event("team_selection_play", "level", levelNumber); }
    public void ViewInAppItems(string eventName, string packName) { Event(eventName, "pack", packName); }
    /// <summary>
    /// Reads the A/B testing config from RYUserConfigManager at the moment of the call.
    /// </summary>
    public void SetABTestConfig() { Event("ab_test_config", "config", RYUserConfigManager.SharedInstance().GetABTestingConfig()); }
    public void Ads_Interaction(string levelName, string adName) { Event("ads_interaction", "level", levelName, "ad", adName); }
    /// <summary>
    /// Sends five key and value pairs. A null message is passed on to ToParameters unchanged.
    /// </summary>
    public void PurchaseEvent(string levelName, string state, string packName, string storeId, string message) { Event("purchase", "level", levelName, "state", state, "pack", packName, "store_id", storeId, "message", message); }
}
