/*
 * Drives the truck, car and trailer scripts of the cargo levels through the Player host. It checks
 * what those scripts leave behind: PlayerPrefs keys, GUI text drawn each frame, log lines and
 * object state. Truck, Car, ButtonsPrefab and CargoLevel build the scene pieces, and every test
 * that calls LoadLevel sets Player.Loader first, because that is what builds the level's objects.
 * Time moves through Player.Frame and Player.Wait, so each timed check counts from the call that
 * began that step. Several scripts pass stages to each other only through PlayerPrefs flags such
 * as park, Counter_arrow and followw, which some tests set by hand.
 */
using System.Linq;
using UnityEngine;
using UnityHost;
using Xunit;

public class CargoTests : GameTest
{
	/// <summary>
	/// The player's truck is tagged Player and driven by CanControlScript, whose GoalTimer,
	/// allowPause and level_complete the tests reach through GetComponent. Its rigidbody is what
	/// the parking zones freeze. Its AudioSource is where checkpoint sounds are played.
	/// </summary>
	static GameObject Truck()
	{
		GameObject truck = Make("truck", "Player");
		truck.AddComponent<Rigidbody>();
		truck.AddComponent<BoxCollider>();
		truck.AddComponent<AudioSource>();
		truck.AddComponent<CanControlScript>();
		return truck;
	}

	/// <summary>
	/// A car driven by CanControlScript1. Name and tag are passed in so the trailer-level test can
	/// use it as the player's vehicle, named truck and tagged Player.
	/// </summary>
	static GameObject Car(string name, string tag)
	{
		GameObject car = Make(name, tag);
		car.AddComponent<Rigidbody>();
		car.AddComponent<BoxCollider>();
		car.AddComponent<CanControlScript1>();
		return car;
	}

	/// <summary>The "Buttons" prefab that check_follow reads its camera button from.</summary>
	static void ButtonsPrefab()
	{
		GameObject prefab = Make("Buttons");
		// The Camera button becomes a child of the object registered as Buttons, so it comes along
		// with that prefab.
		Button("Camera", 0, 0, 10, 10).transform.parent = prefab.transform;
		Player.Register("Buttons", prefab);
	}

	/// <summary>A cargo level as the loader builds it: the truck, the car, the parking zone and the controller.</summary>
	static void CargoLevel(int level)
	{
		// Level 1 is the level the game returns to after a clear, and it gets no objects here.
		if (level == 1) return;
		Truck();
		Car("Car", "Car");
		GameObject zone = Make("Destination");
		zone.AddComponent<AudioSource>();
		zone.AddComponent<FinalDestination>();
		// Level setup hands goalTimer on to the truck's GoalTimer, and reverseParking brings up
		// the REVERSE PARKING notice.
		GameController game = Make("Game").AddComponent<GameController>();
		game.goalTimer = 90;
		game.autoStart = true;
		game.reverseParking = true;
	}

