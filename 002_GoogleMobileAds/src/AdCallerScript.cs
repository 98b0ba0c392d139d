using UnityEngine;
using GoogleMobileAds.Api;

/// <summary>
/// Shows ads when another script sets one of the PlayerPrefs flags "Load", "Pause", "GameOver",
/// "LevelClear" or "RewardVideo" to 1.
/// </summary>
public class AdCallerScript : MonoBehaviour {
	public bool launchAd;
	public bool displayBanner;
	public AdPosition intendedAdPosition;
	private int pauseAdValue = 1;
	private int gameOverAdValue = 2;
	private int levelClearAdValue = 3;
	private int rewardVideoAdValue = 4;
	private int numberOfAds = 4;
	/// <summary>
	/// Never assigned, so it stays 0, which showAds maps to the "onLoad" spot.
	/// </summary>
	private int launchAdValue;

	/// <summary>
	/// Static, so all instances share one interstitial and one banner, and each Request call
	/// replaces the previous object.
	/// </summary>
	private static InterstitialAd interstitial;
	private static BannerView bannerView;

	public void RequestBanner()
	{
		bannerView = new BannerView(PlayerPrefs.GetString ("AdmobBanner"), AdSize.Banner, intendedAdPosition);
		AdRequest request = new AdRequest.Builder().Build();
		bannerView.LoadAd(request);
	}

	public void RequestInterstitial()
	{
		interstitial = new InterstitialAd(PlayerPrefs.GetString ("AdmobInter"));
		AdRequest request = new AdRequest.Builder().Build();
		interstitial.LoadAd(request);
	}

	public void destroyBanner()
	{
		bannerView.Destroy ();
	}
			
	/// <summary>
	/// Caches an ad from each network so later show calls can find one ready. If launchAd is set,
	/// the launch ad is raised 2 seconds later through displayLaunchAd.
	/// </summary>
	void initAds()
	{
		Debug.Log ("Initializing ADs");
		if (displayBanner)
		{
			RequestBanner();
		}
		//Request admob inter ad
		RequestInterstitial();

		//Cache Chartboost ads
		ChartboostSDK.Chartboost.cacheInterstitial(ChartboostSDK.CBLocation.Default);

		//Cache Heyzap ads
		HZInterstitialAd.fetch("default");
		HZVideoAd.fetch ("default");

		//Cache Chartboost video ads
		ChartboostSDK.Chartboost.cacheRewardedVideo(ChartboostSDK.CBLocation.Default);

		//Cache Heyzap video ads
		HZIncentivizedAd.fetch ("default");

		//Show ad
		if (launchAd)
			Invoke("displayLaunchAd", 2f);
	}

	void resetPrefs()
	{
		PlayerPrefs.SetInt ("Load", 0);
		PlayerPrefs.SetInt ("Pause", 0);
		PlayerPrefs.SetInt ("GameOver", 0);
		PlayerPrefs.SetInt ("LevelClear", 0);
		PlayerPrefs.SetInt ("RewardVideo", 0);
	}

	/// <summary>
	/// True when either rewarded source has a video ready, checked in the same order as showAds
	/// case 6.
	/// </summary>
	public bool isRewardVideo()
	{
		if (ChartboostSDK.Chartboost.hasRewardedVideo(ChartboostSDK.CBLocation.Default))
		{
			return true;
		}
		else if (HZIncentivizedAd.isAvailable ("default")) {
			return true;
		} else
			return false;


	}

	/// <summary>
	/// Each show helper returns true only when it displayed an ad, and it re-caches right away so
	/// the next spot has one loading.
	/// </summary>
	bool showChartboost()
	{
		if (ChartboostSDK.Chartboost.hasInterstitial(ChartboostSDK.CBLocation.Default))
		{
			ChartboostSDK.Chartboost.showInterstitial(ChartboostSDK.CBLocation.Default);
			ChartboostSDK.Chartboost.cacheInterstitial(ChartboostSDK.CBLocation.Default);
			return true;
		}

		return false;
	}

	bool showHeyzapInterAd()
	{
		if (HZInterstitialAd.isAvailable("default"))
		{
			HZInterstitialAd.show("default");
			HZInterstitialAd.fetch("default");
			return true;
		}

		return false;
	}

	bool showHeyzapVideo()
	{
		if (HZVideoAd.isAvailable ("default")) {
			HZVideoAd.show ("default");
			HZVideoAd.fetch ("default");
			return true;
		} else
			return false;
	}

	bool showAdmob()
	{
		if (interstitial.IsLoaded())
		{
			interstitial.Show();
			// Starts a new load into the static field so the next spot has an interstitial.
			RequestInterstitial();
			return true;
		}

		return false;
	}

	bool showUnity()
	{
		if (UnityEngine.Advertisements.Advertisement.isReady())
		{
			UnityEngine.Advertisements.Advertisement.Show();
			return true;
		}

		return false;
	}

	// Use this for initialization
	void Start () 
	{
		initAds ();
	}
	// Update is called once per frame
	void Update () {
		// Flags are polled every frame. showAds ends in resetPrefs, which clears all five flags,
		// so at most one ad shows per frame and the earlier checks win.
		if (PlayerPrefs.GetInt ("Load") == 1) {			
			showAds (launchAdValue);
		}

		if (PlayerPrefs.GetInt ("Pause") == 1) {			
			showAds (pauseAdValue);
		}

		if (PlayerPrefs.GetInt ("GameOver") == 1) {			
			showAds (gameOverAdValue);
		}

		if (PlayerPrefs.GetInt ("LevelClear") == 1) {			
			showAds (levelClearAdValue);
		}

		if (PlayerPrefs.GetInt ("RewardVideo") == 1) {			
			showAds (rewardVideoAdValue);
		}
	}

