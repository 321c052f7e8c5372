/*
 * Keeps one ad manager alive across scenes. Awake destroys any duplicate and marks the first
 * instance DontDestroyOnLoad. Scene scripts find it by the object name Ad and call ToGetBanner or
 * ToHideBanner. RequestBanner creates a bottom smart banner that HandleAdLoaded shows as soon as
 * it loads. RequestInterstitial loads an interstitial that its load handler shows immediately,
 * retrying after failed loads. Every request uses the targeting built by createAdRequest, and most
 * handlers only log.
 */
using GoogleMobileAds.Api;
using UnityEngine;

public class GoogleMobileAdsDemoScript : MonoBehaviour
{
	
	/// <summary>
	/// Set by the first Awake; any later copy finds it set and destroys its own object.
	/// </summary>
	public static GoogleMobileAdsDemoScript Instance;
	private BannerView bannerView;
	private InterstitialAd interstitial;
	private RewardBasedVideoAd rewardBasedVideo;
	/// <summary>
	/// Counts consecutive interstitial load failures; a successful load resets it to zero.
	/// </summary>
	private int interstitialRetries = 0;
	
	/// <summary>
	/// The property only has a setter, so this value can be written from outside but not read back
	/// through it.
	/// </summary>
	private static string outputMessage = string.Empty;
	
	public static string OutputMessage
	{
		set { outputMessage = value; }
	}
	
	void Awake()
	{
		Debug.Log("Awake");
		
		// UnityEngine.Object converts to bool, so an Instance that has already been destroyed
		// counts as absent here.
		if(Instance)
		{
			Destroy(gameObject);
		}
		else
		{
			DontDestroyOnLoad(gameObject);
			Instance = this;
		}
	}
	// Use this for initialization
	void Start()
	{
		
	}
	float deltaTime = 0.0f;
	// Update is called once per frame
	void Update()
	{
		// Moving average of frame time: each frame closes 10% of the gap to the latest delta, e.g.
		// 0.02 with a 0.03 s frame becomes 0.021.
		deltaTime += (Time.deltaTime - deltaTime) * 0.1f;
	}
	
	public void ToGetBanner()
	{
		Debug.Log("ToGetBanner");
		// Each call builds a new BannerView and overwrites bannerView with it.
		RequestBanner ();
	}
	
	public void ToHideBanner()
	{
		print ("ToHideBanner");
		// Does nothing if no banner has been requested yet.
		if (bannerView != null)
		{
			bannerView.Hide ();
			bannerView.Destroy();
		}
	}
	
	private void RequestBanner()
	{
		string adUnitId = "YOUR_BANNER_AD_UNIT_ID";
		
		// Create a smart banner at the bottom of the screen.
		bannerView = new BannerView(adUnitId, AdSize.SmartBanner, AdPosition.Bottom);
		// Register for ad events.
		bannerView.OnAdLoaded += this.HandleAdLoaded;
		// All handlers are bound to this instance; only HandleAdLoaded acts, by showing the banner
		// once it has an ad.
		bannerView.OnAdFailedToLoad  += this.HandleAdFailedToLoad;
		bannerView.OnAdOpening += this.HandleAdOpened;
		bannerView.OnAdClosed += this.HandleAdClosed;
		bannerView.OnAdLeavingApplication += this.HandleAdLeftApplication;
		// Load a banner ad.
		bannerView.LoadAd(createAdRequest());
		
		
	}
	/// <summary>
	/// Builds a fresh interstitial on every call, destroying the previous one; the load callback
	/// shows it right away, and a failed load requests again, at most three times in a row.
	/// </summary>
	public void RequestInterstitial()
	{
		print ("RequestInterstitial");
		
		string adUnitId = "YOUR_INTERSTITIAL_AD_UNIT_ID";
		
		
		// The previous interstitial is destroyed before a new one takes its place in the field.
		if (interstitial != null)
			interstitial.Destroy();
		// Initialize an InterstitialAd.
		interstitial = new InterstitialAd(adUnitId);
		// Register for ad events.
		interstitial.OnAdLoaded += this.HandleInterstitialLoaded;
		interstitial.OnAdFailedToLoad += this.HandleInterstitialFailedToLoad;
		interstitial.OnAdOpening += this.HandleInterstitialOpened;
		interstitial.OnAdClosed += this.HandleInterstitialClosed;
		interstitial.OnAdLeavingApplication += this.HandleInterstitialLeftApplication;
		
		// Load an interstitial ad.
		interstitial.LoadAd(createAdRequest());
	}
	// Returns an ad request with custom ad targeting.
	private AdRequest createAdRequest()
	{
		// Every banner, interstitial and video request gets the same test device ids, keyword,
		// gender, birthday, child-directed flag and background colour extra.
		return new AdRequest.Builder()
			.AddTestDevice("SIMULATOR")
				.AddTestDevice("0123456789ABCDEF0123456789ABCDEF")
				.AddKeyword("game")
				.SetGender(Gender.Male)
				.SetBirthday(new System.DateTime(1985, 1, 1))
				.TagForChildDirectedTreatment(false)
				.AddExtra("color_bg", "9B30FF")
				.Build();
	}
	
