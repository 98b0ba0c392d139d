/*
 * Detects the player entering the parking zone and freezes the object named truck in place. After
 * three seconds it calls level_complete on that truck once, and meanwhile shows a countdown on
 * screen.
 */
using UnityEngine;

public class truck_final_dest : MonoBehaviour {
private bool reached;
public GUIStyle timerText;
public bool reverseParking;
private bool startTimer;
private float timer;
private int time;
private bool done;
AudioClip enter_area;
	
	private void Awake(){
		enter_area = Resources.Load("Sounds/enter_area", typeof(AudioClip)) as AudioClip;
	}
	private void Start () {
		done = false;
		timer = 0;
		reached = false;
		startTimer = false;
		timerText.fontSize = Screen.width*75/1000;
	}
	
	// Update is called once per frame
	private void Update () {
		if(startTimer){
			timer += Time.deltaTime;
			if(timer >= 3){
				startTimer = false;
				reached = true;
				// done limits level_complete to a single call, even if the player re-enters the
				// trigger and restarts the timer.
				if(!done){
					GameObject.Find("truck").GetComponent<CanControlScript>().level_complete();
					done = true;
					print("Level completeeddd");
				}
			}
		}
		// Countdown value for OnGUI. At timer 1.2, FloorToInt(1.8) gives 1.
		time = Mathf.FloorToInt(3-timer);
	}
	void OnTriggerEnter(Collider other){
        if(other.gameObject.tag == "Player"){
			PlayerPrefs.SetInt("park",1);
			audio.PlayOneShot(enter_area);
			// Freezing position and rotation keeps the truck parked while the timer runs.
			GameObject.Find("truck").rigidbody.constraints= RigidbodyConstraints.FreezePosition|RigidbodyConstraints.FreezeRotation;
			startTimer = true;
		}
	}
	
	void OnGUI(){
		if(startTimer){
			GUI.Label (new Rect(Screen.width*0.275f,Screen.height*0.3f,Screen.width*0.1f,Screen.height*0.1f),time.ToString(),timerText);
		}
	}
}