	/// <summary>
	/// The stored value for the spot is a network index from the server list (0 none, 1 Admob to 7
	/// Heyzap Reward, as in DB.AdNetworks).
	/// </summary>
	void showAds(int adPosition)
	{
		Debug.Log ("In show ads");
		string onAdSpot = null;
		switch(adPosition)
		{
		case 0:
			onAdSpot = "onLoad";
			break;
		case 1:
			onAdSpot = "onPause";
			break;
		case 2:
			onAdSpot = "onGameOver";
			break;
		case 3:
			onAdSpot = "onLevelClear";
			break;
		case 4:
			onAdSpot = "onRewardVideo";
			break;
		default:
			Debug.Log ("Invalid value from server");
			break;
		}

		// Relies on the key holding an integer, as DB writes it. Index 8 has no case and falls to
		// default.
		switch (int.Parse(PlayerPrefs.GetString(onAdSpot)))
		{
		case 0:
			Debug.Log ("No ad here");
			break;
		case 1:
			Debug.Log ("Show Admob interstitial");
			//Show interstitial or video ad, whichever loads first. If both are unavailable, log to GA to add another ad or an ad source to the next round of ads
			if (!showAdmob () && !showChartboost () && !showHeyzapInterAd () && !showHeyzapVideo () ) {
				GoogleAnalyticsV3.instance.LogEvent ("Ad Package", "Admob Spot", "Heyzap Missed", 1);
			}
			break;
		case 2:
			Debug.Log ("Show Heyzap interstitial");
			//Show interstitial or video ad, whichever loads first. If both are unavailable, log to GA to add another ad or an ad source to the next round of ads
			if (!showHeyzapInterAd () && !showChartboost () && !showHeyzapVideo () && !showAdmob ()) {
				GoogleAnalyticsV3.instance.LogEvent ("Ad Package", "Heyzap Interstitial Spot", "Admob Missed", 1);
			}
			break;
		case 3:
			Debug.Log ("Show Chartboost interstitial");
			//Show interstitial or video ad, whichever loads first. If both are unavailable, log to GA to add another ad or an ad source to the next round of ads
			if (!showChartboost () && !showHeyzapInterAd () && !showHeyzapVideo () && !showAdmob ()) {
				GoogleAnalyticsV3.instance.LogEvent ("Ad Package", "Chartboost Spot", "Admob Missed", 1);
			}
			break;
		case 4:
			Debug.Log ("Show Heyzap video ad");
			//Show interstitial or video ad, whichever loads first. If both are unavailable, log to GA to add another ad or an ad source to the next round of ads
			if (!showHeyzapVideo () && !showUnity () && !showChartboost () && !showHeyzapInterAd () && !showAdmob ()) {
				GoogleAnalyticsV3.instance.LogEvent ("Ad Package", "Heyzap Video Spot", "Admob Missed", 1);
			}
			break;
		case 5:
			Debug.Log ("Show Unity Video AD");
			//Show interstitial or video ad, whichever loads first. If both are unavailable, log to GA to add another ad or an ad source to the next round of ads
			if (!showUnity () && !showHeyzapVideo () && !showChartboost () && !showAdmob ()) {
				GoogleAnalyticsV3.instance.LogEvent ("Ad Package", "Unity Spot", "Admob Callback", 1);
			}
			break;
		case 6:
			Debug.Log ("Show chartboost reward video");
			//Show interstitial or video ad, whichever loads first. If both are unavailable, log to GA to add another ad or an ad source to the next round of ads
			if (ChartboostSDK.Chartboost.hasRewardedVideo(ChartboostSDK.CBLocation.Default))
			{
				ChartboostSDK.Chartboost.showRewardedVideo(ChartboostSDK.CBLocation.Default);
			}
			else if (HZIncentivizedAd.isAvailable ("default")) {
				HZIncentivizedAd.show ("default");
			} else {
				GoogleAnalyticsV3.instance.LogEvent ("Ad Package", "Chartboost Reward", "Heyzap Missed", 1);
			}
			break;
			
		case 7:
			Debug.Log ("Show Heyzap reward video");
			//Show interstitial or video ad, whichever loads first. If both are unavailable, log to GA to add another ad or an ad source to the next round of ads
			if (HZIncentivizedAd.isAvailable ("default")) {
				HZIncentivizedAd.show ("default");
			} else if (ChartboostSDK.Chartboost.hasRewardedVideo (ChartboostSDK.CBLocation.Default)) {
				ChartboostSDK.Chartboost.showRewardedVideo (ChartboostSDK.CBLocation.Default);
			} else {
				GoogleAnalyticsV3.instance.LogEvent ("Ad Package", "Heyzap Reward", "Chartboost Missed", 1);
			}

			break;
		default:
			Debug.Log ("Invalid value from server, so show Admob");
				//Show interstitial or video ad, whichever loads first. If both are unavailable, log to GA to add another ad or an ad source to the next round of ads
			GoogleAnalyticsV3.instance.LogEvent ("Ad Package", "Exceptions", "Default Value", 1);
			if (!showChartboost () && !showHeyzapInterAd () && !showAdmob ()) 
			{
			}
			break;
		}
		// Runs for every value, including 0, so one flag set gives at most one attempt.
		resetPrefs ();
	}

	public void displayLaunchAd()
	{
		if (launchAd) {
			PlayerPrefs.SetInt ("Load", 1);
			Debug.Log ("Calling the launch ad");
		}
	}

	void OnGUI()
	{
	}
}
