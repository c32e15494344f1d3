// Stand-in for the Google Mobile Ads Unity plugin (GoogleMobileAds.Api, GoogleMobileAds.Common): no ad
// service; every load succeeds on the next frame and a shown ad is one line on standard output.
using System;
using System.Collections;
using UnityEngine;
using GoogleMobileAds.Common;

namespace GoogleMobileAds.Api
{
    public enum AdPosition
    {
        Top,
        Bottom,
        TopLeft,
        TopRight,
        BottomLeft,
        BottomRight,
        Center
    }

    public class AdSize
    {
        public static readonly AdSize Banner = new AdSize();
    }

    public class AdRequest
    {
        public class Builder
        {
            public AdRequest Build()
            {
                return new AdRequest();
            }
        }
    }

    public class Reward : EventArgs
    {
        public string Type { get; set; }
        public double Amount { get; set; }
    }

// Loads never fail and no ad leaves the application here, so those events are never raised.
#pragma warning disable CS0067

    public class BannerView
    {
        readonly AdPosition position;
        bool visible;
        bool destroyed;

        public event EventHandler<EventArgs> OnAdLoaded;
        public event EventHandler<AdFailedToLoadEventArgs> OnAdFailedToLoad;
        public event EventHandler<EventArgs> OnAdClosed;

        /// <summary>
        /// adUnitId and adSize are ignored in this stub, whereas the plugin uses them to pick and
        /// size the ad.
        /// </summary>
        public BannerView(string adUnitId, AdSize adSize, AdPosition position)
        {
            this.position = position;
        }

        public void LoadAd(AdRequest request)
        {
            MobileAdsEventExecutor.ExecuteNextFrame(() =>
            {
                if (!destroyed)
                    OnAdLoaded?.Invoke(this, EventArgs.Empty);
            });
        }

        public void Show()
        {
            if (!visible && !destroyed)
                Console.WriteLine("ad: banner shown at " + position);
            visible = true;
        }

        public void Hide()
        {
            visible = false;
        }

        public void Destroy()
        {
            destroyed = true;
        }
    }

    public class InterstitialAd
    {
        bool loaded;
        bool destroyed;

        public event EventHandler<EventArgs> OnAdLoaded;
        public event EventHandler<AdFailedToLoadEventArgs> OnAdFailedToLoad;
        public event EventHandler<EventArgs> OnAdClosed;

        public InterstitialAd(string adUnitId)
        {
        }

        public void LoadAd(AdRequest request)
        {
            MobileAdsEventExecutor.ExecuteNextFrame(() =>
            {
                if (destroyed)
                    return;
                loaded = true;
                OnAdLoaded?.Invoke(this, EventArgs.Empty);
            });
        }

        public void Show()
        {
            if (!loaded)
                return;
            loaded = false;
            Console.WriteLine("ad: interstitial shown");
            // In this stub OnAdClosed fires at once inside Show, whereas the plugin raises it only
            // after the user dismisses the ad.
            OnAdClosed?.Invoke(this, EventArgs.Empty);
        }

        public void Destroy()
        {
            destroyed = true;
            loaded = false;
        }
    }

    public class RewardBasedVideoAd
    {
        static RewardBasedVideoAd instance;

        public static RewardBasedVideoAd Instance => instance ?? (instance = new RewardBasedVideoAd());

        bool loaded;

        public event EventHandler<EventArgs> OnAdLoaded;
        public event EventHandler<AdFailedToLoadEventArgs> OnAdFailedToLoad;
        public event EventHandler<EventArgs> OnAdOpening;
        public event EventHandler<EventArgs> OnAdStarted;
        public event EventHandler<Reward> OnAdRewarded;
        public event EventHandler<EventArgs> OnAdClosed;
        public event EventHandler<EventArgs> OnAdLeavingApplication;

        RewardBasedVideoAd()
        {
        }

        public bool IsLoaded()
        {
            return loaded;
        }

        /// <summary>
        /// adUnitId and request are ignored here, while the plugin uses them to fetch the ad.
        /// </summary>
        public void LoadAd(AdRequest request, string adUnitId)
        {
            MobileAdsEventExecutor.ExecuteNextFrame(() =>
            {
                loaded = true;
                OnAdLoaded?.Invoke(this, EventArgs.Empty);
            });
        }

        /// <summary>
        /// Plays the video to its end: opening, started, rewarded (1 coin), closed.
        /// </summary>
        public void Show()
        {
            if (!loaded)
                return;
            loaded = false;
            Console.WriteLine("ad: rewarded video shown");
            // The stub raises all four events synchronously within Show, whereas the plugin raises
            // them as the user watches and closes the video.
            OnAdOpening?.Invoke(this, EventArgs.Empty);
            OnAdStarted?.Invoke(this, EventArgs.Empty);
            OnAdRewarded?.Invoke(this, new Reward { Type = "coins", Amount = 1 });
            OnAdClosed?.Invoke(this, EventArgs.Empty);
        }
    }

#pragma warning restore CS0067
}

namespace GoogleMobileAds.Common
{
    /// <summary>
    /// Kept-alive object that raises ad callbacks on the next frame; made again after the engine
    /// was reset.
    /// </summary>
    class MobileAdsEventExecutor : MonoBehaviour
    {
        static MobileAdsEventExecutor instance;

        internal static void ExecuteNextFrame(Action action)
        {
            if (instance == null)
            {
                var go = new GameObject("MobileAdsMainThreadExecuter");
                DontDestroyOnLoad(go);
                instance = go.AddComponent<MobileAdsEventExecutor>();
            }
            instance.StartCoroutine(NextFrame(action));
        }

        static IEnumerator NextFrame(Action action)
        {
            yield return null;
            action();
        }
    }
}
