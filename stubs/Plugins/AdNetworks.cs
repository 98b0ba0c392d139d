// Stand-ins for the Chartboost, Heyzap and Leadbolt ad plugins: no ad network is reached. Each
// makes an ad ready from what the game asked for and logs an ad when it is shown.
using System.Collections.Generic;
using UnityHost;

namespace ChartboostSDK
{
	public class CBLocation
	{
		readonly string name;
		CBLocation(string name) { this.name = name; }
		public static readonly CBLocation Default = new CBLocation("Default");
		public override string ToString() { return name; }
	}

	public static class Chartboost
	{
		static readonly HashSet<string> interstitials = new HashSet<string>(), videos = new HashSet<string>();
		/// <summary>
		/// The ad is ready at once. The real Chartboost SDK fetches it over the network, and
		/// hasInterstitial turns true only after that load completes.
		/// </summary>
		public static void cacheInterstitial(CBLocation location) { interstitials.Add(location.ToString()); }
		public static bool hasInterstitial(CBLocation location) { return interstitials.Contains(location.ToString()); }
		public static void showInterstitial(CBLocation location)
		{
			if (interstitials.Remove(location.ToString())) Player.Log("Chartboost interstitial shown at " + location);
		}
		public static void cacheRewardedVideo(CBLocation location) { videos.Add(location.ToString()); }
		public static bool hasRewardedVideo(CBLocation location) { return videos.Contains(location.ToString()); }
		public static void showRewardedVideo(CBLocation location)
		{
			if (videos.Remove(location.ToString())) Player.Log("Chartboost rewarded video shown at " + location);
		}
		internal static void Reset() { interstitials.Clear(); videos.Clear(); }
	}
}

public static class HeyzapAds
{
	public const int FLAG_NO_OPTIONS = 0;
	internal static bool started;
	public static void start(string publisherId, int options) { started = !string.IsNullOrEmpty(publisherId); }
}

/// <summary>One kind of Heyzap ad: fetch makes it ready for a tag once Heyzap has started.</summary>
internal class HZAdKind
{
	readonly string kind;
	readonly HashSet<string> ready = new HashSet<string>();
	internal HZAdKind(string kind) { this.kind = kind; }
	internal void Fetch(string tag) { if (HeyzapAds.started) ready.Add(tag); }
	internal bool IsAvailable(string tag) { return ready.Contains(tag); }
	internal void Show(string tag) { if (ready.Remove(tag)) Player.Log("Heyzap " + kind + " shown for " + tag); }
	internal void Reset() { ready.Clear(); }
}

public static class HZInterstitialAd
{
	internal static readonly HZAdKind ads = new HZAdKind("interstitial");
	public static void fetch(string tag) { ads.Fetch(tag); }
	public static bool isAvailable(string tag) { return ads.IsAvailable(tag); }
	public static void show(string tag) { ads.Show(tag); }
}

public static class HZVideoAd
{
	internal static readonly HZAdKind ads = new HZAdKind("video");
	public static void fetch(string tag) { ads.Fetch(tag); }
	public static bool isAvailable(string tag) { return ads.IsAvailable(tag); }
	public static void show(string tag) { ads.Show(tag); }
}

public static class HZIncentivizedAd
{
	internal static readonly HZAdKind ads = new HZAdKind("incentivized video");
	public static void fetch(string tag) { ads.Fetch(tag); }
	public static bool isAvailable(string tag) { return ads.IsAvailable(tag); }
	public static void show(string tag) { ads.Show(tag); }
}

public static class AdController
{
	public const string TYPE_DISPLAY = "display";
	static string sectionId = "";
	static bool cached;
	public static void initAdWithSectionId(string id, string type) { sectionId = id ?? ""; }
	public static void loadAdToCache() { cached = sectionId != ""; }
	internal static void Reset() { sectionId = ""; cached = false; }
	public static void loadAd()
	{
		if (!cached) return;
		cached = false;
		Player.Log("Leadbolt display ad shown for section " + sectionId);
	}
}

/// <summary>Clears the stand-ins' state when the host resets the player.</summary>
internal static class PluginReset
{
	[System.Runtime.CompilerServices.ModuleInitializer]
	internal static void Hook()
	{
		Player.Resetting += () =>
		{
			ChartboostSDK.Chartboost.Reset();
			HeyzapAds.started = false;
			HZInterstitialAd.ads.Reset();
			HZVideoAd.ads.Reset();
			HZIncentivizedAd.ads.Reset();
			AdController.Reset();
			GooglePlayGames.PlayGamesPlatform.Instance.SignOut();
			GoogleAnalyticsV3.instance = null;
		};
	}
}
