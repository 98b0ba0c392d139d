/*
 * Runs level setup and driving warnings for the player's vehicle. Awake finds it as the object
 * named "truck", so Start, Update and OnGUI can reach its CanControlScript. Start resets the
 * shared FinalDestination.reached flag and passes the goal timer on. Update starts driving once
 * when autoStart is set, and calls level_complete once after the destination flag turns true.
 */
using UnityEngine;

public class GameController : MonoBehaviour {

	public Transform instantiationPoint;    
	public GameObject[] car1;   
	public GameObject[] car2;
	public GUIStyle reverseStyle;   
	public float goalTimer;	//a destination might have a time limit and/or reverse parking required
	public int finalDestMarks;
	public bool autoStart;
	public bool reverseParking;
	[HideInInspector]
	public GameObject playerCar;
	private bool done;

	// Use this for initialization
	void Start () {
		// Counts every load of a level with this controller; GetInt returns 0 for a missing key,
		// so the first load stores 1.
		PlayerPrefs.SetInt ("LevelsPlayed", PlayerPrefs.GetInt ("LevelsPlayed") + 1);
		reverseStyle.fontSize = Screen.width *60/1000;
		reverseStyle.normal.textColor = Color.red;
		FinalDestination.reached=false;
		done=false;
		playerCar.GetComponent<CanControlScript>().GoalTimer = goalTimer;

		// The reverse-parking notice shows for three seconds, then DisableReverseParking clears
		// the flag that OnGUI checks.
		if(reverseParking == true){
			Invoke("DisableReverseParking", 3);
		}	}

	// Set default draw distance and find the player's vehicle
	void Awake(){
		if(PlayerPrefs.GetInt("DrawDistance") == 0){
			PlayerPrefs.SetInt("DrawDistance", 500);
		}
		playerCar = GameObject.Find("truck");
	}

	void DisableReverseParking(){
		reverseParking = false;
	}

	// Update is called once per frame
	void Update () {
		if(autoStart == true && CanControlScript.started==false){
			CanControlScript.started=true;
		    playerCar.GetComponent<CanControlScript>().allowSeatBelt = true;
			playerCar.GetComponent<CanControlScript>().allowPause = true;
		}

		// done limits level_complete to one call, even though reached stays true on later frames.
		if(FinalDestination.reached==true && done==false){
			playerCar.GetComponent<CanControlScript>().level_complete();
			done=true;
		}	}

	// Display driving warnings
	void OnGUI(){
		if(reverseParking == true){
			GUI.Label(new Rect(Screen.width *0.25f, Screen.height * 0.2f, Screen.width * 0.5f, Screen.height * 0.5f), "REVERSE PARKING", reverseStyle);
		}

// All three warnings use the same rect, so when several conditions hold their labels overlap.
if(playerCar.GetComponent<CanControlScript>().trafficLightCrossed == true){
			GUI.Label(new Rect(Screen.width *0.25f, Screen.height * 0.2f, Screen.width * 0.5f, Screen.height * 0.5f), "RED LIGHT MEANS STOP", reverseStyle);
		}
 if(playerCar.GetComponent<CanControlScript>().offRoad==true){
			GUI.Label(new Rect(Screen.width *0.25f, Screen.height * 0.2f, Screen.width * 0.5f, Screen.height * 0.5f), "STAY ON THE ROAD", reverseStyle);
		}	}
}
