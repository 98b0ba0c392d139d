/*
 * Tests the racing scenes by driving the UnityHost player. Race builds a track of four tagged
 * checkpoints at z = 10 to 40, a two-point waypoint chain, a finish line, the player's car and
 * three AI cars, all wired to one CalcPosition and one finish component, then runs a first frame.
 * Each test then fires triggers, frames and waits, and asserts on component fields, PlayerPrefs
 * and drawn labels. Cross depends on Body having made a child named after the car. The later tests
 * build lone components such as AI helpers, the camera, brakes and sparks without calling Race.
 */
using System.Linq;
using UnityEngine;
using UnityHost;
using Xunit;

public class RaceTests : GameTest
{
	/// <summary>
	/// Race assigns these fields; in tests that never call Race they stay null.
	/// </summary>
	finish finishLine;
	CalcPosition calc;
	CarPosition player;
	CarControl control;

	/// <summary>
	/// Tests and Race find each checkpoint with GameObject.Find by its name "Point" + n.
	/// </summary>
	GameObject Point(int n, float z)
	{
		GameObject p = Make("Point" + n, "CheckPoint");
		p.transform.position = new Vector3(0, 0, z);
		return p;
	}

	/// <summary>A track with checkpoints every 10 units, the player's car and three AI cars.</summary>
	void Race(int laps)
	{
		// The prefs are written before any component is added; Race(0) is the no-lap case.
		PlayerPrefs.SetInt("Laps", laps);
		PlayerPrefs.SetInt("Tracks", 1);
		// n = 0..3 gives Point0..Point3 at z = 10, 20, 30, 40.
		for (int n = 0; n < 4; n++) Point(n, 10 * n + 10);
		// These waypoints, at z = 100 and 200, lie beyond every checkpoint.
		Chain(new Vector3(0, 0, 100), new Vector3(0, 0, 200));
		GameObject line = Make("Finish");
		line.AddComponent<BoxCollider>();
		finishLine = line.AddComponent<finish>();
		finishLine.MenuSkin = Skin(10);
		GameObject car = Make("Car", "Player");
		Body(car);
		control = car.AddComponent<CarControl>();
		player = car.AddComponent<CarPosition>();
		player.checkPointFlag = new bool[18];
		player.finishScript = finishLine;
		// The player starts aiming at Point0, and each AI position below copies this same object.
		player.ChkPoint = GameObject.Find("Point0");
		finishLine.CarCtrl = new[] { control };
		calc = Make("Position").AddComponent<CalcPosition>();
		calc.CarPos = new[] { player };
		calc.FinishScript = finishLine;
		// Each AI helper makes a car tagged with its own name, adds the position component, and
		// points it at the shared finish and at Point0.
		calc.AI1Pos = AI<AI1Position>("AI1", p => { p.FinishScript = finishLine; p.ChkPoint = player.ChkPoint; });
		calc.AI2Pos = AI<AI2Position>("AI2", p => { p.FinishScript = finishLine; p.ChkPoint = player.ChkPoint; });
		calc.AI3Pos = AI<AI3Position>("AI3", p => { p.FinishScript = finishLine; p.ChkPoint = player.ChkPoint; });
		finishLine.PosScript = calc;
		// FinishBrakesAnAIPastItsLaps expects the finish to disable and brake these cars once
		// their laps are done.
		finishLine.AI1 = GameObject.Find("AI1").GetComponent<AICarScript>();
		finishLine.AI2 = GameObject.Find("AI2").GetComponent<AICarScript>();
		finishLine.AI3 = GameObject.Find("AI3").GetComponent<AICarScript>();
		// This one frame lets the new components start before the test acts.
		Player.Frame();
	}

	static AICarScript AICar(string name, string tag)
	{
		// The Rigidbody and all four wheel colliders sit on the root object; only the body is a
		// child.
		GameObject g = Make(name, tag);
		Body(g);
		g.AddComponent<Rigidbody>();
		AICarScript ai = g.AddComponent<AICarScript>();
		ai.wheelFL = g.AddComponent<WheelCollider>();
		ai.wheelFR = g.AddComponent<WheelCollider>();
		ai.wheelRL = g.AddComponent<WheelCollider>();
		ai.wheelRR = g.AddComponent<WheelCollider>();
		return ai;
	}

