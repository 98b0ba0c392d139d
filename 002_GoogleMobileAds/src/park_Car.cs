/*
 * Trigger zone that reacts when an object tagged "Car" enters. In most scenes it freezes the "Car"
 * rigidbody and sets PlayerPrefs flags that other scripts read. In scenes at build index 12 or 22
 * it instead swaps cameras and hands control from "Car" to "Car2".
 */
using UnityEngine;

public class park_Car : MonoBehaviour 
{
	/// <summary>
	/// Cameras swapped on handoff; either may be left unassigned, and the null checks then skip it.
	/// </summary>
	public GameObject car1_camera;
	public GameObject car2_camera;
	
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
		if(other.gameObject.tag == "Car"){
			if(Application.loadedLevel != 12 && Application.loadedLevel != 22){
				// Acts only while "truck_park" is still 0, which is also its value when the key is
				// missing.
				if(PlayerPrefs.GetInt("truck_park")==0){
					PlayerPrefs.SetInt("Counter_arrow",1);
					GameObject.Find("Car").GetComponent<Rigidbody>().constraints = RigidbodyConstraints.FreezeAll;
					PlayerPrefs.SetInt("car_traila_park",1);
					PlayerPrefs.SetInt("followw",1);
					PlayerPrefs.SetInt("truck_buttons",1);
					print("enter");
				}
			}
			else
			{
				// In the two handoff scenes nothing happens once "truck_park" is 1.
				if(PlayerPrefs.GetInt("truck_park")==1){ }
				else{
					PlayerPrefs.SetInt("Counter_arrow",1);
					print("truck park 1 and freex car");
					if(car1_camera!=null){car1_camera.SetActive(false);}
					if(car2_camera!=null){car2_camera.SetActive(true);}
					
					GameObject.Find("Car").GetComponent<Rigidbody>().constraints = RigidbodyConstraints.FreezeAll;
					print("car1  park ");
					GameObject.Find("Car").GetComponent<CanControlScript1>().enabled = false;
					GameObject.Find("Car2").GetComponent<CanControlScript1>().enabled = true;
				} 
			}
		}	
		
	} 
	
	
	void OnTriggerExit(Collider other) 
	{
	} 
} //TELOS
