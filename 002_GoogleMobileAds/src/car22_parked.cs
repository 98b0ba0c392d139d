using UnityEngine;

public class car22_parked : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	// if player collides with car parked spot, this execute 
	void OnTriggerEnter(Collider other) {
	
	
	
	
// Only an object tagged Car2 counts; any other collider entering the trigger is ignored.
if(other.gameObject.tag == "Car2"){
		
print("car 2 parked");
		
		
PlayerPrefs.SetInt("car2_parked",1);
PlayerPrefs.SetInt("truck_buttons",0);
		
	}
	
	}
	
	
}
