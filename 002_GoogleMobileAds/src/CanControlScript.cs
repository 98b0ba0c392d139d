using System.Collections;
using UnityEngine;

/// <summary>
/// The truck's controller. Each frame it stores what check_follow and traila_AI read: whether the
/// truck moves, whether it backs up, and which way it is steered.
/// </summary>
public class CanControlScript : MonoBehaviour {

	public static bool started;
	public bool carON;
	public bool seatBelt;
	public bool allowPause;
	public bool allowSeatBelt;
	public bool trafficLightCrossed;
	public bool offRoad;
	public float GoalTimer;
	// The controller that completed the level. It goes with its scene, so each load completes once.
	static MonoBehaviour completedBy;

	// A new level's truck starts it afresh.
	void Awake () {
		started = false;
	}

	void Update () {
		// Faster than 0.5 counts as moving; backing up is judged along the truck's own forward
		// axis, as CarCameraScript judges reversing.
		PlayerPrefs.SetInt("speed_check_bool", rigidbody.velocity.magnitude > 0.5f ? 1 : 0);
		PlayerPrefs.SetInt("reverse_bool", transform.InverseTransformDirection(rigidbody.velocity).z < -0.5f ? 1 : 0);
		float steer = Input.GetAxis("Horizontal");
		PlayerPrefs.SetInt("right_side", steer > 0 ? 1 : 0);
		PlayerPrefs.SetInt("left_side", steer < 0 ? 1 : 0);
		PlayerPrefs.SetInt("centre_side", steer == 0 ? 1 : 0);
	}

	public void PlaySound (AudioClip clip) {
		audio.PlayOneShot(clip);
	}

	public void check_buttons_false () {
		PlayerPrefs.SetInt("check_buttons", 0);
	}

	public void level_complete () {
		clear_level(this);
	}

	/// <summary>
	/// Level N is scene 2N+2. Clearing it opens level N+1 in the cargo menu, unlocks the
	/// achievement that LeaderboardAchievement reports and asks AdCallerScript for the level clear ad.
	/// Later calls in the same load change nothing; 3 s on, once the park sound has played, the
	/// game goes back to the cargo menu.
	/// </summary>
	public static void clear_level (MonoBehaviour controller) {
		if (completedBy) {
			return;
		}
		completedBy = controller;
		int level = (Application.loadedLevel - 2) / 2;
		if (PlayerPrefs.GetInt("level_cleared") < level) {
			PlayerPrefs.SetInt("level_cleared", level);
		}
		if (level >= 10) {
			PlayerPrefs.SetString("GameComplete", "TRUE");
		}
		else {
			PlayerPrefs.SetString("UnlockedLevel" + (level + 1), "TRUE");
		}
		PlayerPrefs.SetInt("LevelClear", 1);
		PlayerPrefs.Save();
		controller.StartCoroutine(back_to_menu());
	}

	static IEnumerator back_to_menu () {
		yield return new WaitForSeconds(3);
		Application.LoadLevel(1);
	}
}
