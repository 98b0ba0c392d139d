/*
 * Tests title, menu, garage, track and loading screens by driving the UnityHost player. Each test
 * builds a scene's component with a skin whose custom styles are named by index, runs frames, and
 * taps drawn buttons found by label or style index with ClickOn. It then asserts on PlayerPrefs,
 * AudioListener state, logged calls and Application.loadedLevel. PoliceMenu, CityScene and Garage
 * build a shared scene and run its first frame before returning, so callers can tap at once.
 */
using System.Linq;
using UnityEngine;
using UnityHost;
using Xunit;

public class ScreenTests : GameTest
{
	[Fact]
	public void TitleTapPlaysClickAndLoadsLevelOne()
	{
		new GameObject("GA").AddComponent<GoogleAnalyticsV3>();
		GameObject title = Make("Title");
		title.AddComponent<AudioSource>();
		TapToContinue tap = title.AddComponent<TapToContinue>();
		tap.click = new AudioClip { name = "click" };
		// With Sound set to FALSE the first frame mutes the listener; the tap still logs the click
		// and loads level 1.
		PlayerPrefs.SetString("Sound", "FALSE");
		Player.Frame();
		Assert.Equal(0, AudioListener.volume);
		Assert.True(Logged("screen TapScreen"));
		Shown("Label \"TAP TO CONTINUE\"");
		Player.Click(640, 360);
		Assert.True(Logged("PlayOneShot click"));
		Assert.Equal(1, Application.loadedLevel);
	}

	[Fact]
	public void CargoMenuPlayOpensUnlockedLevels()
	{
		PlayerPrefs.SetInt("level_cleared", 1);
		GameObject menu = Make("Menu");
		menu.AddComponent<AudioSource>();
		menu_scene scene = menu.AddComponent<menu_scene>();
		scene.music = Make("Music");
		scene.menu_Skin = Skin();
		Player.Frame();
		// Style 1 sets Load to 1, and the next frame draws the level grid.
		ClickOn("[1]");
		Assert.Equal(1, PlayerPrefs.GetInt("Load"));
		Player.Frame();
		Shown("[9]");
		// Style 25 is drawn at (294.4, 331.2) but loads nothing, while style 9 loads level 5.
		Shown("[25] (294.4, 331.2");
		ClickOn("[25]");
		Assert.Equal(0, Application.loadedLevel);
		ClickOn("[9]");
		Assert.Equal(5, Application.loadedLevel);
	}
}

public class MenuTests : GameTest
{
	[Fact]
	public void CarMenuPicksColourAndLoadsTheLevel()
	{
		// Only level 2 is marked unlocked beforehand.
		PlayerPrefs.SetString("UnlockedLevel2", "TRUE");
		PlayerPrefs.SetString("AdmobBanner", "banner-unit");
		Make("AdCallerObject").AddComponent<AdCallerScript>().displayBanner = true;
		GameObject menu = Make("MainMenu");
		menu.AddComponent<AudioSource>();
		menu.AddComponent<LeaderboardAchievement>();
		MainMenuScript script = menu.AddComponent<MainMenuScript>();
		script.car1 = Objects("car1-", 3);
		script.car2 = Objects("car2-", 3);
		script.arrowButton.name = "arrow";
		script.soundStyle.name = "radio";
		Player.Frame();
		// The first frame stores 750 as the draw distance and unlocks car 1.2.
		Assert.Equal(750, PlayerPrefs.GetInt("DrawDistance"));
		Assert.Equal("TRUE", PlayerPrefs.GetString("UnlockedCar1.2"));
		ClickOn("\"PLAY\"");
		ClickOn("\"2\"");
		// The empty-label radio toggle lowers the draw distance to 500.
		ClickOn("\"\" [radio]");
		Assert.Equal(500, PlayerPrefs.GetInt("DrawDistance"));
		// Arrow taps step through cars and colours. After SELECT, two steps reach SILVER and then
		// TEAL, which shows an "n" label and no SELECT; two more steps reach a selectable one,
		// stored as 1.2.
		ClickOn("[arrow]");
		Assert.True(script.car2[0].activeSelf);
		ClickOn("[arrow]");
		ClickOn("\"SELECT\"");
		ClickOn("[arrow]");
		Shown("\"SILVER\"");
		ClickOn("[arrow]");
		Shown("\"TEAL\"");
		Shown("Label \"n\"");
		Assert.False(Drawn("\"SELECT\""));
		ClickOn("[arrow]");
		ClickOn("[arrow]");
		ClickOn("\"SELECT\"");
		Assert.Equal("1.2", PlayerPrefs.GetString("CarSelected"));
		// Selecting removes the banner and loads level 3.
		Assert.True(Logged("AdMob banner removed"));
		Assert.Equal(3, Application.loadedLevel);
	}

