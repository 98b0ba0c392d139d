/*
 * Plays the police missions by colliding the player's car with tagged objects. It checks what the
 * mission scripts show and hide, save in PlayerPrefs and draw. The mission scripts get no
 * references here, so every object is made with the tag they are tested against. The first test
 * walks CriminalPick from pickup through arrest to the drop and the win. The theory runs the
 * four-criminal flow for both CriminalPick2 and CriminalPick4. The last test checks
 * DollarsReduction's crash fines, then CoinMovement's coins after each CriminalPick1 drop.
 */
using System.Linq;
using UnityEngine;
using UnityHost;
using Xunit;

public class PoliceTests : GameTest
{
	[Fact]
	public void MissionPicksAndDropsTheCriminal()
	{
		// The win adds 50, so 100 becomes 150.
		PlayerPrefs.SetInt("Dollars", 100);
		GameObject criminal = Make("Criminal", "Criminal");
		criminal.AddComponent<Animation>();
		GameObject criminal1 = Make("Criminal1", "Criminal1");
		GameObject pickup = Make("Pickup", "Majic"), drop = Make("Drop", "Majic1");
		GameObject audience = Make("Audience", "SetAudiance");
		GameObject police2 = Make("Police2", "PoliceCar2"), police3 = Make("Police3", "PoliceCar3");
		police2.transform.position = new Vector3(10, 0, 0);
		police3.transform.position = new Vector3(0, 0, 200);
		PoliceCarAI1 near = police2.AddComponent<PoliceCarAI1>();
		police3.AddComponent<PoliceCarAI>();
		GameObject cam = Make("Camera", "MainCamera");
		cam.AddComponent<Camera>();
		Make("Navigator", "Navigator");
		GameObject player = Make("PlayerCar", "Player");
		CriminalPick mission = player.AddComponent<CriminalPick>();
		Player.Frame();
		Assert.Equal(0, PlayerPrefs.GetInt("Counter"));
		Assert.Equal("False", PlayerPrefs.GetString("Arrested"));
		Assert.False(criminal1.activeSelf || audience.activeSelf || drop.activeSelf || police2.activeSelf);
		// At pickup the criminal is taken, the audience and both police cars appear, and the view
		// widens to 80. A second later the drop point opens and the view is back at 40.
		Player.Collide(player, pickup);
		Assert.False(criminal.activeSelf);
		Assert.True(audience.activeSelf && police2.activeSelf && police3.activeSelf);
		Assert.Equal(80, Camera.main.fieldOfView);
		Player.Wait(1);
		Assert.Equal(1, PlayerPrefs.GetInt("Counter"));
		Assert.True(drop.activeSelf);
		Assert.Equal(40, Camera.main.fieldOfView);
		Player.Wait(1.1f);
		// By 2.1 s police3 has moved in from z 200. police2, at x 10, has turned to yaw 270,
		// facing −x toward the origin.
		Assert.InRange(police3.transform.position.z, 190, 199.9f);
		Assert.InRange(police2.transform.eulerAngles.y, 269, 271);
		// Touching a police car counts as the arrest.
		Player.Collide(player, police2);
		Assert.Equal("True", PlayerPrefs.GetString("Arrested"));
		Player.Collide(player, drop);
		Assert.True(criminal1.activeSelf);
		Assert.False(audience.activeSelf);
		Assert.Equal("True", PlayerPrefs.GetString("AudianceDropped"));
		// The win comes 3 s after the drop: timeScale is still 1 at 2.9 s and is 0 by 3.1 s.
		Player.Wait(2.9f);
		Assert.Equal(1, Time.timeScale);
		Player.Wait(0.2f);
		Assert.Equal(0, Time.timeScale);
		Assert.Equal("True", PlayerPrefs.GetString("LevelComplete"));
		Assert.Equal(150, PlayerPrefs.GetInt("Dollars"));
		Shown("Texture gamewinbg");
		// FindWithTag gives null once the Navigator is gone, and Unity's Object-to-bool conversion
		// turns that into false.
		Assert.False(GameObject.FindWithTag("Navigator"));
	}

