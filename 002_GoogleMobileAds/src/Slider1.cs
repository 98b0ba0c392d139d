using UnityEngine;

public class Slider1 : MonoBehaviour {
	int tilting;
	
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		// Sens is read every frame, so changes apply immediately.
		tilting = PlayerPrefs.GetInt ("Sens");
		if (tilting >= 0) {
			transform.Translate (Input.acceleration.x * tilting, 0, 0);
		}
		else if (tilting < 0) {
			// A negative Sens divides instead, so Sens -4 moves by acceleration.x / 4.
			transform.Translate (Input.acceleration.x / -tilting, 0, 0);
		}
	}
}