	[Fact]
	public void LevelSetupWarningsAndCompletionInOneSession()
	{
		// Starting from 4 shows that each level load adds exactly one: 5 after this load and 6
		// after the second.
		PlayerPrefs.SetInt("LevelsPlayed", 4);
		Player.Loader = CargoLevel;
		Player.LoadLevel(4);
		Player.Frame();
		Assert.Equal(5, PlayerPrefs.GetInt("LevelsPlayed"));
		Assert.Equal(500, PlayerPrefs.GetInt("DrawDistance"));
		GameObject truck = GameObject.Find("truck");
		CanControlScript control = truck.GetComponent<CanControlScript>();
		Assert.Equal(90, control.GoalTimer);
		Assert.True(control.allowSeatBelt && control.allowPause);
		Shown("\"REVERSE PARKING\"");
		Player.Wait(3);
		Assert.False(Drawn("\"REVERSE PARKING\""));
		// Each warning follows from a single flag on the truck controller and appears on the next
		// frame.
		control.trafficLightCrossed = true;
		Player.Frame();
		Shown("\"RED LIGHT MEANS STOP\"");
		control.offRoad = true;
		Player.Frame();
		Shown("\"STAY ON THE ROAD\"");
		// Parked: GameController completes the level once it is reached; FinalDestination's own
		// clear 1.5 s later changes nothing, and 3 s on the game goes back to the menu.
		Player.Trigger(GameObject.Find("Destination"), truck);
		// By 2.02 s the two-second parking count has ended, and level 4 counts as cleared level 1.
		// The game is still on level 4 at about 4.5 s and is back on level 1 by 5.02 s, 3 s after
		// the clear.
		Player.Wait(2.02f);
		Assert.Equal(1, PlayerPrefs.GetInt("level_cleared"));
		Assert.Equal(1, PlayerPrefs.GetInt("LevelClear"));
		// Reset by hand so the check 2.5 s later can see whether anything completes the level a
		// second time.
		PlayerPrefs.SetInt("LevelClear", 0);
		Player.Wait(2.5f);
		Assert.Equal(0, PlayerPrefs.GetInt("LevelClear"));
		Assert.Equal(4, Application.loadedLevel);
		Player.Wait(0.5f);
		Assert.Equal(1, Application.loadedLevel);
		// The next level of the session starts afresh.
		Player.LoadLevel(6);
		Player.Frame();
		control = GameObject.Find("truck").GetComponent<CanControlScript>();
		Assert.True(control.allowSeatBelt && control.allowPause);
		Assert.Equal(6, PlayerPrefs.GetInt("LevelsPlayed"));
	}

	[Fact]
	public void TrailerLevelSetupDrivesTheCarController()
	{
		// Here the car is the player's vehicle. GameController1 hands goalTimer and pause to
		// CanControlScript1 rather than to the truck controller, and exposes the vehicle it drives
		// as playerCar.
		Car("truck", "Player");
		GameController1 game = Make("Game").AddComponent<GameController1>();
		game.goalTimer = 30;
		game.autoStart = true;
		Player.Frame();
		CanControlScript1 control = game.playerCar.GetComponent<CanControlScript1>();
		Assert.Equal(30, control.GoalTimer);
		Assert.True(CanControlScript1.started);
		Assert.True(control.allowPause);
		Assert.Equal(1, PlayerPrefs.GetInt("LevelsPlayed"));
	}

	[Fact]
	public void ClearingALevelOpensTheNextOne()
	{
		// This loader builds nothing, so LoadLevel only sets the current level number that
		// level_complete works from.
		Player.Loader = level => { };
		Player.LoadLevel(6);
		// The level numbers map to a cleared count of (level − 2) / 2. Level 6 gives 2 and unlocks
		// level 3, level 4 gives 1, and level 22 gives 10.
		Truck().GetComponent<CanControlScript>().level_complete();
		Assert.Equal(2, PlayerPrefs.GetInt("level_cleared"));
		Assert.Equal("TRUE", PlayerPrefs.GetString("UnlockedLevel3"));
		Assert.Equal(1, PlayerPrefs.GetInt("LevelClear"));
		Player.Wait(3);
		Assert.Equal(1, Application.loadedLevel);
		// Count 10 is the last one: it sets GameComplete and unlocks no level 11.
		Player.LoadLevel(22);
		Car("Car", "Car").GetComponent<CanControlScript1>().level_complete();
		Assert.Equal(10, PlayerPrefs.GetInt("level_cleared"));
		Assert.Equal("TRUE", PlayerPrefs.GetString("GameComplete"));
		Assert.Equal("", PlayerPrefs.GetString("UnlockedLevel11"));
	}

	[Fact]
	public void ReplayingAnEarlierLevelKeepsTheClearedCount()
	{
		// A higher saved count is kept. Clearing level 4 (count 1) leaves 5 in place but still
		// marks level 2 unlocked.
		PlayerPrefs.SetInt("level_cleared", 5);
		Player.Loader = level => { };
		Player.LoadLevel(4);
		Truck().GetComponent<CanControlScript>().level_complete();
		Assert.Equal(5, PlayerPrefs.GetInt("level_cleared"));
		Assert.Equal("TRUE", PlayerPrefs.GetString("UnlockedLevel2"));
	}

