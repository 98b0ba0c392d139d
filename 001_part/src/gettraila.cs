/*
 * Runs a three-second countdown while an object tagged "traila" stays in this trigger, starting
 * only if the PlayerPrefs key Counter_arrow is 0. The remaining seconds are drawn on screen, and
 * leaving the trigger cancels and resets the countdown. On completion it enables scrpt and adds a
 * fully frozen 1000-mass Rigidbody to trailer. It then swaps which collider object is active and
 * writes PlayerPrefs flags.
 */
using UnityEngine;

public class gettraila : MonoBehaviour {
public GUIStyle timerText ;
public check_follow scrpt; 
private bool startTimer;
private float timer;
private int time;
private bool once;
public GameObject trailer;
private Rigidbody RGD;
public GameObject Truck_Collider ;
public GameObject Traila_collider;
		
	void Start(){
        once = false;
		timer = 0;
		startTimer = false;
		timerText.fontSize = Screen.width*75/1000;
	}
		
	void Update () {
		if(startTimer){
			timer += Time.deltaTime;
		// The once flag keeps the Rigidbody from being added again.
		if(timer >= 3 && once ==false ){
				 scrpt.enabled = true;
		RGD = trailer.AddComponent(typeof(Rigidbody)) as Rigidbody;
		trailer.rigidbody.freezeRotation = true;
		RGD.constraints = RigidbodyConstraints.FreezeAll ;
		RGD.mass = 1000;
		RGD.useGravity = true;
		once = true;
	PlayerPrefs.SetInt("get_traila",1);
	// Setting Counter_arrow to 1 blocks OnTriggerEnter from restarting the countdown.
	PlayerPrefs.SetInt("Counter_arrow",1);
			PlayerPrefs.SetInt("park",0);
			    Truck_Collider.SetActive(true);
				  Traila_collider.SetActive(false);
				 startTimer = false;
			
			}
		 
  		}
            // Shown seconds: a timer of 0.4 gives floor(2.6) = 2.
            time = Mathf.FloorToInt(3 - timer);
	}
		
		void OnTriggerEnter ( Collider other) {
			if(other.gameObject.tag == "traila"){
			print("enter");
				if(PlayerPrefs.GetInt("Counter_arrow")==0){
					 startTimer = true;
					PlayerPrefs.SetInt("park",1);
					PlayerPrefs.SetInt("enter_area" ,1);
				}
			}
		}
		
		 void OnTriggerExit ( Collider other) {
			if(other.gameObject.tag == "traila"){
				print("Exit");
			    PlayerPrefs.SetInt("park",0);
				  startTimer = false ;
				  timer = 0;
			}
		}
		
	 void OnGUI () {
        if (startTimer)
            GUI.Label(new Rect(Screen.width * 0.475f, Screen.height *0.25f , Screen.width * 0.1f, Screen.height * 0.1f), time.ToString(), timerText);
	}
}
