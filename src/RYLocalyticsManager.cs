/*
 * Sends the game's analytics events to Localytics through one lazily created shared instance. Each
 * public method is a one-line forwarder that passes Tag an event name and then attribute names and
 * values, alternately. Tag turns those into a string-to-string dictionary, formatting every value
 * with the invariant culture, and hands it to Localytics.TagEvent. A few methods first reduce a
 * collection to one comma-joined string, because every attribute value must end up as a single
 * string.
 */
using System;
using System.Collections.Generic;
using System.Linq;

/// <summary>
/// The game's Localytics events: each member tags the event that its name and arguments describe.
/// </summary>
public class RYLocalyticsManager
{
    static RYLocalyticsManager mGlobalRef;

    /// <summary>
    /// Created on the first call; later calls get the same instance.
    /// </summary>
    public static RYLocalyticsManager SharedInstance()
    {
        if (mGlobalRef == null)
        {
            mGlobalRef = new RYLocalyticsManager();
        }
        return mGlobalRef;
    }

    /// <summary>
    /// RYUtilities.ToParameters yields entries read through Key and Value. ToDictionary throws
    /// ArgumentException on a repeated key, so attribute names must be distinct within one call, as
    /// they are in every call below. The invariant culture makes 0.75f become "0.75" in any locale,
    /// and bools become "True" or "False".
    /// </summary>
    void Tag(string eventName, params object[] attributes)
    {
        Localytics.TagEvent(eventName, RYUtilities.ToParameters(attributes).ToDictionary(a => a.Key, a => Convert.ToString(a.Value, System.Globalization.CultureInfo.InvariantCulture)));
    }

