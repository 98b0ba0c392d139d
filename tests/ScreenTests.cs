using UnityEngine;
using UnityHost;
using Xunit;

public class ScreenTests : GameTest
{
	[Fact]
	public void Job01_TitleTapPlaysClickAndLoadsLevelOne()
	{
		new GameObject("GA").AddComponent<GoogleAnalyticsV3>();
		GameObject title = Make("Title");
		title.AddComponent<AudioSource>();
		TapToContinue tap = title.AddComponent<TapToContinue>();
		tap.click = new AudioClip { name = "click" };
		PlayerPrefs.SetString("Sound", "FALSE");
		Player.Frame();
		Assert.Equal(0, AudioListener.volume);
		Assert.True(Logged("screen TapScreen"));
		Assert.True(Drawn("Label \"TAP TO CONTINUE\""));
		Player.Key(KeyCode.Space);
		Assert.True(Logged("PlayOneShot click"));
		Assert.Equal(1, Application.loadedLevel);
	}

	[Fact]
	public void Job02_CargoMenuPlayOpensUnlockedLevels()
	{
		PlayerPrefs.SetInt("level_cleared", 1);
		GameObject menu = Make("Menu");
		menu.AddComponent<AudioSource>();
		menu_scene scene = menu.AddComponent<menu_scene>();
		scene.music = Make("Music");
		scene.menu_Skin = Skin();
		Player.Frame();
		ClickOn("[1]");
		Assert.Equal(1, PlayerPrefs.GetInt("Load"));
		Player.Frame();
		Assert.True(Drawn("[9]"));
		Assert.True(Drawn("[25] (294.4, 331.2"));
		ClickOn("[25]");
		Assert.Equal(0, Application.loadedLevel);
		ClickOn("[9]");
		Assert.Equal(5, Application.loadedLevel);
	}
}