	/// <summary>An untagged child of the car, such as its body, whose collider enters a trigger with the car's.</summary>
	static void Body(GameObject car)
	{
		// The name "<car> body" is what Cross looks up.
		Make(car.name + " body").transform.parent = car.transform;
	}

	/// <summary>The car crosses the finish line: its root collider enters, then its body's.</summary>
	void Cross(GameObject car)
	{
		// A one-lap race is finished by calling Cross twice.
		Player.Trigger(finishLine.gameObject, car);
		Player.Trigger(finishLine.gameObject, GameObject.Find(car.name + " body"));
	}

	static T AI<T>(string name, System.Action<T> setup) where T : Component
	{
		// AICar tags the car with its own name, so AI1 is tagged "AI1".
		T position = AICar(name, name).gameObject.AddComponent<T>();
		setup(position);
		return position;
	}

	/// <summary>Waypoints at the given places, each connected to the next, the first the start.</summary>
	static WayPoint[] Chain(params Vector3[] places)
	{
		GameObject[] points = Objects("WayPoint", places.Length);
		// The waypoints stay inactive while their components are added and linked, so next and
		// isStart are already set when each one is activated again.
		foreach (GameObject p in points) p.SetActive(false);
		WayPoint[] chain = points.Select(p => p.AddComponent<WayPoint>()).ToArray();
		for (int n = 0; n < places.Length; n++)
		{
			points[n].transform.position = places[n];
			if (n > 0) chain[n - 1].next = chain[n];
		}
		// The last waypoint's next stays null, which logs one "not connected" line.
		chain[0].isStart = true;
		foreach (GameObject p in points) p.SetActive(true);
		return chain;
	}

	[Fact]
	public void PlacesFromCheckpointsAndDistance()
	{
		Race(1);
		// Entering Point1 before Point0 leaves i at 0, so checkpoints count only in order.
		Player.Trigger(player.gameObject, GameObject.Find("Point1"));
		Assert.Equal(0, player.i);
		Player.Trigger(player.gameObject, GameObject.Find("Point0"));
		Assert.Equal(1, player.i);
		// At z = 19 the player is 1 unit short of Point1 at z = 20.
		player.transform.position = new Vector3(0, 0, 19);
		GameObject ai2 = GameObject.Find("AI2"), ai3 = GameObject.Find("AI3");
		// AI counts are read halved: one entry at Point0 leaves AI2 on checkpoint 0, and the
		// second entry below completes it.
		Player.Trigger(ai2, GameObject.Find("Point0"));
		Assert.Equal(0, calc.AI2Pos.i / 2);
		Player.Trigger(ai2, GameObject.Find("Point0"));
		ai2.transform.position = new Vector3(0, 0, 15);
		// Each of n = 0..3 gives n / 2 = 0, 0, 1, 1, so AI3 enters Point0 and Point1 twice each
		// and is one checkpoint ahead.
		for (int n = 0; n < 4; n++) Player.Trigger(ai3, GameObject.Find("Point" + (n / 2)));
		Player.Frame();
		// AI3 leads. The player and AI2 have one checkpoint each, and the player, 1 unit from
		// Point1, beats AI2 at 5 units, so the player ranks 2nd.
		Assert.Equal(2, calc.position);
		Shown("Label \"2/4\"");
		Shown("Label \"1/2\"");
		// At 0.5 units from Point1, AI2 is now closer than the player, who drops to 3/4.
		ai2.transform.position = new Vector3(0, 0, 19.5f);
		Player.Frame();
		Player.Frame();
		Shown("Label \"3/4\"");
		// AI1, a lap ahead on a lower checkpoint, ranks ahead too.
		Player.Trigger(finishLine.gameObject, GameObject.Find("AI1"));
		Player.Frame();
		Shown("Label \"4/4\"");
		// The first crossing moves the lap label to 2/2; the second ends the race, after which no
		// place label is drawn.
		Cross(player.gameObject);
		Player.Frame();
		Shown("Label \"2/2\"");
		Cross(player.gameObject);
		Player.Frame();
		Assert.False(Drawn("/4\""));
	}

