/*
 * When a "Player"-tagged object enters, sets "truck_park" to 1 and turns off carON on that scene's
 * car: "Car2" in scenes at build index 12 or 22, "Car" elsewhere.
 */
using UnityEngine;

public class park_trailer : MonoBehaviour 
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
		
		if(other.gameObject.tag == "Player")
		{			
			// "Counter_arrow" is set to 3 in those two scenes and to 2 in all others.
			if(Application.loadedLevel == 12 || Application.loadedLevel == 22){
				PlayerPrefs.SetInt("Counter_arrow",3);
			}
			else{
				PlayerPrefs.SetInt("Counter_arrow",2);
			}

				
			if(Application.loadedLevel == 22 || Application.loadedLevel == 12){
				GameObject.Find("Car2").GetComponent<CanControlScript1>().carON=false;
			}
			else{
				GameObject.Find("Car").GetComponent<CanControlScript1>().carON=false;
			}
			PlayerPrefs.SetInt("truck_park",1);
		}	
		
	} 
} //TELOS
