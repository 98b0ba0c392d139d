/*
 * Reports the current level to Google Analytics and then, every 0.3 seconds, turns the player's
 * progress flags in PlayerPrefs into scene changes. Instead of reparenting cars, it toggles
 * prebuilt objects and cameras: a parked car is hidden and a copy inside the trailer is shown.
 * Four flags are checked in order: first car loaded, second car loaded, second car parked, and
 * truck parked. Each has its own once guard. Level 12 is the two-car case: loading the first car
 * hands control to a second car, and only loading that car enables the truck.
 */
using UnityEngine;

public class main_gameplay1 : MonoBehaviour {

	void Start ()
	{

		// Even scene indices from 4 to 22 map to "Level 1" through "Level 10", with index 2n+2
		// giving level n, so 12 logs "Level 5". Any other index logs nothing, and the instance
		// check skips logging when no tracker exists.
		if(Application.loadedLevel==4){
			if(GoogleAnalyticsV3.instance){
				GoogleAnalyticsV3.instance.LogScreen("Level 1");
			}
		}
		else if(Application.loadedLevel==6){
			if(GoogleAnalyticsV3.instance){
				GoogleAnalyticsV3.instance.LogScreen("Level 2");
			}
		}
		else if(Application.loadedLevel==8){
			if(GoogleAnalyticsV3.instance){
				GoogleAnalyticsV3.instance.LogScreen("Level 3");
			}
		}
		else if(Application.loadedLevel==10){
			if(GoogleAnalyticsV3.instance){
				GoogleAnalyticsV3.instance.LogScreen("Level 4");
			}
		}
		else if(Application.loadedLevel==12){
			if(GoogleAnalyticsV3.instance){
				GoogleAnalyticsV3.instance.LogScreen("Level 5");
			}
		}
		else if(Application.loadedLevel==14){
			if(GoogleAnalyticsV3.instance){
				GoogleAnalyticsV3.instance.LogScreen("Level 6");
			}
		}
		else if(Application.loadedLevel==16){
			if(GoogleAnalyticsV3.instance){
				GoogleAnalyticsV3.instance.LogScreen("Level 7");
			}
		}
		else if(Application.loadedLevel==18){
			if(GoogleAnalyticsV3.instance){
				GoogleAnalyticsV3.instance.LogScreen("Level 8");
			}
		}
		else if(Application.loadedLevel==20){
			if(GoogleAnalyticsV3.instance){
				GoogleAnalyticsV3.instance.LogScreen("Level 9");
			}
		}
		else if(Application.loadedLevel==22){
			if(GoogleAnalyticsV3.instance){
				GoogleAnalyticsV3.instance.LogScreen("Level 10");
			}
		}
		
		// Flags and guards are reset here, and the first poll comes 0.3 seconds later, so leftover
		// values from an earlier scene are cleared before they are read.
		once_car2_parked = true;
		once_car2 = true;
		PlayerPrefs.SetInt("car2_parked",0);
		InvokeRepeating ("gameplayftn", 0.3f, 0.3f);
		PlayerPrefs.SetInt ("car_traila_park", 0);
		PlayerPrefs.SetInt ("car1_trailer_park",0);
		PlayerPrefs.SetInt ("truck_park",0);
		PlayerPrefs.SetInt("car2_trailer_park",0);
		once = true;
		once_truck = true;
	}
	
	void Update () {
	}

	public GameObject before_car_park;
	public GameObject truck_collider;
	bool once;
	public GameObject car_in_trailer;
	public GameObject car2_in_trailer;

	public GameObject park_car1;
	public GameObject park_car1_camera;
	public GameObject after_park_Car;
	public GameObject after_park_Car_camera;
	public GameObject Truck;
	public GameObject truck_camera;
	public GameObject truck_after_parked;
	public GameObject second_park_2nd_trailer;
	public GameObject trailer_first;
	public GameObject trailer_second;

	public GameObject park_car_2;
	public GameObject park_car_2_camera;
	public GameObject after_park_Car2;
	public GameObject after_park_Car2_camera;
	public GameObject after_park_Car2_dummy;

