/*
 * Forwards each ad request, and the reward-video availability check, unchanged to
 * AdsManager.instance.
 */
namespace ZALVALIX
{
    /// <summary>
    /// Ads through AdsManager.instance.
    /// </summary>
    public static class Monetization
    {
        public static bool isRewardVideoAvaiable => AdsManager.instance.IsRewardedVideoAvaiable;

        public static void ShowVideo()
        {
            // Despite the method's name, this asks for an interstitial.
            AdsManager.instance.ShowInterstitial();
        }

        public static void ShowRewardVideo(System.Action onReward)
        {
            AdsManager.instance.ShowRewardVideo(onReward);
        }
    }
}
