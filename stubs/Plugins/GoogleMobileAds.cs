// Stand-in for the Google Mobile Ads (AdMob) plugin: no ad network is reached. BannerView and
// InterstitialAd work through StandInAdClient, which implements the game's own client interfaces
// and logs what an ad would show.
using GoogleMobileAds.Common;
using UnityHost;

namespace GoogleMobileAds.Api
{
	public class AdSize
	{
		public int Width { get; private set; }
		public int Height { get; private set; }
		public AdSize(int width, int height) { Width = width; Height = height; }
		public static readonly AdSize Banner = new AdSize(320, 50);
	}

	public class AdRequest
	{
		public class Builder
		{
			public AdRequest Build() { return new AdRequest(); }
		}
	}

	public class BannerView
	{
		readonly IGoogleMobileAdsBannerClient client = new StandInAdClient();
		public BannerView(string adUnitId, AdSize adSize, AdPosition position) { client.CreateBannerView(adUnitId, adSize, position); }
		public void LoadAd(AdRequest request) { client.LoadAd(request); }
		public void Destroy() { client.DestroyBannerView(); }
	}

	public class InterstitialAd
	{
		readonly IGoogleMobileAdsInterstitialClient client = new StandInAdClient();
		public InterstitialAd(string adUnitId) { client.CreateInterstitialAd(adUnitId); }
		public void LoadAd(AdRequest request) { client.LoadAd(request); }
		public bool IsLoaded() { return client.IsLoaded(); }
		public void Show() { client.ShowInterstitial(); }
	}
}

namespace GoogleMobileAds.Common
{
	using GoogleMobileAds.Api;

	/// <summary>An ad loads when its unit id is not empty; an interstitial shows once.</summary>
	internal class StandInAdClient : IGoogleMobileAdsBannerClient, IGoogleMobileAdsInterstitialClient
	{
		string unitId = "";
		AdPosition position;
		bool banner, loaded;

		public void CreateBannerView(string adUnitId, AdSize adSize, AdPosition position)
		{
			unitId = adUnitId ?? "";
			this.position = position;
			banner = true;
		}

		public void CreateInterstitialAd(string adUnitId) { unitId = adUnitId ?? ""; }

		public void LoadAd(AdRequest request)
		{
			// Loading finishes at once here. In the Google Mobile Ads SDK the load is
			// asynchronous, so IsLoaded stays false until the ad has arrived.
			loaded = unitId != "";
			if (banner) ShowBannerView();
		}

		public void ShowBannerView() { if (loaded) Player.Log("AdMob banner shown at " + position); }
		public void HideBannerView() { if (loaded) Player.Log("AdMob banner hidden"); }

		public void DestroyBannerView()
		{
			if (loaded) Player.Log("AdMob banner removed");
			loaded = false;
		}

		public bool IsLoaded() { return loaded; }

		public void ShowInterstitial()
		{
			if (!loaded) return;
			loaded = false;
			Player.Log("AdMob interstitial shown");
		}

		public void DestroyInterstitial() { loaded = false; }
	}
}