	[Fact]
	public void ParkingZonesCountDownAndCompleteOnce()
	{
		Player.Loader = level => { };
		Player.LoadLevel(4);
		GameObject truck = Truck();
		GameObject zone = Make("Parking");
		zone.AddComponent<AudioSource>();
		zone.AddComponent<truck_final_dest>();
		Player.Frame();
		// Entering the truck_final_dest zone sets park at once and fixes the truck in place while
		// the count runs.
		Player.Trigger(zone, truck);
		Assert.Equal(1, PlayerPrefs.GetInt("park"));
		// In Unity, FreezePosition | FreezeRotation is the same set of flags as FreezeAll.
		Assert.Equal(RigidbodyConstraints.FreezePosition | RigidbodyConstraints.FreezeRotation, truck.rigidbody.constraints);
		Player.Wait(0.5f);
		Shown("Label \"2\"");
		// 3.02 s after entry, level 4 counts as cleared. Resetting the key and waiting one more
		// second shows that the zone completes only once and that its label is gone.
		Player.Wait(2.52f);
		Assert.Equal(1, PlayerPrefs.GetInt("level_cleared"));
		PlayerPrefs.SetInt("level_cleared", 0);
		Player.Wait(1);
		Assert.Equal(0, PlayerPrefs.GetInt("level_cleared"));
		Assert.False(Drawn("Label"));
	}

	[Fact]
	public void FinalDestinationCountsTwoSecondsFreezesTheCarAndCompletesOnce()
	{
		Player.Loader = level => { };
		Player.LoadLevel(6);
		GameObject zone = Make("Destination");
		zone.AddComponent<AudioSource>();
		zone.AddComponent<FinalDestination>();
		GameObject car = Car("Car", "Car");
		Player.Frame();
		Player.Trigger(zone, car);
		Assert.Equal(RigidbodyConstraints.FreezeAll, car.rigidbody.constraints);
		Player.Frame();
		Shown("Label \"1\"");
		// The clear lands at 1.5 s, while the label still shows 0 and half a second before reached
		// turns true.
		Player.Wait(1.5f);
		Assert.Equal(2, PlayerPrefs.GetInt("level_cleared"));
		Assert.Equal(1, PlayerPrefs.GetInt("LevelClear"));
		PlayerPrefs.SetInt("LevelClear", 0);
		Shown("Label \"0\"");
		Player.Wait(0.5f);
		Assert.True(FinalDestination.reached);
		Assert.False(Drawn("Label"));
		// The countdown's own clear, 1.5 s after it ends, completes nothing again.
		Player.Wait(1.6f);
		Assert.Equal(0, PlayerPrefs.GetInt("LevelClear"));
	}