	[Theory]
	[InlineData(typeof(CriminalPick2))]
	[InlineData(typeof(CriminalPick4))]
	public void EachCriminalShowsInTurnAndReactsWhenHit(System.Type mission)
	{
		GameObject[] criminals = new[] { "Criminal", "Criminal1", "Criminal2", "Criminal3" }.Select(tag => Make(tag, tag)).ToArray();
		foreach (GameObject c in criminals) { c.AddComponent<Animation>(); c.AddComponent<BoxCollider>(); }
		GameObject[] points = new[] { "Majic", "Majic1", "Majic2", "Majic3" }.Select(tag => Make(tag, tag)).ToArray();
		// These tagged objects are made only so the mission finds them, and none of them is
		// checked.
		foreach (string tag in new[] { "SetAudiance", "SetAudiance1", "SetAudiance2", "Navigator", "Max" }) Make(tag, tag);
		GameObject police1 = Make("Police1", "PoliceCar1");
		police1.AddComponent<PoliceCarAI2>();
		Make("Police2", "PoliceCar2").AddComponent<PoliceCarAI1>();
		Make("Police3", "PoliceCar3").AddComponent<PoliceCarAI>();
		Make("Camera", "MainCamera").AddComponent<Camera>();
		GameObject player = Make("PlayerCar", "Player");
		player.AddComponent(mission);
		Player.Frame();
		Player.Collide(player, points[0]);
		Player.Wait(1);
		Player.Collide(player, points[1]);
		Player.Wait(1);
		// The criminal hit is the one that falls and loses its collider.
		Player.Collide(player, criminals[2]);
		Assert.True(Logged("Animation.Play death on Criminal2"));
		Player.Wait(1.6f);
		Assert.False(criminals[2].collider.enabled);
		Assert.True(criminals[0].collider.enabled);
		// Majic2 brings out the last criminal and police1, whose arrest is checked as in the first
		// test.
		Player.Collide(player, points[2]);
		Assert.True(criminals[3].activeSelf);
		Assert.True(police1.activeSelf);
		Player.Collide(player, police1);
		Assert.Equal("True", PlayerPrefs.GetString("Arrested"));
	}

	[Fact]
	public void FinesForCrashesAndCoinsAfterEachDrop()
	{
		PlayerPrefs.SetInt("Dollars", 20);
		GameObject car = Make("Car");
		DollarsReduction fines = car.AddComponent<DollarsReduction>();
		fines.CrashSound = Make("Crash");
		fines.MenuSkin = Skin(20);
		Player.Frame();
		// A hit on an untagged object costs nothing. Only the Collision tag brings the 5-dollar
		// fine.
		Player.Collide(car, Make("Road"));
		Assert.Equal(20, PlayerPrefs.GetInt("Dollars"));
		Player.Collide(car, Make("Lamp", "Collision"));
		Assert.Equal(15, PlayerPrefs.GetInt("Dollars"));
		Assert.True(fines.CrashSound.activeSelf);
		Player.Frame();
		// The -5$ label is drawn differently 0.5 s later, so the first draw line holding it
		// changes.
		string first = Player.Draws.First(d => d.Contains("\"-5$\""));
		Player.Wait(0.5f);
		Assert.NotEqual(first, Player.Draws.First(d => d.Contains("\"-5$\"")));
		// Each crash costs the same, however often the frame is drawn.
		Assert.Equal(999, PlayerPrefs.GetFloat("CarHealth"));
		Assert.Equal(1, PlayerPrefs.GetInt("min_coll"));
		// By 1.1 s after the crash the sound object is off and the label is gone.
		Player.Wait(0.6f);
		Assert.False(fines.CrashSound.activeSelf);
		Assert.False(Drawn("-5$"));

		GameObject coin = Make("Coin");
		// Clones of the prefab named Coin come out as Coin(Clone), the name Unity gives an
		// instantiated copy, and that name is what the counts match.
		Player.Register("coin", coin);
		CoinMovement coins = Make("Coins").AddComponent<CoinMovement>();
		coins.CoinsPrefab = coin;
		coins.CoinsPosition = Make("CoinSpot");
		foreach (string tag in new[] { "Criminal", "Criminal1", "Criminal2", "Criminal3", "SetAudiance", "SetAudiance1", "Navigator" }) Make(tag, tag);
		GameObject[] points = new[] { "Majic", "Majic1", "Majic2", "Majic3" }.Select(tag => Make(tag, tag)).ToArray();
		Make("Police2", "PoliceCar2").AddComponent<PoliceCarAI1>();
		Make("Police3", "PoliceCar3").AddComponent<PoliceCarAI>();
		Make("Camera", "MainCamera").AddComponent<Camera>();
		GameObject player = Make("PlayerCar", "Player");
		player.AddComponent<CriminalPick1>();
		Player.Frame();
		// Each drop (Majic1, then Majic3) spawns coins for 2 s, each gone 3 s later.
		for (int drop = 1; drop <= 3; drop += 2)
		{
			Player.Collide(player, points[drop - 1]);
			Player.Wait(1);
			Player.Collide(player, points[drop]);
			Player.Wait(2.5f);
			Assert.InRange(Player.Objects.Count(g => g.name == "Coin(Clone)"), 6, 7);
			if (drop == 3) break;
			Player.Wait(3);
			Assert.DoesNotContain(Player.Objects, g => g.name == "Coin(Clone)");
		}
	}
}
