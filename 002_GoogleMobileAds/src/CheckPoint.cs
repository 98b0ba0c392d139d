using UnityEngine;

/// <summary>
/// Chains markers. Entry by the Player tag plays the sound, enables next and disables this zone, so
/// each zone fires once until it is re-enabled. The vehicle needs CanControlScript.
/// </summary>
public class CheckPoint : MonoBehaviour {
	
	public GameObject next;	//The target postition/marker.
	public int checkPointMarks;	//Marks award for reaching this position.
	public AudioClip checkPointFX;	//Sound when vehicle enters this zone.
	

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	//////////////////// ON TRIGGER ENTER ////////////////
	void OnTriggerEnter(Collider other){
		//Check if it is the user's vehicle that has entered the zone
		if(other.gameObject.tag == "Player"){
			//Play alarm sound
			other.GetComponent<CanControlScript>().PlaySound(checkPointFX);
			//Activate next marker
			next.SetActive(true);
			//Deactivate this
			gameObject.SetActive(false);
		}
	}
	///////////////////////////////////////////////////////
}