	[Fact]
	public void HitchingAndDroppingTheTrailerAfterThreeSeconds()
	{
		// check_follow starts disabled, and only a completed hitch turns it on. Level1Script with
		// GameController supplies the trailer messages.
		ButtonsPrefab();
		GameObject truck = Truck();
		GameObject game = Make("Game");
		game.AddComponent<GameController>();
		game.AddComponent<Level1Script>();
		// The hitch zone is entered by this object tagged traila, not by the truck.
		GameObject hitcher = Make("Hitcher", "traila");
		GameObject trailer = Make("1st Trailer");
		check_follow follow = trailer.AddComponent<check_follow>();
		follow.enabled = false;
		follow.car = follow.BusView = truck.transform;
		follow.firstCamDistance = 3;
		GameObject hitch = Make("Hitch");
		gettraila get = hitch.AddComponent<gettraila>();
		get.scrpt = follow;
		get.trailer = trailer;
		// Truck_Collider starts off and Traila_collider on. A completed hitch swaps them, and a
		// completed drop swaps them back.
		get.Truck_Collider = Make("TruckCollider");
		get.Truck_Collider.SetActive(false);
		get.Traila_collider = Make("TrailaCollider");
		GameObject zone = Make("DropZone");
		drop_trailaa drop = zone.AddComponent<drop_trailaa>();
		drop.scrpt = follow;
		drop.trailer = trailer;
		drop.Truck_Collider = get.Truck_Collider;
		drop.Traila_collider = get.Traila_collider;
		Player.Frame();
		// Hitching needs an unbroken stay in the zone. Leaving at 1.1 s resets park to 0, and 3 s
		// later no Rigidbody has been added to the trailer.
		Player.Trigger(hitch, hitcher);
		Assert.Equal(1, PlayerPrefs.GetInt("park"));
		Player.Wait(1.1f);
		Shown("Label \"1\"");
		Player.TriggerExit(hitch, hitcher);
		Assert.Equal(0, PlayerPrefs.GetInt("park"));
		Player.Wait(3);
		Assert.Null(trailer.rigidbody);
		Player.Trigger(hitch, hitcher);
		// A full 3.02 s stay completes the hitch. The trailer gets a frozen Rigidbody of mass
		// 1000, check_follow is enabled, and Counter_arrow moves the arrows to stage 1.
		Player.Wait(3.02f);
		Assert.True(follow.enabled);
		Assert.Equal(1000, trailer.rigidbody.mass);
		Assert.Equal(RigidbodyConstraints.FreezeAll, trailer.rigidbody.constraints);
		Assert.Equal(1, PlayerPrefs.GetInt("get_traila"));
		Assert.Equal(1, PlayerPrefs.GetInt("Counter_arrow"));
		Assert.True(get.Truck_Collider.activeSelf);
		Assert.False(get.Traila_collider.activeSelf);

		// Dropping takes 3 s in the drop zone in one go; leaving after 1.5 s drops nothing.
		Player.Trigger(zone, truck);
		Player.Wait(1.5f);
		Player.TriggerExit(zone, truck);
		Player.Wait(3);
		Assert.True(follow.enabled);
		Player.Trigger(zone, truck);
		// The label shows 2 at 0.5 s, 1 at 1.5 s and 0 at 2.5 s after entry, and by 3.5 s the
		// trailer has been dropped.
		for (int left = 2; left >= 0; left--)
		{
			Player.Wait(left == 2 ? 0.5f : 1);
			Shown("Label \"" + left + "\"");
		}
		Player.Wait(1);
		Assert.False(follow.enabled);
		Assert.Equal(2, PlayerPrefs.GetInt("Counter_arrow"));
		Assert.Equal(1, PlayerPrefs.GetInt("traila_drop"));
		Assert.Equal(0, PlayerPrefs.GetInt("park"));
		Assert.False(get.Truck_Collider.activeSelf);
		Assert.True(get.Traila_collider.activeSelf);
		Shown("\"Excellent, Now Get Other Trailer \"");
		Vector3 dropped = trailer.transform.position;
		// With check_follow off after the drop, moving the truck 20 units must leave the trailer
		// where it was.
		truck.transform.position += new Vector3(0, 0, 20);
		Player.Wait(1);
		Assert.Equal(dropped, trailer.transform.position);

		// The second trailer's hitch zone signals the park on entry too.
		getnEW_traila next = Make("Hitch2").AddComponent<getnEW_traila>();
		Player.Frame();
		// getnEW_traila reacts to a vehicle tagged truck1, not Player.
		Player.Trigger(next.gameObject, Make("Truck2", "truck1"));
		Assert.Equal(1, PlayerPrefs.GetInt("park"));
	}

