/*
 * When a "Car"-tagged object enters, plays the "reached" clip loaded in Start, sets park,
 * trailer-park, arrow and door PlayerPrefs flags, and calls buttonss on the car's
 * CanControlScript1.
 */
using UnityEngine;

public class park_Car1 : MonoBehaviour 
{
	private AudioClip enter_area;
	
	// Use this for initialization  
	void Start() 
	{ 
		enter_area = Resources.Load("Sounds/reached", typeof(AudioClip)) as AudioClip;
	} 
	
	// Update is called once per frame 
	void Update() 
	{ 
	} 
	
	void OnTriggerEnter(Collider other)
	{ 
		if(other.gameObject.tag == "Car")
		{		
			audio.PlayOneShot(enter_area);
			PlayerPrefs.SetInt("park",1);
			PlayerPrefs.SetInt("car1_trailer_park",1);
			other.gameObject.GetComponent<CanControlScript1>().buttonss();
			PlayerPrefs.SetInt("Counter_arrow",1);
			PlayerPrefs.SetInt("door_close",1);
		}
	} 

	void OnTriggerExit(Collider other) 
	{
	} 
} //TELOS