	[Fact]
	public void RaceHudShowsTheTimeWithoutLaps()
	{
		Race(0);
		// With zero laps the HUD shows elapsed time, so 61 s reads 1:01.
		Player.Wait(61);
		Shown("Label \"1:01\"");
	}

	[Fact]
	public void FinishPaysThePlaceOnceAndStoresTheBestTime()
	{
		Race(1);
		GameObject ai1 = GameObject.Find("AI1");
		ai1.transform.position = new Vector3(0, 0, 5);
		player.transform.position = new Vector3(0, 0, 2);
		// 70.5 s of race time gives the 1:10 that is stored and drawn below.
		Player.Wait(70.5f);
		// AI1 finishes first; the player crosses on the same checkpoint, farther from the next.
		for (int n = 0; n < 2; n++) Cross(ai1);
		for (int n = 0; n < 2; n++) Cross(player.gameObject);
		// The player's second crossing ends the race, and the next frame sets GameOver to 1 and
		// brakes fully.
		Assert.True(finishLine.CarEnd);
		Player.Frame();
		Assert.Equal(1, PlayerPrefs.GetInt("GameOver"));
		Assert.Equal(1, control.brakeInput);
		// GameOver is reset here so the later check shows it is not set to 1 again while the
		// results wait.
		PlayerPrefs.SetInt("GameOver", 0);
		// The player's car rolls on past AI1 while the results wait.
		player.transform.position = new Vector3(0, 0, 8);
		// After about 2 s, 1:10 is saved for track 1 because no time was stored before. It is
		// drawn twice, and the place stays 2ND with $500 although the car has rolled past AI1.
		Player.Wait(2.02f);
		Assert.Equal(0, PlayerPrefs.GetInt("GameOver"));
		Assert.Equal("1:10", PlayerPrefs.GetString("T1BestTime"));
		Assert.Equal(2, Player.Draws.Count(d => d.StartsWith("Label \"1:10\"")));
		Shown("Label \"2ND\"");
		Shown("Label \"$500\"");
		Assert.False(control.enabled);
		Player.Wait(1);
		// AvailCash holds the $500 prize, counted from 0 in the cleared prefs.
		Assert.Equal(500, PlayerPrefs.GetInt("AvailCash"));
		// Style 9 of the finish skin loads level 1.
		ClickOn("[9]");
		Assert.Equal(1, Application.loadedLevel);
	}

	[Fact]
	public void FinishKeepsABetterStoredTimeAndRetryReloads()
	{
		// The stored 0:50 (50 s) beats this run's 60.5 s, so T1BestTime keeps 0:50 while 1:00 is
		// still drawn.
		PlayerPrefs.SetString("BestTime", "9:00");
		PlayerPrefs.SetFloat("T1BestTimer", 50);
		PlayerPrefs.SetString("T1BestTime", "0:50");
		Race(1);
		Player.Wait(60.5f);
		for (int n = 0; n < 2; n++) Cross(player.gameObject);
		Player.Wait(2.1f);
		Assert.Equal("0:50", PlayerPrefs.GetString("T1BestTime"));
		Shown("Label \"1:00\"");
		// In a second race after level 9 loads, style 8 reloads level 9 and timeScale is back at
		// 1.
		Player.LoadLevel(9);
		Race(1);
		for (int n = 0; n < 2; n++) Cross(player.gameObject);
		Player.Wait(2.1f);
		ClickOn("[8]");
		Assert.Equal(9, Application.loadedLevel);
		Assert.Equal(1, Time.timeScale);
	}