	[Fact]
	public void TrailerFollowsAndSpinsWithTheTruck()
	{
		ButtonsPrefab();
		GameObject truck = Truck();
		// A yaw of 90 points the truck's forward along +x, the same way as its velocity, so the
		// truck is driving forward.
		truck.transform.rotation = Quaternion.Euler(0, 90, 0);
		truck.rigidbody.velocity = new Vector3(5, 0, 0);
		GameObject trailer = Make("1st Trailer");
		check_follow follow = trailer.AddComponent<check_follow>();
		follow.enabled = false;
		follow.car = follow.BusView = truck.transform;
		follow.firstCamDistance = 3;
		Make("Enabler").AddComponent<enabling>();
		GameObject wheel = Make("Wheel");
		wheel.AddComponent<traila_AI>();
		GameObject body = Make("Body");
		body.transform.position = new Vector3(0, 0, 50);
		body.AddComponent<traila_rotate>();
		Player.Frame();
		Assert.InRange(body.transform.position.z, 50, 50.1f);
		// enabling reads followw, turns check_follow on within 0.3 s and sets the flag back to 0.
		PlayerPrefs.SetInt("followw", 1);
		Player.Wait(0.3f);
		Assert.True(follow.enabled);
		Assert.Equal(0, PlayerPrefs.GetInt("followw"));
		// Up a slope the trailer rises with the truck.
		truck.transform.position = new Vector3(0, 5, 0);
		// After 10 s the trailer settles about 6 units behind the truck and 2 units above it.
		// Behind means −x, opposite the +x heading. With the truck at (0, 5, 0), the trailer ends
		// up near (−6, 7, 0).
		Player.Wait(10);
		Assert.InRange(trailer.transform.position.y, 6.9f, 7.1f);
		Assert.InRange(trailer.transform.position.x, -6.2f, -5.8f);
		Assert.InRange(trailer.transform.position.z, -0.2f, 0.2f);
		Assert.Equal(1, PlayerPrefs.GetInt("speed_check_bool"));
		Assert.Equal(0, PlayerPrefs.GetInt("reverse_bool"));
		float forward = wheel.transform.eulerAngles.x;
		// Velocity against the heading, with the Horizontal axis at 1, counts as reversing while
		// steering right, and the wheel's x angle changes with it.
		truck.rigidbody.velocity = new Vector3(-5, 0, 0);
		Player.Axis("Horizontal", 1);
		Player.Frame();
		Assert.Equal(1, PlayerPrefs.GetInt("reverse_bool"));
		Assert.Equal(1, PlayerPrefs.GetInt("right_side"));
		Assert.Equal(0, PlayerPrefs.GetInt("centre_side"));
		Assert.NotEqual(forward, wheel.transform.eulerAngles.x);
		// At zero velocity the wheel's x angle stays the same from frame to frame, so the wheel
		// turns only while the truck moves.
		truck.rigidbody.velocity = Vector3.zero;
		Player.Frame();
		float stopped = wheel.transform.eulerAngles.x;
		Player.Frame();
		Assert.Equal(stopped, wheel.transform.eulerAngles.x);
	}

	[Fact]
	public void CarOntoTrailerAndOffAgain()
	{
		Player.Loader = level => { };
		Player.LoadLevel(6);
		GameObject truck = Truck();
		GameObject car = Car("Car", "Car");
		// Nothing is handed a reference to Trailer, yet the parked car ends up as its child.
		GameObject trailerObject = Make("Trailer");
		GameObject gate = Make("Gate");
		gate.AddComponent<Animation>();
		gate.AddComponent<animation_trailer>();
		GameObject light = Make("ParkLight");
		light.AddComponent<Renderer>();
		light.AddComponent<materialss>();
		main_gameplay game = Make("Gameplay").AddComponent<main_gameplay>();
		game.car_Camera = Make("CarCamera");
		game.truck_camera = Make("TruckCamera");
		game.truck_camera.SetActive(false);
		game.before_car_park = Make("BeforeCarPark");
		game.truck_collider = Make("TruckCollider");
		game.truck_collider.AddComponent<BoxCollider>().isTrigger = true;
		game.truck_collider.SetActive(false);
		GameObject carZone = Make("CarZone");
		carZone.AddComponent<park_Car>();
		GameObject truckZone = Make("TruckZone");
		truckZone.AddComponent<AudioSource>();
		truckZone.AddComponent<park_trailer1>();
		Player.Frame();
		// materialss shows red at the start, green 0.2 s after the truck parks, and red again 4 s
		// after that.
		Assert.Equal(Color.red, light.renderer.material.color);
		// When the car enters its zone it is frozen at once. After 1.5 s it is carried as a
		// kinematic child of Trailer with its controller off, the view is on the truck camera, and
		// the gate has closed.
		Player.Trigger(carZone, car);
		Assert.Equal(RigidbodyConstraints.FreezeAll, car.rigidbody.constraints);
		Assert.Equal(1, PlayerPrefs.GetInt("truck_buttons"));
		Player.Wait(1.5f);
		Assert.True(game.truck_camera.activeSelf);
		Assert.False(game.car_Camera.activeSelf);
		Assert.Same(trailerObject.transform, car.transform.parent);
		Assert.True(car.rigidbody.isKinematic);
		Assert.False(car.GetComponent<CanControlScript1>().enabled);
		Assert.True(Logged("Animation.Play close_door on Gate"));
		// When the truck enters its zone, check_buttons is cleared at once. By 1.7 s the car is
		// let go with its controller and camera back on, the truck is frozen with its controller
		// off, and the gate opens.
		Player.Trigger(truckZone, truck);
		Assert.Equal(0, PlayerPrefs.GetInt("check_buttons"));
		Player.Wait(0.2f);
		Assert.Equal(Color.green, light.renderer.material.color);
		Player.Wait(1.5f);
		Assert.Null(car.transform.parent);
		Assert.False(car.rigidbody.isKinematic);
		Assert.Equal(RigidbodyConstraints.FreezeAll, truck.rigidbody.constraints);
		Assert.True(game.car_Camera.activeSelf);
		Assert.True(car.GetComponent<CanControlScript1>().enabled);
		Assert.False(truck.GetComponent<CanControlScript>().enabled);
		Assert.True(Logged("Animation.Play door_open on Gate"));
		Player.Wait(4);
		Assert.Equal(Color.red, light.renderer.material.color);
	}

