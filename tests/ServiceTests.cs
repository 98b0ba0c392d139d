/*
 * Tests for the ad, analytics and Play Games services. Each test builds its scene with Make and
 * AddComponent, then advances it with Player.Frame, Player.Wait or ClickOn. Results are read back
 * from the player log through Logged and Player.LogLines, and from PlayerPrefs. The Ads helper
 * creates the analytics, SDK and DB objects before the ad caller, and the ad tests then either
 * click the DisplayAdsScript buttons or set a PlayerPrefs flag and run a frame.
 */
using System.Linq;
using UnityEngine;
using UnityHost;
using Xunit;

public class ServiceTests : GameTest
{
	/// <summary>
	/// Empty ID strings leave a network without IDs, and the five ints become the DB defaults for
	/// the load, pause, game over, level clear and reward spots. The AdCallerScript is added last,
	/// after every ID and default is set.
	/// </summary>
	static AdCallerScript Ads(string heyzap, string admob, string unity, int load, int pause, int gameOver, int levelClear, int reward)
	{
		new GameObject("GA").AddComponent<GoogleAnalyticsV3>();
		InitializeSDK sdk = Make("SDK").AddComponent<InitializeSDK>();
		sdk.HeyzapID = heyzap;
		sdk.AdmobInter = admob;
		sdk.AdmobBanner = admob;
		sdk.UnityID = unity;
		DB db = Make("DB").AddComponent<DB>();
		db.DefaultLoad = load;
		db.DefaultPause = pause;
		db.DefaultGameOver = gameOver;
		db.DefaultLevelClear = levelClear;
		db.DefaultReward = reward;
		return Make("AdCallerObject").AddComponent<AdCallerScript>();
	}

	[Fact]
	public void EachSpotShowsItsNetworksAd()
	{
		// Each spot gets a different default, so each click is expected to reach a different
		// network.
		AdCallerScript ads = Ads("publisher", "admob-unit", "unity-game", 1, 2, 5, 3, 6);
		ads.launchAd = true;
		ads.displayBanner = true;
		Player.Wait(2.06f);
		Assert.True(Logged("AdMob banner shown at Top"));
		Assert.True(Logged("Calling the launch ad"));
		Assert.True(Logged("AdMob interstitial shown"));
		// The launch ad resets the Load flag to 0 once it has shown.
		Assert.Equal(0, PlayerPrefs.GetInt("Load"));
		Make("Buttons").AddComponent<DisplayAdsScript>();
		Player.Frame();
		ClickOn("\"Pause\"");
		Assert.True(Logged("Heyzap interstitial shown for default"));
		ClickOn("\"Game Over\"");
		Assert.True(Logged("Unity Ads: video shown"));
		ClickOn("\"Level Clear\"");
		Assert.True(Logged("Chartboost interstitial shown at Default"));
		ClickOn("\"Reward Video\"");
		Assert.True(Logged("Chartboost rewarded video shown at Default"));
		Assert.Equal(0, PlayerPrefs.GetInt("RewardVideo"));
		LeadboltAd.loadDisplayAd();
		Assert.True(Logged("Leadbolt display ad shown for section YOUR_SECTION_ID"));
	}

	[Fact]
	public void AdSpotsFallBackAlongTheirChainAndLogAMiss()
	{
		// No network has IDs, and level clear's default is 0.
		Ads("", "", "", 4, 7, 1, 0, 8);
		Player.Frame();
		PlayerPrefs.SetInt("Load", 1);
		Player.Frame();
		Assert.True(Logged("Chartboost interstitial shown"));
		// The first pause request shows a rewarded video, and the same request repeated logs a
		// Chartboost miss to analytics.
		PlayerPrefs.SetInt("Pause", 1);
		Player.Frame();
		Assert.True(Logged("Chartboost rewarded video shown"));
		PlayerPrefs.SetInt("Pause", 1);
		Player.Frame();
		Assert.True(Logged("Analytics: event Ad Package / Heyzap Reward / Chartboost Missed / 1"));
		PlayerPrefs.SetInt("LevelClear", 1);
		Player.Frame();
		// A level clear default of 0 logs "No ad here" and shows nothing.
		Assert.True(Logged("No ad here"));
		PlayerPrefs.SetInt("RewardVideo", 1);
		Player.Frame();
		// A reward default of 8 is reported to analytics as a default-value exception.
		Assert.True(Logged("Analytics: event Ad Package / Exceptions / Default Value / 1"));
		// Two Chartboost interstitials are logged over the whole run, and no AdMob interstitial is
		// logged.
		Assert.Equal(2, Player.LogLines.Count(l => l.StartsWith("Chartboost interstitial shown")));
		Assert.DoesNotContain(Player.LogLines, l => l.StartsWith("AdMob interstitial shown"));
	}

	[Fact]
	public void DefaultsFillOnlyMissingSpots()
	{
		// A saved onPause value must survive setup, while the empty onLoad is filled from
		// DefaultLoad, 4.
		PlayerPrefs.SetString("onPause", "7");
		Ads("", "", "", 4, 2, 1, 0, 8);
		Player.Frame();
		Assert.Equal("7", PlayerPrefs.GetString("onPause"));
		Assert.Equal("4", PlayerPrefs.GetString("onLoad"));
	}

	[Fact]
	public void SignInAchievementsAndLeaderboard()
	{
		// The played count becomes the leaderboard score, 7, in the assertions below.
		PlayerPrefs.SetInt("LevelsPlayed", 7);
		PlayerPrefs.SetString("UnlockedLevel3", "TRUE");
		PlayerPrefs.SetString("GameComplete", "TRUE");
		LeaderboardAchievement social = Make("Social").AddComponent<LeaderboardAchievement>();
		social.level2ClearedAID = "A2";
		social.level10ClearedAID = "A10";
		social.levelPlayedLID = "L";
		social.leaderBoardButton.name = "leaderboard";
		social.achievementButton.name = "achievements";
		Player.Frame();
		Assert.Equal(1, Player.LogLines.Count(l => l == "Play Games: signed in"));
		Assert.True(Logged("Play Games: achievement A2 100"));
		Assert.True(Logged("Play Games: achievement A10 100"));
		Assert.True(Logged("Play Games: score 7 to L"));
		// The double space is an achievement with an empty ID, which must not be reported.
		Assert.False(Logged("Play Games: achievement  100"));
		// After another second, no achievement or score has been reported again.
		Player.Wait(1);
		Assert.Equal(2, Player.LogLines.Count(l => l.StartsWith("Play Games: achievement")));
		Assert.Equal(1, Player.LogLines.Count(l => l.StartsWith("Play Games: score")));
		ClickOn("[leaderboard]");
		Assert.True(Logged("Play Games: leaderboard shown"));
		ClickOn("[achievements]");
		Assert.True(Logged("Play Games: achievements shown"));
		// Setting the achievement flag opens the achievements view a second time and resets the
		// flag to 0.
		PlayerPrefs.SetInt("achievement", 1);
		Player.Frame();
		Assert.Equal(2, Player.LogLines.Count(l => l == "Play Games: achievements shown"));
		Assert.Equal(0, PlayerPrefs.GetInt("achievement"));
	}
}