	static Menu PoliceMenu()
	{
		new GameObject("Social").AddComponent<LeaderboardAchievement>();
		GameObject g = Make("Menu");
		g.AddComponent<AudioSource>();
		Menu menu = g.AddComponent<Menu>();
		menu.SoundObject = Make("Music");
		// Fifty styles cover indices 0 to 49, used below.
		menu.mySkin = Skin(50);
		Player.Frame();
		return menu;
	}

	[Fact]
	public void PoliceMenuTogglesSoundQuitsAndOpensScreens()
	{
		Menu menu = PoliceMenu();
		// Style 3 stores MusicOn False and pauses the listener; style 5 stores SoundOn False.
		ClickOn("[1]");
		ClickOn("[3]");
		Player.Frame();
		Assert.Equal("False", PlayerPrefs.GetString("MusicOn"));
		Assert.True(AudioListener.pause);
		ClickOn("[5]");
		Assert.Equal("False", PlayerPrefs.GetString("SoundOn"));
		// With music back on and sound off, the buttons click silently.
		ClickOn("[4]");
		// This count of one-shots is compared after the tap on style 33.
		int clicks = Player.LogLines.Count(l => l.StartsWith("PlayOneShot"));
		// Escape does not raise the quit flag here. After style 33 it does, and style 17 clears it
		// again.
		Player.Key(KeyCode.Escape);
		Assert.False(menu.isQuit);
		ClickOn("[33]");
		Assert.Equal(clicks, Player.LogLines.Count(l => l.StartsWith("PlayOneShot")));
		Assert.False(AudioListener.pause);
		Player.Key(KeyCode.Escape);
		Assert.True(menu.isQuit);
		ClickOn("[17]");
		Assert.False(menu.isQuit);
		// Styles 46 and 47 log the leaderboard and achievements being shown; the leaderboard pref
		// stays 0.
		ClickOn("[46]");
		Player.Frame();
		Assert.True(Logged("Play Games: leaderboard shown"));
		Assert.Equal(0, PlayerPrefs.GetInt("leaderboard"));
		ClickOn("[47]");
		Player.Frame();
		Assert.True(Logged("Play Games: achievements shown"));
		ClickOn("[2]");
		Assert.True(Logged("OpenURL https://play.google.com/store/apps/dev"));
		// Style 0 loads level 2 only after a delay of between 0.4 and 0.6 s.
		ClickOn("[0]");
		Player.Wait(0.4f);
		Assert.Equal(0, Application.loadedLevel);
		Player.Wait(0.2f);
		Assert.Equal(2, Application.loadedLevel);
	}

	[Fact]
	public void PoliceLevelGridOpensUnlocksByDollarsAndShowsThePrice()
	{
		// With 500 dollars, style 21 clicks and opens the grid and style 33 closes it. On
		// reopening, 23 is drawn but not 24, and style 30 shows a 1000 price that is gone after 3
		// s.
		PlayerPrefs.SetInt("Dollars", 500);
		PoliceMenu();
		ClickOn("[21]");
		Assert.True(Logged("PlayOneShot"));
		ClickOn("[33]");
		Assert.False(Drawn("[23]"));
		ClickOn("[21]");
		Shown("[23]");
		Assert.False(Drawn("[24]"));
		ClickOn("[30]");
		Player.Frame();
		Shown("Label \"1000\"");
		Player.Wait(3);
		Assert.False(Drawn("Label \"1000\""));
		ClickOn("[23]");
		Assert.True(Logged("Activity indicator"));
		Assert.Equal(3, Application.loadedLevel);
	}

	[Fact]
	public void PoliceGridLevelsLoadTheirOwnScenes()
	{
		// With 2000 dollars, style 26 is open and loads level 6.
		PlayerPrefs.SetInt("Dollars", 2000);
		PoliceMenu();
		ClickOn("[21]");
		ClickOn("[26]");
		Assert.Equal(6, Application.loadedLevel);
	}

