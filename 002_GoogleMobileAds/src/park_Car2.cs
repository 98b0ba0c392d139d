/*
 * On entry of a "Car2"-tagged object while "truck_park" is 0, freezes the "Car2" rigidbody and
 * sets follow, button and trailer-park flags, with "Counter_arrow" set to 2.
 */
using UnityEngine;

public class park_Car2 : MonoBehaviour 
{ 
	// Use this for initialization  
	void Start() 
	{ 
		
	} 
	
	// Update is called once per frame 
	void Update() 
	{ 
		
	} 
	
	void OnTriggerEnter(Collider other)
	{ 
		if(other.gameObject.tag == "Car2")
		{
			if(PlayerPrefs.GetInt("truck_park")==0){
				PlayerPrefs.SetInt("Counter_arrow",2);
				GameObject.Find("Car2").GetComponent<Rigidbody>().constraints = RigidbodyConstraints.FreezeAll;
				PlayerPrefs.SetInt("car_traila_park",1);
				PlayerPrefs.SetInt("followw",1);
				PlayerPrefs.SetInt("truck_buttons",1);
			}
		}
	} 
	
	
	void OnTriggerExit(Collider other) 
	{
	} 
} //TELOS
