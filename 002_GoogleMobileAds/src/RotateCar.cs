using UnityEngine;

public class RotateCar : MonoBehaviour {
	
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		// Turns a fixed 0.1 degree per frame, about 6 degrees a second at 60 fps.
		transform.Rotate (0, 0.099999994f, 0);
	}
}