	[Fact]
	public void SpeedometerSweepsAndStarts()
	{
		GameObject g = Make("Splash");
		g.AddComponent<AudioSource>();
		Menu1 menu = g.AddComponent<Menu1>();
		menu.mySkin = Skin(5);
		menu.OBar = new Texture2D { name = "obar" };
		menu.RBar = new Texture2D { name = "rbar" };
		menu.texYes = new Texture2D { name = "yes" };
		// With MusicOn False the listener is paused from the first frame.
		PlayerPrefs.SetString("MusicOn", "False");
		Player.Frame();
		Assert.Equal("False", PlayerPrefs.GetString("MusicOn"));
		Assert.True(AudioListener.pause);
		// The sweep starts at 0.25 with pitch 0.5. After about 16 s it reaches 200, drawn as 166
		// K/H with seven obar draws and no rbar.
		Assert.Equal(0.25f, menu.RotAngle);
		Assert.Equal(0.5f, g.audio.pitch);
		Player.Wait(15.98f);
		Assert.Equal(200f, menu.RotAngle);
		Shown("Label \"166 K/H\"");
		Assert.Equal(7, Player.Draws.Count(d => d.Contains("obar")));
		Assert.False(Drawn("rbar"));
		Assert.InRange(g.audio.pitch, 2.49f, 2.51f);
		Player.Wait(4.02f);
		// By about 20 s the angle is 249.75, and one more frame lowers it by 0.5.
		Assert.Equal(249.75f, menu.RotAngle);
		Player.Frame();
		Assert.Equal(249.25f, menu.RotAngle);
		Player.Key(KeyCode.Escape);
		Assert.True(Menu1.isQuit);
		// The yes button clears the quit flag; style 0 pauses audio and loads level 1.
		ClickOn("Button yes");
		Assert.False(Menu1.isQuit);
		ClickOn("[0]");
		Assert.True(AudioListener.pause);
		Assert.Equal(1, Application.loadedLevel);
	}

	static void CityScene()
	{
		GameObject g = Make("Cities");
		g.AddComponent<AudioSource>();
		// Fifty-one styles cover indices up to 50.
		g.AddComponent<CitySelection>().CitySelect = Skin(51);
		Player.Frame();
	}

	[Fact]
	public void CityAContinuesToSceneThree()
	{
		CityScene();
		// Style 48 then 42 sets Level1 True, and level 3 loads after 0.5 s.
		ClickOn("[48]");
		ClickOn("[42]");
		Assert.Equal("True", PlayerPrefs.GetString("Level1"));
		Player.Wait(0.5f);
		Assert.Equal(3, Application.loadedLevel);
	}

	[Fact]
	public void CityBStaysLockedBelowTenThousandDollarsAndBackReturns()
	{
		// At 9999 dollars, one short of the next test's 10000, style 49 shows no style 42; style
		// 33 returns to level 1 after 0.5 s.
		PlayerPrefs.SetInt("Dollars", 9999);
		CityScene();
		ClickOn("[49]");
		Assert.False(Drawn("[42]"));
		ClickOn("[33]");
		Player.Wait(0.5f);
		Assert.Equal(1, Application.loadedLevel);
	}

	[Fact]
	public void CityBOpensWithTenThousandDollars()
	{
		PlayerPrefs.SetInt("Dollars", 10000);
		CityScene();
		// The last city picked is the one that continues.
		ClickOn("[48]");
		ClickOn("[49]");
		ClickOn("[42]");
		Assert.Equal("True", PlayerPrefs.GetString("Level2"));
		Assert.Equal("False", PlayerPrefs.GetString("Level1"));
	}

	[Fact]
	public void LoadingScreensLoadTheNextScene()
	{
		LoadingScreenScript lights = null;
		// The loader adds each loading scene's component when its level loads.
		Player.Loader = level =>
		{
			if (level == 4) lights = Make("Loading").AddComponent<LoadingScreenScript>();
			if (level == 6) Make("Spinner").AddComponent<checkloading>();
		};
		Player.LoadLevel(4);
		// At 0.5 s greenUP is set, and by about 1.02 s level 5 has loaded.
		Player.Wait(0.5f);
		Assert.True(Field<bool>(lights, "greenUP"));
		Assert.Equal(4, Application.loadedLevel);
		Player.Wait(0.52f);
		Assert.Equal(5, Application.loadedLevel);
		Player.LoadLevel(6);
		// The spinner draws two rotations and moves to level 7 between 2.9 and 3.02 s.
		Player.Wait(2.9f);
		Assert.Equal(2, Player.Draws.Count(d => d.StartsWith("Rotate")));
		Assert.Equal(6, Application.loadedLevel);
		Player.Wait(0.12f);
		Assert.Equal(7, Application.loadedLevel);
	}

