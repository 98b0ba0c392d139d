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
		clear_level();
	}

	/// <summary>
	/// Level N is scene 2N+2. Clearing it opens level N+1 in the cargo menu, unlocks the
	/// achievement that LeaderboardAchievement reports and asks AdCallerScript for the level clear ad.
	/// </summary>
	public static void clear_level () {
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
	}
}
