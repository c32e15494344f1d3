using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Events;
using GoogleMobileAds.Api;
using GoogleMobileAds.Common;
using Sirenix.OdinInspector;
/// <summary>
/// Excecute ads traffics all over the plant.
/// Attach to GameObject in first scene (example like preloading screen).
/// Then ads will be showed all the way in the game.
/// </summary>
public class AdsManager : MonoBehaviour
{
	/// <summary>
	/// Single instance of AdsManager in the game.
	/// </summary>
	public static AdsManager instance;
	/// <summary>
	/// Play vsible banner at first time request.
	/// </summary>
    [HideInInspector]
	public bool isBannerShowAtLoaded;
	/// <summary>
	/// Re-request interstial ads immediatelly after load fail.
	/// </summary>
    [HideInInspector]
	public bool isRequestImmedatelyAfterLoadFail;

	[Header("Ads Event")]
	/// <summary>
	/// Triggers after reawrded video ads was successfully loaded.
	/// </summary>
	public UnityEvent OnRewardedVideoLoaded;
	/// <summary>
	/// Triggers after reawrded video ads was unsuccressfully loaded.
	/// </summary>
	public UnityEvent OnRewardedVideoFailedToLoad;
	/// <summary>
	/// Triggers before reawrded video ads was opening.
	/// </summary>
	public UnityEvent OnRewardedVideoOpening;
	/// <summary>
	/// Triggers after reawrded video ads was started to play.
	/// </summary>
	public UnityEvent OnRewardedVideoStarted;
	/// <summary>
	/// Triggers after reawrded video ads was closed.
	/// </summary>
	public UnityEvent OnRewardedVideoClosed;
	/// <summary>
	/// Triggers after user had complete watching reawrded video ads.
	/// </summary>
	public OnRewardedVideoEvent OnRewardedVideoRewarded;

	/// <summary>
	/// Private scope variables
	/// </summary>
	private bool isBannerLoaded = false;
	private bool isInterstitialLoad = false;
	private bool rewardBasedEventHandlersSet = false;

	/// <summary>
	/// Google Mobile Ads variables
	/// </summary>
	private BannerView bannerView;
	private InterstitialAd interstitial;
	private RewardBasedVideoAd rewardBasedVideo;

	/// <summary>
	/// Store All loaded Banners.
	/// </summary>
	private Dictionary<AdPosition, Ads> loadedBanner;
	/// <summary>
	/// Callback witll reawrded user when rewarded Ads's been completed.
	/// </summary>
	private System.Action onCompleteViedeoReward;
	/// <summary>
	/// Reward type of the last requested video, requested again when it closes.
	/// </summary>
	private RewardType rewardedVideoType;

	[Header("Ads setting")]

    [Header("Banner id")]
    [HideInInspector]
	public string androidAdsBannerId = string.Empty;
    [HideInInspector]
	public string iosAdsIdBannerId = string.Empty;

    [Header("Full id")]
    [HideInInspector]
	public string androidAdsInterstitialId = string.Empty;
    [HideInInspector]
	public string iosAdsInterstitialId = string.Empty;

    [Header("video coin reward id")]
	[HideInInspector]
	public string androidAdsVideoRewardCoinsId = string.Empty;
	[HideInInspector]
	public string iosAdsAdsVideoRewardCoinsId = string.Empty;

    [Header("video extra live reward id")]
	[HideInInspector]
	public string androidAdsVideoRewardExtraLivesId = string.Empty;
	[HideInInspector]
	public string iosAdsAdsVideoRewardExtraLivesId = string.Empty;

	[Header("Appearance params")]
	[HideInInspector]
	[Range(0.0f, 1.0f)]
	public float fullAdsAppearanceChance = 0.7f;

    public AdsInfo adsSettings;

