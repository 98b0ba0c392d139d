// The host's part of the game: builds the scenes that the example knows (0, the title screen, and
// 1, the cargo menu), as Unity would load them with their inspector values, and hands the typed
// commands to UnityHost.Player. Any other scene asked for is reported.
using System.Linq;
using UnityEngine;
using UnityHost;

static class Program
{
	static void Main()
	{
		Player.Loader = Build;
		Player.LoadLevel(0);
		Player.Run(System.Console.In);
	}

	static void Build(int level)
	{
		if (level == 0) Title();
		else if (level == 1) CargoMenu();
		else Player.Log("LoadLevel " + level + ": asked for; the example builds no scene " + level);
	}

	static Texture2D Art(string name) { return new Texture2D { name = name }; }
	static AudioClip Sound(string name) { return new AudioClip { name = name }; }

	static void Analytics() { new GameObject("GAv3").AddComponent<GoogleAnalyticsV3>(); }

	static void Title()
	{
		Analytics();
		GameObject title = new GameObject("Title");
		title.AddComponent<AudioSource>();
		TapToContinue tap = title.AddComponent<TapToContinue>();
		tap.tapBG = Art("tap_bg");
		tap.click = Sound("click");
	}

	static void CargoMenu()
	{
		Analytics();
		InitializeSDK sdk = new GameObject("SDK").AddComponent<InitializeSDK>();
		sdk.HeyzapID = "example-heyzap";
		sdk.AdmobInter = "example-admob-interstitial";
		sdk.AdmobBanner = "example-admob-banner";
		sdk.UnityID = "example-unity";
		GameObject dbObject = new GameObject("DB");
		DB db = dbObject.AddComponent<DB>();
		db.DefaultLoad = 1;
		db.DefaultPause = 2;
		db.DefaultGameOver = 3;
		db.DefaultLevelClear = 4;
		db.DefaultReward = 6;
		dataFetchScript fetch = dbObject.AddComponent<dataFetchScript>();
		fetch.Account = "example";
		fetch.gameAbbrev = "cargo";
		AdCallerScript ads = new GameObject("Ads").AddComponent<AdCallerScript>();
		ads.launchAd = true;
		ads.displayBanner = true;
		ads.intendedAdPosition = GoogleMobileAds.Api.AdPosition.Bottom;
		GameObject music = new GameObject("Music");
		music.AddComponent<AudioSource>().clip = Sound("menu_music");
		GameObject menu = new GameObject("Menu");
		menu.AddComponent<AudioSource>();
		menu_scene scene = menu.AddComponent<menu_scene>();
		scene.Main_bg = Art("main_bg");
		scene.Main_design = Art("main_design");
		scene.bg_color = Art("bg_color");
		scene.bg_sett = Art("bg_settings");
		scene.music = music;
		scene.click = Sound("click");
		scene.back = Sound("back");
		scene.menu_Skin = new GUISkin { name = "menu" };
		scene.menu_Skin.customStyles = Enumerable.Range(0, 27).Select(i => new GUIStyle(StyleNames[i])).ToArray();
	}

	/// <summary>The cargo menu skin's custom styles, by the index menu_scene draws them with.</summary>
	static readonly string[] StyleNames = {
		"", "play", "settings", "more games", "menu title", "settings title", "back", "levels title",
		"level 1", "level 2", "level 3", "level 4", "level 5", "level 6", "level 7", "level 8", "level 9", "level 10",
		"", "sound off", "sound on", "exit title", "yes", "no", "share", "locked", "rate"
	};
}
