using UnityEngine;

/// <summary>
/// The controller of the car that drives onto the trailer.
/// </summary>
public class CanControlScript1 : MonoBehaviour {

	public static bool started;
	public bool carON;
	public bool allowPause;
	public bool allowSeatBelt;
	public float GoalTimer;

	// A new level's car starts it afresh.
	void Awake () {
		started = false;
	}

	public void level_complete () {
		CanControlScript.clear_level(this);
	}

	// The car is on the trailer: the truck's buttons take over, as park_Car sets them.
	public void buttonss () {
		PlayerPrefs.SetInt("truck_buttons", 1);
	}
}