	/// <summary>
	/// Do everything in Awake();
	/// </summary>
	void Awake()
	{
		/// <summary>
		/// Set static value for AdsManage
		/// Making sure there will have only one instance of AdsManager in the game
		/// </summary>
		if (instance == null)
		{
			// The first AdsManager becomes the shared instance and is kept alive across scene
			// loads.
			instance = this;
			DontDestroyOnLoad(this);
		}
		else
		{
			// Any later copy, for example from reloading the first scene, removes its own
			// GameObject.
			DestroyImmediate(gameObject);
		}

		/// <summary>
		/// Init all banner ads
		/// Set loaded attr to false
		/// </summary>
		loadedBanner = new Dictionary<AdPosition, Ads>()
		{
		   { AdPosition.Top,      new Ads(AdPosition.Top) },
		   { AdPosition.Bottom,   new Ads(AdPosition.Bottom) },
		   { AdPosition.TopLeft,  new Ads(AdPosition.TopLeft) },
		   { AdPosition.TopRight, new Ads(AdPosition.TopRight) },
		   { AdPosition.BottomLeft,  new Ads(AdPosition.BottomLeft) },
		   { AdPosition.BottomRight, new Ads(AdPosition.BottomRight) },
		   { AdPosition.Center,   new Ads(AdPosition.Center) }
	   };

		// Copies every id and flag out of adsSettings, so it must be assigned in the Inspector, or
		// Awake throws a NullReferenceException.
		setAdsInfo(adsSettings);
		if (instance == this) FetchAds();
	}

    public void FetchAds() {
        RequestInterstitial();
        RequestRewardBasedVideo(RewardType.COINS);
    }
    
	/// <summary>
	/// Do anything that related to set up something before Fetching any Ads
	/// </summary>
	private void setAdsInfo(AdsInfo info)
	{
		androidAdsBannerId = info.androidAdsBannerId;
		iosAdsIdBannerId = info.iosAdsIdBannerId;

		androidAdsInterstitialId = info.androidAdsInterstitialId;
		iosAdsInterstitialId = info.iosAdsInterstitialId;

		androidAdsVideoRewardCoinsId = info.androidAdsVideoRewardCoinsId;
		iosAdsAdsVideoRewardCoinsId = info.iosAdsAdsVideoRewardCoinsId;

		androidAdsVideoRewardExtraLivesId = info.androidAdsVideoRewardExtraLivesId;
		iosAdsAdsVideoRewardExtraLivesId = info.iosAdsAdsVideoRewardExtraLivesId;

		fullAdsAppearanceChance = info.fullAdsAppearanceChance;

		isBannerShowAtLoaded = info.isBannerShowAtLoaded;
		isRequestImmedatelyAfterLoadFail = info.isRequestImmedatelyAfterLoadFail;
	}
	/// <summary>
	/// API get request Rewarded Video
	/// </summary>
	public bool IsRewardedVideoAvaiable
	{
		get 
		{ 
			// Asks the shared RewardBasedVideoAd singleton rather than the rewardBasedVideo field,
			// so it also works before any video has been requested.
			return RewardBasedVideoAd.Instance.IsLoaded();
		}
	}