	[Fact]
	public void ArrowTurnsToTheStageTargetAndCheckpointsHandOn()
	{
		GameObject truck = Truck();
		ArrowDirection arrow = Make("Arrow").AddComponent<ArrowDirection>();
		// Both stages follow the same truck, and target[0] and target[1] are the aims for
		// Counter_arrow 0 and 1.
		arrow.player = new[] { truck, truck };
		GameObject first = Make("Target0"), second = Make("Target1");
		first.transform.position = new Vector3(0, 6, 50);
		second.transform.position = new Vector3(50, 6, 0);
		arrow.target = new[] { first.transform, second.transform };
		Player.Wait(5);
		// Seen from the truck at the origin, target 0 at (0, 6, 50) lies along +z (yaw 0), and
		// target 1 at (50, 6, 0) lies along +x (yaw 90).
		Assert.InRange(arrow.transform.eulerAngles.y, 0, 1);
		Assert.Equal(new Vector3(0, 6, 0), arrow.transform.position);
		PlayerPrefs.SetInt("Counter_arrow", 1);
		Player.Wait(5);
		Assert.InRange(arrow.transform.eulerAngles.y, 89, 91);
		// Moving to stage 1 also hides the stage-0 target.
		Assert.False(first.activeSelf);

		ArrowDirection1 compass = Make("Compass").AddComponent<ArrowDirection1>();
		compass.target = first.transform;
		compass.target2 = second.transform;
		compass.rotationSpeed = 3;
		Player.Frame();
		// Counter 1 moves ArrowDirection1 from target to target2, and at rotationSpeed 3 it is
		// within a degree of yaw 90 after 5 s.
		PlayerPrefs.SetInt("Counter", 1);
		Player.Wait(5);
		Assert.InRange(compass.transform.eulerAngles.y, 89, 91);
		Assert.InRange(compass.transform.eulerAngles.x, 9.9f, 10.1f);

		GameObject next = Make("NextCheckPoint");
		next.SetActive(false);
		GameObject point = Make("CheckPoint");
		CheckPoint check = point.AddComponent<CheckPoint>();
		check.next = next;
		check.checkPointFX = new AudioClip { name = "ding" };
		// The checkpoint hands on to next, hides itself and plays its clip through the entering
		// truck's AudioSource, which is why Truck adds one.
		Player.Trigger(point, truck);
		Assert.True(next.activeSelf);
		Assert.False(point.activeSelf);
		Assert.True(Logged("PlayOneShot ding on truck"));
	}