	/// <summary>
	/// rewardBasedVideo is never assigned, so this method and
	/// ShowRewardBasedVideo need it set first.
	/// </summary>
	private void RequestRewardBasedVideo()
	{
		string adUnitId = "INSERT_ANDROID_REWARD_BASED_VIDEO_AD_UNIT_ID_HERE";
		// Load the first rewarded video ad.
		rewardBasedVideo.LoadAd(createAdRequest(), adUnitId);
	}
	
	private void ShowInterstitial()
	{
		print ("ShowInertial");
		// Reached from the load handler, so the ad is normally loaded here; otherwise it only
		// logs.
		if (interstitial.IsLoaded())
		{
			print ("ShowInertial inside");
			interstitial.Show();
		}
		else
		{
			print("Interstitial is not ready yet.");
		}
	}
	
	private void ShowRewardBasedVideo()
	{
		if (rewardBasedVideo.IsLoaded())
		{
			rewardBasedVideo.Show();
		}
		else
		{
			print("Reward based video ad is not ready yet.");
		}
	}
	
	
	#region Banner callback handlers
	public void HandleAdLoaded(object sender, System.EventArgs args)
	{
		// The banner is shown only after its ad has loaded, not when it is created.
		bannerView.Show ();
		print("HandleAdLoaded event received.");
	}
	
	public void HandleAdFailedToLoad(object sender, AdFailedToLoadEventArgs args)
	{
		print("HandleFailedToReceiveAd event received with message: " + args.Message);
	}
	
	public void HandleAdOpened(object sender, System.EventArgs args)
	{
		print("HandleAdOpened event received");
	}
	
	void HandleAdClosing(object sender, System.EventArgs args)
	{
		print("HandleAdClosing event received");
	}
	
	public void HandleAdClosed(object sender, System.EventArgs args)
	{
		print("HandleAdClosed event received");
	}
	
	public void HandleAdLeftApplication(object sender, System.EventArgs args)
	{
		print("HandleAdLeftApplication event received");
	}
	#endregion
	
	#region Interstitial callback handlers
	
	public void HandleInterstitialLoaded(object sender, System.EventArgs args)
	{
		// Resetting here gives a later run of failures its full three retries again.
		interstitialRetries = 0;
		// Loading and showing are chained, so every interstitial that finishes loading is
		// displayed at once.
		ShowInterstitial ();
		print("HandleInterstitialLoaded event received.");
	}
	
	public void HandleInterstitialFailedToLoad(object sender, AdFailedToLoadEventArgs args)
	{
		// Retries straight away with a new request, at most three times until a load succeeds.
		if (interstitialRetries++ < 3)
			RequestInterstitial ();
		// The counter is read before it increments: at 0, 1 and 2 a new request is made, at 3 it
		// stops, and it keeps rising until a load succeeds.
		print("HandleInterstitialFailedToLoad event received with message: " + args.Message);
	}
	
	public void HandleInterstitialOpened(object sender, System.EventArgs args)
	{
		print("HandleInterstitialOpened event received");
	}
	
	void HandleInterstitialClosing(object sender, System.EventArgs args)
	{
		print("HandleInterstitialClosing event received");
	}
	
	public void HandleInterstitialClosed(object sender, System.EventArgs args)
	{
		print("HandleInterstitialClosed event received");
	}
	
	public void HandleInterstitialLeftApplication(object sender, System.EventArgs args)
	{
		print("HandleInterstitialLeftApplication event received");
	}
	#endregion
	
	#region RewardBasedVideo callback handlers
	
	/// <summary>
	/// Every reward-video handler below only logs; the rewarded one prints the amount and type from
	/// the Reward args.
	/// </summary>
	public void HandleRewardBasedVideoLoaded(object sender, System.EventArgs args)
	{
		print("HandleRewardBasedVideoLoaded event received.");
	}
	
	public void HandleRewardBasedVideoFailedToLoad(object sender, AdFailedToLoadEventArgs args)
	{
		print("HandleRewardBasedVideoFailedToLoad event received with message: " + args.Message);
	}
	
	public void HandleRewardBasedVideoOpened(object sender, System.EventArgs args)
	{
		print("HandleRewardBasedVideoOpened event received");
	}
	
	public void HandleRewardBasedVideoStarted(object sender, System.EventArgs args)
	{
		print("HandleRewardBasedVideoStarted event received");
	}
	
	public void HandleRewardBasedVideoClosed(object sender, System.EventArgs args)
	{
		print("HandleRewardBasedVideoClosed event received");
	}
	
	public void HandleRewardBasedVideoRewarded(object sender, Reward args)
	{
		print(
			"HandleRewardBasedVideoRewarded event received for "
				+ args.Amount + " " + args.Type);
	}
	
	public void HandleRewardBasedVideoLeftApplication(object sender, System.EventArgs args)
	{
		print("HandleRewardBasedVideoLeftApplication event received");
	}
	#endregion
}