	/// <summary>
	/// Requests banner ads.
	/// </summary>
	public void RequestBanner()
	{
		Debug.LogError("My Game Ads: Banner is REQUEST");
		string _adsBannerId = Application.platform == RuntimePlatform.IPhonePlayer ? iosAdsIdBannerId : androidAdsBannerId;
        
		// While a banner is loaded, no second BannerView is created; the flag is reset only by the
		// fail and close handlers. A banner still loading or closed is destroyed before its successor.
		if(!isBannerLoaded) {
			if(bannerView != null) bannerView.Destroy();
			bannerView = new BannerView(_adsBannerId, AdSize.Banner, AdPosition.Bottom);
			bannerView.OnAdLoaded += onBannerLoaded;
			bannerView.OnAdClosed += onBannerClosed;
			bannerView.OnAdFailedToLoad += onBannerLoadFail;
			AdRequest request = new AdRequest.Builder().Build();
			bannerView.LoadAd(request);
		}
	}
	/// <summary>
	/// Requests banner ads(position: AdsPosition).
	/// </summary>
	public void RequestBanner(AdPosition adsPosition)
	{
		string _adsBannerId = Application.platform == RuntimePlatform.IPhonePlayer ? iosAdsIdBannerId : androidAdsBannerId;
		Ads val;
		// Awake seeds all seven positions, so val is non-null for any of these AdPosition values.
		loadedBanner.TryGetValue(adsPosition, out val);

		if(!val.IsLoaded) {
			Debug.LogError("My Game Ads: Banner is REQUEST at postion: " + adsPosition);
			// Each position gets one BannerView with handlers attached once; later requests reuse
			// it and only call LoadAd again.
			if(val.Banner == null) {
				Debug.LogError("My Game Ads: Banner is REQUEST at postion: " + adsPosition + "Banner NULL");
				val.Banner = new BannerView(_adsBannerId, AdSize.Banner, adsPosition);
				val.Banner.OnAdLoaded += onBannerDicLoaded;
				val.Banner.OnAdClosed += onBannerDicClosed;
			}
			AdRequest request = new AdRequest.Builder().Build();
			val.Banner.LoadAd(request);
			/// <summary>
			/// Push adaption banner to dictionary and hide it
			/// </summary>
			loadedBanner[adsPosition] = val;
			// A positioned banner always starts hidden; it becomes visible only through
			// ShowBanner(position).
			val.Banner.Hide();
		}
	}
	/// <summary>
	/// Show current banner ads.
	/// </summary>
	public void ShowBanner(bool satisfiedCondition = true)
	{
		// satisfiedCondition lets the caller veto showing without checking ad state itself.
		if(satisfiedCondition && isBannerLoaded && bannerView != null) {
			bannerView.Show();
		}
	}
	/// <summary>
	/// Show current banner ads(position: AdsPosition)
	/// </summary>
	public void ShowBanner(AdPosition adsPosition, bool satisfiedCondition = true)
	{
		Ads val;
		loadedBanner.TryGetValue(adsPosition, out val);

		// A false satisfiedCondition also falls through to the reload branch, not only an unloaded
		// banner.
		if(satisfiedCondition && val.IsLoaded) {
			Debug.LogError("My Game Ads: Banner SHOW at postion: " + adsPosition);
			val.Banner.Show();
		}
		else {
			Debug.LogError("My Game Ads: Banner HAD NOT LOADED at postion: " + adsPosition + " RELOADING");
			RequestBanner(adsPosition);
		}
	}
	/// <summary>
	/// Hide current banner ads.
	/// </summary>
	public void HideBanner(bool satisfiedCondition = true)
	{
		if(satisfiedCondition && isBannerLoaded && bannerView != null) {
			bannerView.Hide();
		}
	}
	/// <summary>
	/// Hide current banner ads(position: AdsPosition)
	/// </summary>
	public void HideBanner(AdPosition adsPosition, bool satisfiedCondition = true)
	{
		Ads val;
		loadedBanner.TryGetValue(adsPosition, out val);

		if(satisfiedCondition && val.IsLoaded) {
			Debug.LogError("My Game Ads: Banner HIDE at postion: " + adsPosition);
			val.Banner.Hide();
		}
	}
	/// <summary>
	/// Loaded banner handler.
	/// Triggers when banner was loaded fail.
	/// Disable main banner with SHOW / HIDE property.
	/// </summary>
	public virtual void onBannerLoadFail(object sender, System.EventArgs e)
	{
        /// <summary>
        /// Occuse load fail -> no internet / ads issue
        /// </summary>
		Debug.LogError("My Game Ads: Banner is loaded FAIL");
		isBannerLoaded = false;

        /// <summary>
        /// Automaticly request immediately.
        /// Advice: Not use this.
        /// </summary>
		if(isRequestImmedatelyAfterLoadFail) {
			RequestBanner();
		}
	}
	/// <summary>
	/// Loaded banner handler.
	/// Triggers when banner was loaded success
	/// Show current banner with SHOW / HIDE property.
	/// </summary>
	public virtual void onBannerLoaded(object sender, System.EventArgs e)
	{
        /// <summary>
        /// Status check.
        /// Success load.
        /// </summary>
		Debug.LogError("My Game Ads: Banner is loaded SUCCES");

		// Either way the banner is loaded, so ShowBanner() and HideBanner() without a position act on it.
		if(isBannerShowAtLoaded) {
			bannerView.Show();
		}
		else {
			bannerView.Hide();
		}
		isBannerLoaded = true;
	}
	/// <summary>
	/// Closing banner handler.
	/// Triggers when banner was closed by user.
	/// Reload current banner ads.
	/// </summary>
	public virtual void onBannerClosed(object sender, System.EventArgs e)
	{
        /// <summary>
        /// Status check.
        /// Reset loaded status and reload banner.
        /// </summary>
		Debug.LogError("My Game Ads: Banner is CLOSED");
		isBannerLoaded = false;

        /// <summary>
        /// Reload banner ads immediately.
        /// </summary>
		RequestBanner();
	}
	/// <summary>
	/// Loaded banner handler(position: AdsPoition).
	/// Triggers when banner was loaded success
	/// </summary>
	public virtual void onBannerDicLoaded(object sender, System.EventArgs e)
	{
		Debug.LogError("My Game Ads: Banner Dic is loaded SUCCES");

        /// <summary>
        /// Set status to loaded.
        /// </summary>
		foreach(Ads val in loadedBanner.Values) {
			// The sender is matched by reference to find which position's entry finished loading.
			if(val.Banner != null && val.Banner.Equals(sender)) {
				val.IsLoaded = true;
				break;
			}
		}
	}
	/// <summary>
	/// Closing banner handler(position: AdsPoition).
	/// Triggers when banner was closed by user.
	/// Reload current banner ads.
	/// </summary>
	public virtual void onBannerDicClosed(object sender, System.EventArgs e)
	{
		Debug.LogError("My Game Ads: Banner Dic is CLOSED");
		foreach(Ads val in loadedBanner.Values) {
			if(val.Banner != null && val.Banner.Equals(sender)) {
				// Only the flag is cleared; the next ShowBanner(position) sees it unloaded and
				// requests a new ad.
				val.IsLoaded = false;
				break;
			}
		}
	}
	/// <summary>
	/// Requests interstitial.
	/// </summary>
	public void RequestInterstitial()
	{
		Debug.LogError("My Game Ads: Interstitial is REQUEST");
		string _adsInterstitialId = Application.platform == RuntimePlatform.IPhonePlayer ? iosAdsInterstitialId : androidAdsInterstitialId;

        /// <summary>
        /// Currently, interstitial is not loaded.
        /// </summary>
		if(!isInterstitialLoad) {
			// A new InterstitialAd is built per request, since each one is shown at most once; the old
			// one is released first.
			if(interstitial != null) interstitial.Destroy();
			interstitial = new InterstitialAd(_adsInterstitialId);

			AdRequest request = new AdRequest.Builder().Build();
			interstitial.OnAdLoaded += onInterstiatelLoaded;
			interstitial.OnAdFailedToLoad += onInterstiateFailLoad;
			interstitial.OnAdClosed += onInterstiateClosed;
			interstitial.LoadAd(request);
		}
	}
	/// <summary>
	/// Shows interstitial.
	/// </summary>
	public void ShowInterstitial(bool satifiedCondition = true)
	{
		Debug.LogError("My Game Ads: Interstitial is SHOW");
		// Random.value lies in 0..1 inclusive, so with a chance of 0.7 about 70% of calls show the
		// ad, 1.0 always shows it, and 0.0 shows it only on a roll of exactly 0.
		float _random = Random.value;
        /// <summary>
        /// Random roll not greater than appearance chance
        /// Each time show ads, we have to get a special ranodom value betwwen 0..1(float)
        /// Corresponding to show ot not.
        /// The bigger the value, the more likely able ads would show.
        /// </summary>
		if(_random <= fullAdsAppearanceChance &&
		   isInterstitialLoad &&
		   satifiedCondition)
			interstitial.Show();
	}
	/// <summary>
	/// Loaded interstitial handler.
	/// Triggers when interstitial was loaded success.
	/// </summary>
	public virtual void onInterstiatelLoaded(object sender, System.EventArgs e)
	{
		Debug.LogError("My Game Ads: Interstial loaded SUCCESS");
		isInterstitialLoad = true;
	}
	/// <summary>
	/// Loaded interstitial handler.
	/// Triggers when interstitial was loaded fail.
	/// </summary>
	public virtual void onInterstiateFailLoad(object sender, System.EventArgs e)
	{
		Debug.LogError("My Game Ads: Interstial loaded FAIL");
        /// <summary>
        /// Loaded status back to false
        /// </summary>
		isInterstitialLoad = false;

        /// <summary>
        /// Still request immedatelly if fail.
        /// </summary>
		if(isRequestImmedatelyAfterLoadFail) {
            RequestInterstitial();
		}
	}
	/// <summary>
	/// Closing interstitial handler.
	/// Triggers when interstitial was closed.
	/// </summary>
	public virtual void onInterstiateClosed(object sender, System.EventArgs e)
	{
		Debug.LogError("My Game Ads: Interstial closed");
		isInterstitialLoad = false;
		// Reloads right after closing so the next ShowInterstitial has an ad ready.
		RequestInterstitial();
	}
	/// <summary>
	/// Rewarded VIDEO Ads
	/// </summary>
	public void RequestRewardBasedVideo(RewardType rewardedType)
	{
		/// <summary>
		/// Set type of reqwarding.
		/// </summary>
		string _adsVideoRewardId = "unused";
		// Unsupported types keep the "unused" id and still go on to request.
		if(rewardedType == RewardType.COINS) {
			_adsVideoRewardId = Application.platform == RuntimePlatform.IPhonePlayer ? iosAdsAdsVideoRewardCoinsId : androidAdsVideoRewardCoinsId;
		}
		else if(rewardedType == RewardType.EXTRA_LIVES) {
			_adsVideoRewardId = Application.platform == RuntimePlatform.IPhonePlayer ? iosAdsAdsVideoRewardExtraLivesId : androidAdsVideoRewardExtraLivesId;
		}
		else {
			Debug.LogError("My Game Ads: VIDEO This type of Ads isn't supported");
		}
		rewardBasedVideo = RewardBasedVideoAd.Instance;
		// The video singleton holds one ad at a time, so an already loaded video is kept whatever
		// reward type is asked for.
		if(RewardBasedVideoAd.Instance.IsLoaded()) {
            /// <summary>
            /// If loaded, ignore.
            /// </summary>
            return;
		}

		AdRequest request = new AdRequest.Builder().Build();
		/// <summary>
		/// Adding event handler methods once.
		/// </summary>
        if(!rewardBasedEventHandlersSet) {
            // RewardBasedVideoAd.Instance is shared, so attaching handlers on every request would
            // make each event fire once per request.
            rewardBasedVideo.OnAdLoaded += HandleRewardBasedVideoLoaded;
            rewardBasedVideo.OnAdFailedToLoad += HandleRewardBasedVideoFailedToLoad;
            rewardBasedVideo.OnAdOpening += HandleRewardBasedVideoOpened;
            rewardBasedVideo.OnAdStarted += HandleRewardBasedVideoStarted;
            rewardBasedVideo.OnAdRewarded += HandleRewardBasedVideoRewarded;
            rewardBasedVideo.OnAdClosed += HandleRewardBasedVideoClosed;
            rewardBasedVideo.OnAdLeavingApplication += HandleRewardBasedVideoLeftApplication;
			rewardBasedEventHandlersSet = true;
        }

        Debug.LogError("My Game Ads: VIDEO rewarded id = "+_adsVideoRewardId+" REQEUST");
		rewardedVideoType = rewardedType;
		rewardBasedVideo.LoadAd(request, _adsVideoRewardId);
	}

