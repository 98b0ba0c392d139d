using UnityEngine;

public class AmbulanceTranslate : MonoBehaviour {

	public GameObject AmbulancePoint1;
	public GameObject Player;

	// Use this for initialization
	void Start () {
		Player.SetActive (true);
	}
	
	// Update is called once per frame
	void Update () {
		// Compares Player with AmbulancePoint1, not this object. Within 5 units, movement stops
		// and Player hides.
		if (Vector3.Distance (Player.transform.position, AmbulancePoint1.transform.position) >= 5f) {
			this.transform.Translate (0, 0, 15* Time.deltaTime); 
		} else {
			Player.SetActive (false);
		}
	}
}
