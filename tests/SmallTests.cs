/*
 * Tests for the small gameplay scripts: camera switching, pausing and screenshots, tilt steering,
 * scripted movers and the ToFormattedString join. Each test builds its objects, drives input with
 * Player.Key or Player.Acceleration, advances time with Player.Frame or Player.Wait, and then
 * checks transforms, enabled flags, files and PlayerPrefs.
 */
using System.IO;
using UnityEngine;
using UnityHost;
using Xunit;

public class SmallTests : GameTest
{
	[Fact]
	public void CKeyCyclesTheCameraModes()
	{
		// With target assigned, the first frame enables SmoothFollow at height 10/3.
		GameObject target = Make("Target");
		GameObject cam = Make("Camera");
		SmoothFollow follow = cam.AddComponent<SmoothFollow>();
		MouseOrbit orbit = cam.AddComponent<MouseOrbit>();
		CamManager manager = cam.AddComponent<CamManager>();
		manager.target = target;
		Player.Frame();
		Assert.True(follow.enabled && !orbit.enabled);
		Assert.Equal(10f / 3, follow.height, 3);
		// C steps through follow, orbit, then neither. A third press returns to follow and resets
		// cameraChangeCount to 0.
		Player.Key(KeyCode.C);
		Assert.True(orbit.enabled && !follow.enabled);
		Player.Key(KeyCode.C);
		Assert.False(orbit.enabled || follow.enabled);
		Player.Key(KeyCode.C);
		Assert.Equal(0, manager.cameraChangeCount);
		Assert.True(follow.enabled);
	}

	[Fact]
	public void PauseKeyAndScreenshots()
	{
		string folder = Directory.CreateTempSubdirectory().FullName;
		string before = Directory.GetCurrentDirectory();
		// Screenshots are written to the current directory, so it points at a temp folder. The
		// finally block restores it so that later tests are unaffected.
		Directory.SetCurrentDirectory(folder);
		try
		{
			Make("Shots").AddComponent<takeScreenshot>();
			Player.Frame();
			Player.Key(KeyCode.P);
			Assert.Equal(0, Time.timeScale);
			Player.Key(KeyCode.P);
			Assert.Equal(1, Time.timeScale);
			Player.Key(KeyCode.F);
			Player.Key(KeyCode.F);
			Assert.True(File.Exists(Path.Combine(folder, "Screenshot1.png")));
			Assert.True(File.Exists(Path.Combine(folder, "Screenshot2.png")));
			// Two shots produced files 1 and 2, and the Screen counter holds 3.
			Assert.Equal(3, PlayerPrefs.GetInt("Screen"));
		}
		finally
		{
			Directory.SetCurrentDirectory(before);
		}
	}

	[Fact]
	public void TiltMovesBySensitivity()
	{
		Slider1 slider = Make("Slider").AddComponent<Slider1>();
		PlayerPrefs.SetInt("Sens", 3);
		Player.Acceleration(new Vector3(0.5f, 0, 0));
		Player.Frame();
		// A sensitivity of 3 with tilt 0.5 gives x = 1.5.
		Assert.Equal(1.5f, slider.transform.position.x, 4);
		PlayerPrefs.SetInt("Sens", -4);
		Player.Acceleration(new Vector3(0.5f, 0, 0));
		Player.Frame();
		// With a sensitivity of -4 and the same tilt, the slider ends at 1.625.
		Assert.Equal(1.625f, slider.transform.position.x, 4);
	}

	[Fact]
	public void MoversMoveTurnTintAndStop()
	{
		GameObject girl = Make("Girl", "Girl"), end = Make("End");
		end.transform.position = new Vector3(0, 0, 1);
		girl.AddComponent<MoveGirl>().EndPointGirl1 = end;
		GameObject car = Make("Car");
		CarTranslate drive = car.AddComponent<CarTranslate>();
		GameObject tyre = Make("Tyre");
		tyre.transform.parent = car.transform;
		drive.Tyre1 = tyre.AddComponent<TyreRotate>();
		drive.Tyre2 = drive.Tyre3 = drive.Tyre4 = drive.Tyre1;
		GameObject spinner = Make("Spinner");
		spinner.AddComponent<rotator>();
		GameObject glow = Make("Glow");
		glow.AddComponent<Renderer>();
		changecolor tint = glow.AddComponent<changecolor>();
		tint.colorStart = Color.red;
		tint.colorEnd = Color.green;
		GameObject shrink = Make("Shrink");
		Make("Zoom").AddComponent<Zoom>().tex = shrink;
		Player.Frame();
		// Walk is "True" while the girl moves and becomes "False" once she reaches End and is
		// deactivated.
		Assert.Equal("True", PlayerPrefs.GetString("Walk"));
		Assert.True(shrink.transform.localScale.x < 1);
		Player.Wait(0.5f);
		Assert.InRange(girl.transform.position.z, 0.99f, 1);
		Assert.Equal("False", PlayerPrefs.GetString("Walk"));
		Assert.False(girl.activeSelf);
		// Elapsed time is the first frame plus the wait, 0.52 s. The spinner has turned 10.4
		// degrees, and the tint is at 0.52 / 2 = 0.26 of its way.
		Assert.Equal(10.4f, spinner.transform.eulerAngles.y, 1);
		Assert.Equal(Color.Lerp(Color.red, Color.green, 0.26f).g, glow.renderer.material.color.g, 2);
		// The tint reaches the end colour at the duration, 2 s.
		Player.Wait(1.48f);
		Assert.Equal(Color.green.g, glow.renderer.material.color.g, 2);
		// Elapsed time is now 59.92 s, and the tyres are still turning. One more second stops the
		// car near z = 300, and it stays there.
		Player.Wait(57.92f);
		Assert.True(drive.Tyre1.enabled);
		Player.Wait(1);
		Assert.False(drive.Tyre1.enabled);
		float stopAt = car.transform.position.z;
		Assert.InRange(stopAt, 299.8f, 300.2f);
		Player.Wait(1);
		Assert.Equal(stopAt, car.transform.position.z);
	}

	[Fact]
	public void JoinsWithTheDelimiterBetweenElementsOnly()
	{
		Assert.Equal("1, 2, 3", new[] { 1, 2, 3 }.ToFormattedString(", "));
		// A single element gets no delimiter, and an empty array gives an empty string.
		Assert.Equal("a", new[] { "a" }.ToFormattedString(","));
		Assert.Equal("", new string[0].ToFormattedString(","));
	}
}