	[Fact]
	public void CheckpointsCountAgainOnEveryLap()
	{
		Race(1);
		GameObject ai1 = GameObject.Find("AI1");
		// Three laps of a one-lap race check that every finish crossing resets the counts, so all
		// four points count again on each lap.
		for (int lap = 1; lap <= 3; lap++)
		{
			for (int n = 0; n < 4; n++)
			{
				Player.Trigger(player.gameObject, GameObject.Find("Point" + n));
				// AI1 enters each point twice, since AI counts take two entries per checkpoint.
				Player.Trigger(ai1, GameObject.Find("Point" + n));
				Player.Trigger(ai1, GameObject.Find("Point" + n));
			}
			Player.Frame();
			// Past the last point the finish line is the next one to reach.
			Assert.Equal(4, player.i);
			Assert.Same(finishLine.gameObject, player.ChkPoint);
			Assert.Same(finishLine.gameObject, calc.AI1Pos.ChkPoint);
			// A single root entry at the finish resets both counters to 0 and sends the player
			// back to Point0.
			Player.Trigger(finishLine.gameObject, player.gameObject);
			Player.Trigger(finishLine.gameObject, ai1);
			Player.Frame();
			Assert.Equal(0, player.i);
			Assert.Equal(0, calc.AI1Pos.i);
			Assert.Equal("Point0", player.ChkPoint.name);
		}
		Assert.False(Logged("Exception"));
	}

	[Fact]
	public void FinishBrakesAnAIPastItsLaps()
	{
		Race(1);
		GameObject ai1 = GameObject.Find("AI1");
		// Cars of one collider each: each car's own crossing ends its race. The player's first
		// lap leaves AI1 running, and AI1's second crossing does not end the player's race.
		Player.Trigger(finishLine.gameObject, ai1);
		Player.Trigger(finishLine.gameObject, player.gameObject);
		Assert.True(finishLine.AI1.enabled);
		Player.Trigger(finishLine.gameObject, ai1);
		Assert.False(finishLine.CarEnd);
		// AI1's second crossing passes its one lap: it is disabled, a rear wheel brakes at 50 and
		// a front wheel steers 45, while AI2 stays enabled.
		Assert.False(finishLine.AI1.enabled);
		Assert.Equal(50, finishLine.AI1.wheelRR.brakeTorque);
		Assert.Equal(45, finishLine.AI1.wheelFL.steerAngle);
		Assert.True(finishLine.AI2.enabled);
		Player.Trigger(finishLine.gameObject, player.gameObject);
		Assert.True(finishLine.CarEnd);
	}

