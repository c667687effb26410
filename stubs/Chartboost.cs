// Stand-in for the Chartboost ad network's SDK, which can't be had here: a rewarded video is only
// asked for and logged; nothing is shown and nothing is granted.
using UnityEngine;

namespace ChartboostSDK
{
    public class CBLocation
    {
        public static readonly CBLocation Default = new CBLocation();
    }

    public static class Chartboost
    {
        /// <summary>
        /// How many rewarded videos were asked for in this process.
        /// </summary>
        public static int rewardedVideoRequests;

        public static void showRewardedVideo(CBLocation location)
        {
            rewardedVideoRequests++;
            Debug.Log("Rewarded video asked for; the stand-in shows none and grants nothing");
        }
    }
}
