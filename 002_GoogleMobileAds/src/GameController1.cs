/*
 * Does the same level setup as GameController for a vehicle driven by CanControlScript1, still
 * found by the name "truck". Start resets FinalDestination.reached and passes goalTimer on. Update
 * starts driving once under autoStart and completes the level once after the destination is
 * reached.
 */
using UnityEngine;

public class GameController1 : MonoBehaviour{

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
		PlayerPrefs.SetInt ("LevelsPlayed", PlayerPrefs.GetInt ("LevelsPlayed") + 1);
		// Font size scales with screen width: 1000 pixels wide gives 60.
		reverseStyle.fontSize = Screen.width *60/1000;
		reverseStyle.normal.textColor = Color.red;
		FinalDestination.reached=false;
		done=false;
		playerCar.GetComponent<CanControlScript1>().GoalTimer = goalTimer;

	}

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
	void Update () {
		if(autoStart == true && CanControlScript1.started==false){
			CanControlScript1.started=true;
			playerCar.GetComponent<CanControlScript1>().allowSeatBelt = true;
			playerCar.GetComponent<CanControlScript1>().allowPause = true;
		}
		
		// done stops level_complete from running again on each frame where reached stays true.
		if(FinalDestination.reached==true && done==false){
			playerCar.GetComponent<CanControlScript1>().level_complete();
			done=true;
		}	}


}