    /// <summary>
    /// Amount is a long here and an int elsewhere. Both pass through object and are formatted the
    /// same way.
    /// </summary>
    public void StarsSinkByLevel(long amount, string fromLocation, string levelName) { Tag("Stars Sink", "Amount", amount, "From", fromLocation, "Level", levelName); }
    public void StarsSourceByLevel(int amount, string fromLocation, string levelName) { Tag("Stars Source", "Amount", amount, "From", fromLocation, "Level", levelName); }
    public void GoldSinkByLevel(int amount, string fromLocation, string levelName) { Tag("Gold Sink", "Amount", amount, "From", fromLocation, "Level", levelName); }
    public void GoldSourceByLevel(int amount, string fromLocation, string levelName) { Tag("Gold Source", "Amount", amount, "From", fromLocation, "Level", levelName); }
    public void FacebookLogin(string levelName) { Tag("Facebook Login", "Level", levelName); }
    public void FacebookShare(string shareLocation, string levelName) { Tag("Facebook Share", "Location", shareLocation, "Level", levelName); }
    public void FacebookInvite(string levelName) { Tag("Facebook Invite", "Level", levelName); }
    public void FacebookGiftSent(string levelName) { Tag("Facebook Gift Sent", "Level", levelName); }
    public void TutorialEvent(string tutorialId) { Tag("Tutorial", "Tutorial", tutorialId); }
    /// <summary>
    /// isCustomLimit and isOutOfMovesPurchased are sent as "True" or "False" strings.
    /// </summary>
    public void LevelCompleteEvent(string levelName, string daysSinceInstall, string attempt, bool isCustomLimit, string boosterUsed, string score, bool isOutOfMovesPurchased, string journalTasks)
    {
        Tag("Level Complete", "Level", levelName, "Days Since Install", daysSinceInstall, "Attempt", attempt, "Custom Limit", isCustomLimit, "Booster Used", boosterUsed,
            "Score", score, "Out Of Moves Purchased", isOutOfMovesPurchased, "Journal Tasks", journalTasks);
    }
    public void PushNotificationEvent(string levelName, string state) { Tag("Push Notification State", "Level", levelName, "State", state); }
    /// <summary>
    /// factor and percentage are formatted with the invariant culture, so 12.5f is sent as "12.5".
    /// </summary>
    public void DuckYouFactor(string levelName, int colorBombCount, int swapperCount, int smasherCount, int plusFiveMovesCount, float factor, float percentage)
    {
        Tag("Duck You Factor", "Level", levelName, "Color Bomb", colorBombCount, "Swapper", swapperCount, "Smasher", smasherCount, "Plus Five Moves", plusFiveMovesCount,
            "Factor", factor, "Percentage", percentage);
    }
    public void TriggerLaunchByNotification(int notificationId) { Tag("Launch By Notification", "Notification", notificationId); }
    public void InAppPurchased(string firstIAP, string productId, string productName, float price, string daysSinceInstall, string payerType, bool isCustomMaxAttemptsOn, string fromScreen)
    {
        Tag("In App Purchased", "First IAP", firstIAP, "Product Id", productId, "Product Name", productName, "Price", price, "Days Since Install", daysSinceInstall,
            "Payer Type", payerType, "Custom Max Attempts", isCustomMaxAttemptsOn, "From", fromScreen);
    }
    public void LevelBeginEvent(string levelName, string attempt) { Tag("Level Begin", "Level", levelName, "Attempt", attempt); }
    public void PushNotificationCustomEvent(string levelName, string click) { Tag("Push Notification Dialogue", "Level", levelName, "Click", click); }
    public void OutOfLives(string levelName) { Tag("Out Of Lives", "Level", levelName); }
    public void SetCustomDimenstionConfig(int configNumber) { Tag("Custom Dimension Config", "Config", configNumber); }
    /// <summary>
    /// Sends only the reward names, joined by commas in the dictionary's enumeration order; the
    /// amounts are dropped. For example, {Gold: 100, Hearts: 2} sends "Gold,Hearts". A null rewards
    /// argument throws at rewards.Keys.
    /// </summary>
    public void RewardClaimed(string giftType, string levelName, Dictionary<string, object> rewards) { Tag("Reward Claimed", "Gift Type", giftType, "Level", levelName, "Rewards", string.Join(",", rewards.Keys)); }
    public void Ads_Interaction(string adName) { Tag("Ads Interaction", "Ad", adName); }
    /// <summary>
    /// Tags the event with no attributes.
    /// </summary>
    public void UserInstalledByReferralLink() { Tag("Installed By Referral Link"); }
    public void ReferredUserReferralLink(int count) { Tag("Referred Users", "Count", count); }
    public void BoosterSources(string levelName, string fromLocation, string boosterName, int count) { Tag("Booster Source", "Level", levelName, "From", fromLocation, "Booster", boosterName, "Count", count); }
    public void BoosterSinks(string levelName, string boosterName) { Tag("Booster Sink", "Level", levelName, "Booster", boosterName); }
    public void PurchaseEvent(string levelName, string state, string packName, string storeId, string message) { Tag("Purchase", "Level", levelName, "State", state, "Pack", packName, "Store Id", storeId, "Message", message); }
    /// <summary>
    /// Keeps only the conditions whose value is true. {A: true, B: false} sends "A", and all false
    /// sends an empty string.
    /// </summary>
    public void PayGateEventsConditionCheck(Dictionary<string, bool> conditions, string levelName) { Tag("Pay Gate Conditions", "Level", levelName, "Conditions", string.Join(",", conditions.Where(c => c.Value).Select(c => c.Key))); }
    public void AppleWatchPlay(string levelName) { Tag("Apple Watch Play", "Level", levelName); }
    public void InitialCutSceneVideoStatus(string status) { Tag("Initial Cut Scene Video", "Status", status); }
    /// <summary>
    /// The event name comes from the caller, so one method covers every subscription event.
    /// </summary>
    public void SubscriptionEvents(string eventName, string packName, string levelName) { Tag(eventName, "Pack", packName, "Level", levelName); }
    public void ChefUnlockedBySubscription(string chefName, string packName, string levelName) { Tag("Chef Unlocked By Subscription", "Chef", chefName, "Pack", packName, "Level", levelName); }
}