	[Fact]
	public void AIHelpersBrakeReverseAndSwap()
	{
		Chain(new Vector3(0, 0, 100), new Vector3(0, 0, 200));
		AICarScript ai = AICar("AICar", "AI");
		GameObject car = ai.gameObject;
		car.rigidbody.velocity = new Vector3(0, 0, 10);
		AIBrakeSector sector = Make("Sector").AddComponent<AIBrakeSector>();
		sector.maxBreakTorque = 300;
		sector.minCarSpeed = 30;
		Player.Frame();
		// Speed is read in km/h: 10 m/s × 3.6 = 36.
		Assert.Equal(36, ai.currentSpeed, 3);
		// At 36, above minCarSpeed 30, staying in the sector applies the full 300; at 5 m/s (18)
		// the torque is 0.
		Player.TriggerStay(sector.gameObject, car);
		Assert.Equal(300, ai.wheelRR.brakeTorque);
		Assert.True(ai.inSector);
		car.rigidbody.velocity = new Vector3(0, 0, 5);
		Player.Frame();
		Player.TriggerStay(sector.gameObject, car);
		Assert.Equal(0, ai.wheelRL.brakeTorque);
		Player.TriggerStay(sector.gameObject, car);
		// Leaving the sector clears isBreaking.
		Player.TriggerExit(sector.gameObject, car);
		Assert.False(ai.isBreaking);

		// Held still while driving forward, the car stops after 3 s; TrafficCarAI_2 backs it up 3 s later.
		car.AddComponent<TrafficCarAI_2>().carAI = ai;
		car.rigidbody.velocity = Vector3.zero;
		// The 2.9 s and 0.2 s waits bracket the 3 s threshold on either side.
		Player.Wait(2.9f);
		Assert.False(ai.stop);
		Player.Wait(0.2f);
		Assert.True(ai.stop);
		Assert.Equal(0, ai.wheelRL.motorTorque);
		Player.Wait(2.9f);
		Assert.False(ai.reversing);
		Player.Wait(0.2f);
		Assert.True(ai.reversing);
		Assert.Equal(-100, ai.wheelRR.motorTorque);
		// Reversing lasts 3 s, after which the car is stopped again.
		Player.Wait(3);
		Assert.True(ai.stop);
		Assert.False(ai.reversing);
		// Free again, the car drives off and moves.
		car.rigidbody.velocity = new Vector3(0, 0, 5);
		Player.Wait(5);
		Assert.False(ai.stop);
		Assert.Equal(100, ai.wheelRL.motorTorque);

		BarrierCollider barrier = Make("Gate").AddComponent<BarrierCollider>();
		barrier.barrier = Make("Barrier");
		barrier.barrier1 = Make("Barrier1");
		barrier.barrier1.SetActive(false);
		barrier.CheckPoints = Make("CheckPoints");
		barrier.ChkPoints7 = Make("ChkPoints7");
		barrier.ChkPoints8 = Make("ChkPoints8");
		// Entering the gate swaps barrier for barrier1 and hides ChkPoints8.
		Player.Trigger(barrier.gameObject, car);
		Assert.False(barrier.barrier.activeSelf);
		Assert.True(barrier.barrier1.activeSelf);
		Assert.False(barrier.ChkPoints8.activeSelf);

		AICarDetector detector = Make("Detector").AddComponent<AICarDetector>();
		detector.thisRight = true;
		detector.thisLeft = true;
		// When both flags start set, one frame keeps thisRight and clears thisLeft.
		Player.Frame();
		Assert.True(detector.thisRight);
		Assert.False(detector.thisLeft);

		Counter counter = Make("Counter").AddComponent<Counter>();
		counter.Car = Make("PlayerCar").AddComponent<CarControl>();
		counter.Car.enabled = false;
		// One frame of Counter re-enables the disabled CarControl.
		Player.Frame();
		Assert.True(counter.Car.enabled);
	}

	[Fact]
	public void RaceCameraViewsButtonsAndReverse()
	{
		// These are twelve 90-pixel buttons spaced 100 px apart from x = 0, so clicks at x = 45,
		// 345 and 945 hit the centres of Camera, Emp_Top_button and Emp_back_button.
		string[] names = { "Camera", "Emp_Rev_button", "green_Rev_button", "Emp_Top_button", "green_Top_button", "Emp_right_button",
			"green_right_button", "Emp_left_button", "green_left_button", "Emp_back_button", "green_back_button", "Camera_BG_button" };
		GameObject prefab = new GameObject("Buttons");
		for (int n = 0; n < names.Length; n++) Button(names[n], 100 * n, 0, 90, 90).transform.parent = prefab.transform;
		Player.Register("Buttons", prefab);
		GameObject car = Make("truck", "Player");
		car.AddComponent<Rigidbody>();
		car.AddComponent<CanControlScript>();
		Make("Game").AddComponent<GameController>().autoStart = true;
		GameObject cam = Make("Main Camera");
		CarCameraScript view = cam.AddComponent<CarCameraScript>();
		view.BusView = car.transform;
		view.car = car.transform;
		view.firstCamDistance = 10;
		Player.Wait(3.1f);
		// No view button is drawn before the Camera button is tapped.
		Assert.DoesNotContain(Player.Draws, d => d.StartsWith("GUITexture Emp_Top_button"));
		Player.Click(45, 675);
		Player.Frame();
		Assert.Contains(Player.Draws, d => d.StartsWith("GUITexture Emp_Top_button"));
		Player.Wait(1);
		Player.Click(45, 675);
		// A second tap a second later leaves the view buttons shown.
		Assert.Contains(Player.Draws, d => d.StartsWith("GUITexture Emp_Top_button"));
		// Emp_Top_button sets CamPos 0 and turns its button green, and the camera settles 39 to 40
		// units high.
		Player.Click(345, 675);
		Player.Frame();
		Assert.Equal(0, view.CamPos);
		Assert.Contains(Player.Draws, d => d.StartsWith("GUITexture green_Top_button"));
		Assert.DoesNotContain(Player.Draws, d => d.StartsWith("GUITexture Emp_Top_button"));
		Player.Wait(5);
		Assert.InRange(cam.transform.position.y, 39, 40);
		// Emp_back_button sets CamPos 1, and the camera settles near z = -20.
		Player.Click(945, 675);
		Player.Wait(5);
		Assert.Equal(1, view.CamPos);
		Assert.InRange(cam.transform.position.z, -21, -19);
		// When the car moves backwards the camera swings to about z = +20 and the green reverse
		// button is drawn.
		car.rigidbody.velocity = new Vector3(0, 0, -5);
		Player.Wait(5);
		Assert.InRange(cam.transform.position.z, 19, 21);
		Assert.Contains(Player.Draws, d => d.StartsWith("GUITexture green_Rev_button"));
		Assert.False(Logged("Exception"));
	}

