// Stand-in for BeeAdsSDK, an ad service that no registry serves: there is no ad network here, so an
// ad is only logged and a rewarded video counts as watched to its end.
using UnityEngine;

namespace BeeAdsSDK
{
    public enum VideoResult
    {
        success
    }

    public class AdsSDKManager : MonoBehaviour
    {
        public delegate void rewardedVideo(VideoResult result);
        public static rewardedVideo RewardedVideo;

        public void ShowAdd()
        {
            Debug.Log("ad shown");
        }

        public void showRewardVideo()
        {
            if (RewardedVideo != null)
            {
                RewardedVideo(VideoResult.success);
            }
        }
    }
}