	/// <summary>
	/// Show reqwared video ads.
	/// </summary>
	public void ShowRewardVideo(System.Action onRewardAction = null)
	{
		/// <summary>
		/// Video show to user, callback will be call if user wathch all Ads
		/// </summary>
		if(rewardBasedVideo.IsLoaded()) {
			// A null argument leaves the previous callback in place until a reward has used it.
			if(onRewardAction != null) {
				onCompleteViedeoReward = onRewardAction;
			}
			rewardBasedVideo.Show();
		}
	}
	/// <summary>
	/// Rewarded video handler.
	/// Triggers when video ads was complete wathching mode.
	/// </summary>
	public void HandleRewardBasedVideoRewarded(object sender, Reward args)
	{
		string type = args.Type;
		double amount = args.Amount;
		Debug.LogError("My Game Ads: VIDEO User rewarded with: " + amount + " " + type);
        /// <summary>
        /// Triggers callback
        /// </summary>
		if(onCompleteViedeoReward != null) {
			// The callback runs once, before the UnityEvent listeners.
			onCompleteViedeoReward();
			onCompleteViedeoReward = null;
		}
        /// <summary>
        /// Triggers event.
        /// </summary>
		if(OnRewardedVideoRewarded != null) {
			// The amount is truncated to an int, so 2.9 becomes 2.
			OnRewardedVideoRewarded.Invoke((int)amount);
		}
	}
	/// <summary>
	/// RewardedVideo handler.
	/// Triggers when video ads was loaded success.
	/// </summary>
	public void HandleRewardBasedVideoLoaded(object sender, System.EventArgs args)
	{
		Debug.LogError("My Game Ads: VIDEO loaded SUCCESS");
        /// <summary>
        /// Tirggers event.
        /// </summary>
		if(OnRewardedVideoLoaded != null) {
			OnRewardedVideoLoaded.Invoke();
		}
	}
	/// <summary>
	/// RewardedVideo handler.
	/// Triggers when video ads was loaded fail.
	/// </summary>
	public void HandleRewardBasedVideoFailedToLoad(object sender, AdFailedToLoadEventArgs args)
	{
		Debug.LogError("My Game Ads: VIDEO loaded FAIL: " + args.Message);
        /// <summary>
        /// Tirggers event.
        /// </summary>
		if(OnRewardedVideoFailedToLoad != null) {
			OnRewardedVideoFailedToLoad.Invoke();
		}
	}
	/// <summary>
	/// RewardedVidoe handler.
	/// Triggers when video is opening.
	/// </summary>
	public void HandleRewardBasedVideoOpened(object sender, System.EventArgs args)
	{
		Debug.LogError("My Game Ads: VIDEO loaded OPEN");
        /// <summary>
        /// Tirggers event.
        /// </summary>
		if(OnRewardedVideoOpening != null) {
			OnRewardedVideoOpening.Invoke();
		}
	}
	/// <summary>
	/// RewardedVidoe handler.
	/// Triggers when video is started
	/// </summary>
	public void HandleRewardBasedVideoStarted(object sender, System.EventArgs args)
	{
		Debug.LogError("My Game Ads: VIDEO loaded START");
        /// <summary>
        /// Tirggers event.
        /// </summary>
		if(OnRewardedVideoStarted != null) {
			OnRewardedVideoStarted.Invoke();
		}
	}
	/// <summary>
	/// RewardedVidoe handler.
	/// Triggers when video is closing
	/// </summary>
	public void HandleRewardBasedVideoClosed(object sender, System.EventArgs args)
	{
		Debug.LogError("My Game Ads: VIDEO rewarded video CLOSED ");
        /// <summary>
        /// Request new video ads
        /// </summary>
		RequestRewardBasedVideo(rewardedVideoType);
        /// <summary>
        /// Tirggers event.
        /// </summary>
		if(OnRewardedVideoClosed != null) {
			OnRewardedVideoClosed.Invoke();
		}
	}
	/// <summary>
	/// RewardedVidoe handler.
	/// Triggers when user leaves the application from the video
	/// </summary>
	public void HandleRewardBasedVideoLeftApplication(
		object sender, System.EventArgs args)
	{
		Debug.LogError("My Game Ads: VIDEO rewarded video: application left ");
	}
	/// <summary>
	/// When component is destroyed.
	/// Banner and interstitial also be destroyed
	/// </summary>
	void OnDestroy()
	{
		// Only the banner and interstitial are released; the rewarded video is the shared
		// singleton and is not destroyed here.
		if(bannerView != null) {
			bannerView.Destroy();
		}
		if(interstitial != null) {
			interstitial.Destroy();
		}
	}
	/// <summary>
	/// When application quite.
	/// Banner and interstitial also be destroyed
	/// </summary>
	void OnApplicationQuit()
	{
		if(bannerView != null) {
			bannerView.Destroy();
		}
		if(interstitial != null) {
			interstitial.Destroy();
		}
	}
}

