using UnityEngine;

/// <summary>
/// Spins the trailer wheel at 100 degrees per second. It stops after the trailer is dropped or when
/// speed_check_bool is 0.
/// </summary>
public class traila_AI : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		if (PlayerPrefs.GetInt ("traila_drop") == 1) {
			return;
		}

		if (PlayerPrefs.GetInt ("speed_check_bool") == 0) {
			return;
		}

		if (PlayerPrefs.GetInt ("reverse_bool") == 0) {
			transform.Rotate (100 * Time.deltaTime, 0, 0);

		} else {
			transform.Rotate (-100 * Time.deltaTime, 0, 0);
		}
	}
}