	bool once_truck;
	bool once_car2;
	bool once_car2_parked;
	void ftn11()
	{
	}
	
	void ftn22()
	{
	}

	
	void gameplayftn ()
	{
		if(PlayerPrefs.GetInt("car1_trailer_park")==1 && once){
			// Outside level 12, loading the first car ends the car phase: the trailer copy
			// appears, the truck camera and controller take over, and "followw" is published.
			if(Application.loadedLevel!=12){
				Invoke("ftn11", 2f);
				before_car_park.SetActive(false);
				truck_camera.SetActive(true);
				park_car1_camera.SetActive(false);
				GameObject.Find("truck").GetComponent<CanControlScript>().enabled = true;
				park_car1.SetActive(false);
				car_in_trailer.SetActive(true);
				Invoke("colliderr",5f);
				truck_collider.SetActive(true);
				PlayerPrefs.SetInt("followw",1);
			}
			else{
				park_car1.SetActive(false);
				car_in_trailer.SetActive(true);
				park_car1_camera.SetActive(false);
				park_car_2.SetActive(true);
				park_car_2.GetComponent<CanControlScript1>().enabled=true;
				park_car_2_camera.SetActive(true);

			}
			once=false;
		}



		// Second-car loading, reached in level 12, mirrors the non-12 branch above: truck control,
		// the delayed solid collider and "followw".
		if(PlayerPrefs.GetInt("car2_trailer_park")==1 && once_car2){
			before_car_park.SetActive(false);
			truck_camera.SetActive(true);
			after_park_Car2_camera.SetActive(false);
			GameObject.Find("truck").GetComponent<CanControlScript>().enabled = true;
			park_car_2.SetActive(false);
			park_car_2_camera.SetActive(false);
			car2_in_trailer.SetActive(true);
			Invoke("colliderr",5f);
			truck_collider.SetActive(true);
			PlayerPrefs.SetInt("followw",1);
			once_car2=false;
		}



		// Shows the first car's parked state and camera, freezes the second car, and replaces it
		// with a dummy, so only one car camera stays active.
		if(PlayerPrefs.GetInt("car2_parked")==1 && once_car2_parked){
			after_park_Car.SetActive(true);
			after_park_Car_camera.SetActive(true);

			after_park_Car2.GetComponent<Rigidbody>().constraints = RigidbodyConstraints.FreezeAll;
			after_park_Car2_camera.SetActive(false);
			after_park_Car2.SetActive(false);
			after_park_Car2_dummy.SetActive(true);
			once_car2_parked=false;
		}


		// Once the truck is parked, the driving truck and first trailer are replaced by their
		// parked versions.
		if(PlayerPrefs.GetInt("truck_park")==1 && once_truck){
			if(Application.loadedLevel!=12){
				car_in_trailer.SetActive(false);
				park_car1_camera.SetActive(false);
				after_park_Car.SetActive(true);
				after_park_Car_camera.SetActive(true);
				Truck.SetActive(false);
				truck_camera.SetActive(false);
				truck_after_parked.SetActive(true);
				trailer_first.SetActive(false);
				trailer_second.SetActive(true);
			}
			else{
				// Level 12 also shows the second trailer setup and empties both trailer copies,
				// then gives the camera to the second car's after-park object.
				truck_after_parked.SetActive(true);
				trailer_first.SetActive(false);
				trailer_second.SetActive(true);
				truck_camera.SetActive(false);
				Truck.SetActive(false);

				second_park_2nd_trailer.SetActive(true);
				car_in_trailer.SetActive(false);
				car2_in_trailer.SetActive(false);


				after_park_Car2.SetActive(true);
				after_park_Car2_camera.SetActive(true);
			}
			once_truck = false;


		}
		
		
	}
	/// <summary>
	/// Called five seconds after loading, so the truck collider starts as whatever was set in the
	/// scene and only then becomes solid.
	/// </summary>
	void colliderr()
	{
		truck_collider.GetComponent<BoxCollider>().isTrigger=false;
	}
}