	[Fact]
	public void BrakeButtonAndKeyBrakeTheCar()
	{
		GameObject car = Make("Car");
		CarControleScript control = car.AddComponent<CarControleScript>();
		car.AddComponent<CarControleNitro>();
		GameObject hud = Make("Hud");
		hud.transform.parent = car.transform;
		hud.AddComponent<TochScript>().buttonBrake = new Rect(0, 600, 100, 100);
		Player.Frame();
		Player.Key(KeyCode.Y);
		Assert.True(control.braked);
		// braked is cleared between the two so the tap on Brake is checked on its own.
		control.braked = false;
		ClickOn("\"Brake\"");
		Assert.True(control.braked);
	}

	[Fact]
	public void EachContactSpawnsASparkAndASound()
	{
		GameObject spark = Make("Spark"), sound = Make("Crash");
		Player.Register("spark", spark);
		Player.Register("crash", sound);
		GameObject car = Make("Car");
		SparkCollision sparks = car.AddComponent<SparkCollision>();
		sparks.Sparks = spark;
		sparks.CollisionSound = sound;
		// Two contact points log a Spark each, and the crash sound is placed at the first.
		Player.Collide(car, Make("Wall"), new Vector3(1, 0, 0), new Vector3(2, 0, 0));
		Assert.NotNull(GameObject.Find("Spark(Clone)"));
		Assert.Equal(new Vector3(1, 0, 0), GameObject.Find("Crash(Clone)").transform.position);
		Assert.Equal(2, Player.LogLines.Count(l => l == "Spark"));
	}

	[Fact]
	public void AICarFollowsWaypointsHandedOnWithinSixUnits()
	{
		WayPoint[] chain = Chain(new Vector3(10, 0, 10), new Vector3(0, 0, 40));
		Assert.Same(chain[0], WayPoint.start);
		// The chain's last point has no next, which gives the single "not connected" line.
		Assert.Equal(1, Player.LogLines.Count(l => l.Contains("not connected")));
		AICarScript ai = AICar("AI1", "AI");
		Player.Frame();
		// From the origin toward (10, 0, 10), the sideways part of the unit direction is √0.5,
		// times 30 ≈ 21.21.
		Assert.Equal(30 * System.Math.Sqrt(0.5), ai.wheelFL.steerAngle, 3);
		Assert.Equal(100, ai.wheelRR.motorTorque);
		// At z = 4 the waypoint is straight ahead 6 units away, so steering is 0. At 4.1 it is 5.9
		// away, within six, so the car turns toward (0, 0, 40) on its left.
		ai.transform.position = new Vector3(10, 0, 4);
		Player.Frame();
		Assert.Equal(0, ai.wheelFR.steerAngle, 3);
		ai.transform.position = new Vector3(10, 0, 4.1f);
		Player.Frame();
		Assert.True(ai.wheelFR.steerAngle < 0);
		// The next point is now the car's waypoint, whose aim is straight ahead from here.
		ai.transform.position = new Vector3(0, 0, 10);
		Player.Frame();
		Assert.Equal(0, ai.wheelFL.steerAngle, 3);
	}
}