/// <summary>
/// Ads: wrapper class, as a single Ads.
/// </summary>
public class Ads
{
	/// <summary>
	/// Tracks one positioned banner: its view, its position and whether it has finished loading.
	/// </summary>
	private BannerView bannerView;
	private bool isLoaded;
	private AdPosition bannerPosition;

	public Ads(
		AdPosition bp,
		BannerView bv,
		bool il)
	{
		bannerPosition = bp;
		bannerView = bv;
		isLoaded = il;
	}
	/// <summary>
	/// Starts with no BannerView and not loaded until RequestBanner(position) fills it in.
	/// </summary>
	public Ads(
		AdPosition bp)
	{
		bannerPosition = bp;
	}

	public bool IsLoaded
	{
		get
		{
			return isLoaded;
		}
		set
		{
			isLoaded = value;
		}
	}
	public BannerView Banner
	{
		get
		{
			return bannerView;
		}
		set
		{
			bannerView = value;
		}
	}
	public AdPosition BannerPosition
	{
		get
		{
			return bannerPosition;
		}
		set
		{
			bannerPosition = value;
		}
	}
}

/// <summary>
/// OnRewardedVideoEvent: Wapper class. binding rewarded event.
/// </summary>
[System.Serializable]
public class OnRewardedVideoEvent : UnityEvent<int>
{
}