	static SwitchCars Garage()
	{
		GameObject g = Make("Garage");
		g.AddComponent<AudioSource>();
		SwitchCars cars = g.AddComponent<SwitchCars>();
		cars.Coupe = Make("Coupe");
		cars.Pouche = Make("Porsche");
		cars.Audi = Make("Audi");
		cars.OldCar = Make("Dodge");
		// Touches at x = 150 and 350 land in the Next and Previous insets.
		cars.NextBtn = Button("Next", 100, 100, 100, 100);
		cars.PreviousBtn = Button("Previous", 300, 100, 100, 100);
		cars.skin = Skin(11);
		Player.Frame();
		return cars;
	}

	[Fact]
	public void GarageStepsOncePerPressAndBuysTheDodge()
	{
		PlayerPrefs.SetInt("AvailCash", 1000);
		SwitchCars cars = Garage();
		// Three left-arrow presses move three cars, to index 3, priced at $1000.
		Player.Key(KeyCode.LeftArrow, 3);
		Assert.Equal(3, cars.Cars);
		Shown("\"DODGE     CHALLENGER\"");
		Shown("\"$1000\"");
		// Style 4 buys it, setting BoughtCoupe and taking cash from 1000 to 0.
		ClickOn("[4]");
		Player.Frame();
		Assert.Equal(1, PlayerPrefs.GetInt("BoughtCoupe"));
		Assert.Equal(0, PlayerPrefs.GetInt("AvailCash"));
		// A Next touch stores Vehicle 2 and shows the Audi; two Previous touches return to car 0.
		Player.Touch(150, 570, TouchPhase.Began);
		Assert.Equal(2, PlayerPrefs.GetInt("Vehicle"));
		Player.Frame();
		Assert.True(cars.Audi.activeSelf);
		Player.Touch(350, 570, TouchPhase.Began);
		Player.Touch(350, 570, TouchPhase.Began);
		Assert.Equal(0, cars.Cars);
		ClickOn("[10]");
		Assert.Equal(-1, Application.loadedLevel);
	}

	[Fact]
	public void GarageCarStaysLockedWithTooLittleCash()
	{
		// At 2499, one short of 2500, style 3 buys nothing. At 2500, style 4 unlocks the car and
		// style 2 loads level 2.
		PlayerPrefs.SetInt("AvailCash", 2499);
		SwitchCars cars = Garage();
		Player.Touch(350, 570, TouchPhase.Began);
		Player.Frame();
		Assert.Equal(0, cars.Cars);
		Assert.True(cars.CarLocked);
		ClickOn("[3]");
		Assert.Equal(0, PlayerPrefs.GetInt("BoughtPorsche"));
		PlayerPrefs.SetInt("AvailCash", 2500);
		Player.Frame();
		ClickOn("[4]");
		Player.Frame();
		Assert.False(cars.CarLocked);
		ClickOn("[2]");
		Assert.Equal(2, Application.loadedLevel);
	}

	[Fact]
	public void TrackSelectionBuysAndStartsATrack()
	{
		PlayerPrefs.SetInt("AvailCash", 600);
		GameObject g = Make("Tracks");
		g.AddComponent<AudioSource>();
		TrackSelection tracks = g.AddComponent<TrackSelection>();
		tracks.track = new Texture[] { new Texture2D { name = "city" }, new Texture2D { name = "highway" }, new Texture2D { name = "street" } };
		tracks.skin = Skin(11);
		Player.Frame();
		// Style 5 shows the highway at $500, style 4 buys it (600 to 100), and style 2 starts it
		// with Tracks 2 and Laps 0.
		ClickOn("[5]");
		Player.Frame();
		Shown("Texture highway");
		Shown("\"$500\"");
		ClickOn("[4]");
		Player.Frame();
		Assert.Equal(100, PlayerPrefs.GetInt("AvailCash"));
		ClickOn("[2]");
		Assert.Equal(2, PlayerPrefs.GetInt("Tracks"));
		Assert.Equal(0, PlayerPrefs.GetInt("Laps"));
		Assert.Equal(3, Application.loadedLevel);
	}

	[Fact]
	public void TrackTextureTouchLoadsItsScene()
	{
		TrackSelector selector = Make("Selector").AddComponent<TrackSelector>();
		selector.track1 = Button("t1", 0, 0, 100, 100);
		selector.track2 = Button("t2", 200, 0, 100, 100);
		selector.track3 = Button("t3", 400, 0, 100, 100);
		// x = 450 lies in track3's inset from 400 to 500, and that touch loads level 5.
		Player.Touch(450, 650, TouchPhase.Began);
		Assert.Equal(5, Application.loadedLevel);
	}
}
