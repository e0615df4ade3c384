using System.Collections.Generic;
using UnityEngine;

namespace Remy.Social.Api
{
    /// <summary>
    /// The platform's social services: achievements and the player's crew. Nobody is signed in to
    /// the platform here, so an achievement is only logged and the player has no crew.
    /// </summary>
    public static class ApiUtility
    {
        public const string ACH_CODE_WIN_TOURNAMENT_BEAT_FRIEND = "win_tournament_beat_friend";

        public static List<object> CrewData { get; set; }

        public static void UnlockAchievement(string achievementCode)
        {
            Debug.Log("ApiUtility--UnlockAchievement : " + achievementCode + " (not signed in)");
        }
    }
}
