/*
 * Moves the player's control between a car and a truck by polling two PlayerPrefs flags every 0.3
 * seconds. When "car_traila_park" becomes 1, the car is parented to the trailer and made a
 * kinematic trigger, cameras switch to the truck, and truck control follows a second later. When
 * "truck_park" becomes 1, the truck is frozen, the car is detached with physics restored, and car
 * control returns a second later. In levels 12 and 22 the driven car is "Car2", and "Car" is
 * carried and released alongside it. Start clears both flags, and the once flags keep each branch
 * from running more than once per scene load.
 */
using UnityEngine;

public class main_gameplay : MonoBehaviour {

	public GameObject car_trailer;
	public GameObject park_car;
	public GameObject before_car_park;
	public GameObject truck_collider;
	void Start ()
	{
		// The first poll comes 0.3 seconds later, so the flag resets below always finish before
		// gameplayftn reads them.
		InvokeRepeating ("gameplayftn", 0.3f, 0.3f);
		PlayerPrefs.SetInt ("car_traila_park", 0);
		PlayerPrefs.SetInt ("truck_park",0);
		once = true;
		once_truck = true;

	}
	
	void Update () {
	}

	public GameObject car_Camera;
	public GameObject truck_camera;
	/// <summary>
	/// Each flag stays 1 once set, so these guards keep the loading and unloading branches from
	/// re-running on every later poll.
	/// </summary>
	bool once;
	bool once_truck;
	/// <summary>
	/// Runs one second after loading. It disables the driven car's controller, which is "Car2" in
	/// levels 12 and 22 and "Car" otherwise, and enables the truck's controller.
	/// </summary>
	void ftn11()
	{
		if(Application.loadedLevel!=12 && Application.loadedLevel!=22){
			GameObject.Find("Car").GetComponent<CanControlScript1>().enabled=false;
		}
		else{
			print("car2_cam false");
			GameObject.Find("Car2").GetComponent<CanControlScript1>().enabled=false;
		}
		GameObject.Find("truck").GetComponent<CanControlScript>().enabled = true; 
	
	}

	/// <summary>
	/// Runs one second after unloading. It re-enables the driven car's controller with carON false,
	/// clears its rigidbody constraints, and disables the truck's controller.
	/// </summary>
	void ftn22()
	{
		if(Application.loadedLevel!=12 && Application.loadedLevel!=22){
			GameObject.Find("Car").GetComponent<CanControlScript1>().enabled=true;
			GameObject.Find("Car").GetComponent<CanControlScript1>().carON=false;
			GameObject.Find("Car").GetComponent<Rigidbody>().constraints= RigidbodyConstraints.None;
		}
		else{
			print("ftn 222");
			GameObject.Find("Car2").GetComponent<CanControlScript1>().enabled=true;
			GameObject.Find("Car2").GetComponent<CanControlScript1>().carON=false;
			GameObject.Find("Car2").GetComponent<Rigidbody>().constraints= RigidbodyConstraints.None;
		}
		GameObject.Find("truck").GetComponent<CanControlScript>().enabled = false; 
		
	}
	public GameObject car2_Cam;

	void gameplayftn ()
	{
		if(PlayerPrefs.GetInt("car_traila_park")==1 && once){

			// The controller swap waits one second, while the camera and collider changes below
			// take effect on this poll.
			Invoke("ftn11", 1f);
			truck_camera.SetActive(true);
			before_car_park.SetActive(false);
			// truck_collider is switched on now, and colliderr makes it solid five seconds later.
			Invoke("colliderr",5f);
			truck_collider.SetActive(true);
			PlayerPrefs.SetInt("door_close",1);
			if(Application.loadedLevel!=12 && Application.loadedLevel!=22){
				car_Camera.SetActive (false);
			}
			else{
				// Parenting to the trailer and making the car kinematic, gravity-free and a
				// trigger lets it ride with the trailer without colliding with it.
				GameObject.Find("Car2").transform.parent = GameObject.Find("Trailer").transform;
				GameObject.Find("Car2").GetComponent<CanControlScript1>().enabled=false;
				GameObject.Find("Car2").GetComponent<Rigidbody>().isKinematic=true;
				GameObject.Find("Car2").GetComponent<BoxCollider>().isTrigger=true;
				GameObject.Find("Car2").GetComponent<Rigidbody>().useGravity=false;
				car2_Cam.SetActive(false);
			}
			GameObject.Find("truck").GetComponent<CanControlScript>().enabled = true;
			GameObject.Find("truck").GetComponent<Rigidbody>().constraints= RigidbodyConstraints.None;
			// "Car" is loaded in every level, including 12 and 22 where "Car2" is the driven car.
			GameObject.Find("Car").GetComponent<Rigidbody>().constraints= RigidbodyConstraints.None;
			GameObject.Find("Car").GetComponent<BoxCollider>().isTrigger=true;
			GameObject.Find("Car").transform.parent = GameObject.Find("Trailer").transform;
			GameObject.Find("Car").GetComponent<Rigidbody>().isKinematic=true;
			GameObject.Find("Car").GetComponent<Rigidbody>().useGravity=false;
			GameObject.Find("truck").GetComponent<BoxCollider>().isTrigger=false;
			once=false;
		}

		if(PlayerPrefs.GetInt("truck_park")==1 && once_truck){

			Invoke("ftn22", 1f);
			GameObject.Find("truck").GetComponent<BoxCollider>().isTrigger=true;
			// FreezeAll holds the truck in place while the cars are unloaded.
			GameObject.Find("truck").GetComponent<Rigidbody>().constraints= RigidbodyConstraints.FreezeAll;
			if(Application.loadedLevel!=12 && Application.loadedLevel!=22){
				GameObject.Find("Car").GetComponent<BoxCollider>().isTrigger=false;
				GameObject.Find("Car").transform.parent = null;	
				GameObject.Find("Car").GetComponent<Rigidbody>().isKinematic=false;
				GameObject.Find("Car").GetComponent<Rigidbody>().useGravity=true;
				car_Camera.SetActive(true);
			}
			else{
				// Hides the two "park car" objects under "before car park" on the trailer before
				// both cars are released.
				GameObject.Find("Trailer").transform.FindChild("before car park").FindChild("park car").gameObject.SetActive(false);
				GameObject.Find("Trailer").transform.FindChild("before car park").FindChild("park car 2").gameObject.SetActive(false);
				GameObject.Find("Car").GetComponent<BoxCollider>().isTrigger=false;
				GameObject.Find("Car").transform.parent = null;	
				GameObject.Find("Car").GetComponent<Rigidbody>().isKinematic=false;
				GameObject.Find("Car").GetComponent<Rigidbody>().useGravity=true;

				GameObject.Find("Car2").GetComponent<BoxCollider>().isTrigger=false;
				GameObject.Find("Car2").transform.parent = null;	
				GameObject.Find("Car2").GetComponent<Rigidbody>().isKinematic=false;
				GameObject.Find("Car2").GetComponent<Rigidbody>().useGravity=true;
				car2_Cam.SetActive(true);
			}
			truck_camera.SetActive(false);
			before_car_park.SetActive(true);
			truck_collider.SetActive(false);
			// Publishes "open_gate" through PlayerPrefs, the same shared channel as the park
			// flags.
			PlayerPrefs.SetInt("open_gate",1);
			once_truck = false;

		}


	}
	void colliderr()
	{
		truck_collider.GetComponent<BoxCollider>().isTrigger=false;
	}
}