	[Fact]
	public void TrailerArrowSwitchesNavigatorsByStage()
	{
		GameObject truck = Truck();
		truck.transform.position = new Vector3(10, 0, 10);
		ArrowDirection21 arrow = Make("Arrow").AddComponent<ArrowDirection21>();
		arrow.truck = truck;
		arrow.target = new[] { Make("T0").transform, Make("T1").transform };
		arrow.arrow_points = Objects("point", 3);
		arrow.navigator = Objects("nav", 3);
		Player.Frame();
		Assert.Equal(new Vector3(8, 8, 8), arrow.transform.position);
		Assert.False(arrow.arrow_points[2].activeSelf);
		// Stage 1 turns off the first navigator and moves the shown arrow point from index 0 to
		// index 1.
		PlayerPrefs.SetInt("Counter_arrow", 1);
		Player.Frame();
		Assert.False(arrow.navigator[0].activeSelf);
		Assert.True(arrow.arrow_points[1].activeSelf);
		Assert.False(arrow.arrow_points[0].activeSelf);
	}

	[Fact]
	public void BriefingTypesEachTextThenHandsOverTheCar()
	{
		GameObject before = null, main = null, car = null;
		typing brief = null;
		// The loader runs when level 8 loads, so these captured objects exist only after
		// LoadLevel.
		Player.Loader = level =>
		{
			before = Make("Before Camera");
			main = Make("Main Camera");
			main.SetActive(false);
			car = Car("Car", "Car");
			car.GetComponent<CanControlScript1>().enabled = false;
			GameObject g = Make("Briefing");
			g.AddComponent<AudioSource>();
			brief = g.AddComponent<typing>();
			brief.fullText = new[] { "Pick the cargo", "Drive on" };
			brief.animation_counter = 2;
			brief.Main_camera = main;
		};
		Player.LoadLevel(8);
		// Typing begins after the first second. The text is empty at 1 s and "Pick " is under way
		// by 1.3 s. By 1.5 s the shown text is shorter than 5 characters again, and by 2.5 s the
		// briefing has handed over to the main camera and the car.
		Player.Wait(1);
		Assert.Equal("", brief.textShownOnScreen);
		Player.Wait(0.3f);
		Assert.Equal("Pick ", brief.textShownOnScreen.Substring(0, 5));
		Shown("Label \"Pick");
		Player.Wait(0.2f);
		Assert.True(brief.textShownOnScreen.Length < 5);
		Player.Wait(1);
		Assert.False(before.activeSelf);
		Assert.True(main.activeSelf);
		Assert.True(car.GetComponent<CanControlScript1>().enabled);
		Assert.False(Drawn("Label"));
	}

	[Fact]
	public void TutorialAllowsPauseAndShowsTrailerMessages()
	{
		GameObject truck = Truck();
		GameObject g = Make("Game");
		g.AddComponent<GameController>();
		g.AddComponent<Level1Script>();
		// Level1Script starts the truck between 1.9 s and 2.1 s and allows pause.
		Player.Wait(1.9f);
		Assert.False(CanControlScript.started);
		Player.Wait(0.2f);
		Assert.True(CanControlScript.started);
		Assert.True(truck.GetComponent<CanControlScript>().allowPause);
		// Once get_traila is set, the park-your-trailer message is showing 4.9 s later and is gone
		// by 5.1 s.
		PlayerPrefs.SetInt("get_traila", 1);
		Player.Wait(4.9f);
		Shown("\"Excellent, Now Park Your Trailer \"");
		Player.Wait(0.2f);
		Assert.False(Drawn("Excellent"));

		GameObject car = Car("Car", "Car");
		Level1Script1 prompt = Make("Prompt").AddComponent<Level1Script1>();
		prompt.destinationGlow = Make("Glow");
		Player.Frame();
		Assert.False(Drawn("Start Your Truck"));
		// Level1Script1 shows its first instruction only after Space is pressed.
		Player.Key(KeyCode.Space);
		Player.Frame();
		Shown("\"1) Start Your Truck\"");
		Assert.True(car.GetComponent<CanControlScript1>().allowPause);
	}
}
