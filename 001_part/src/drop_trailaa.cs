using System;
using UnityEngine;

	[Serializable]
	public class drop_trailaa : MonoBehaviour {
		public GUIStyle timerText;
		
		
		public check_follow scrpt;
		private bool startTimer;
		private float timer;
		private int time;
		private bool once;
		public GameObject trailer;
		private Rigidbody RGD;
		
		
		public GameObject Truck_Collider,Traila_collider;
		
		public drop_trailaa(){
		}
		void Start (){
			once = false;
			timer = 0;
			startTimer = false;
			// Integer maths gives 7.5% of the screen width, so 1280 px becomes 96.
			timerText.fontSize = Screen.width*75/1000;
			
			
		}
		
		void Update (){
			if (startTimer){
				timer += Time.deltaTime;
				// The truck must stay inside the zone for 3 s in one go, because exit resets
				// timer. The drop runs at most once per component.
				if (timer >= 3 && !once){
					// The trailer stays where it stands: it no longer follows the truck, and the
					// trailer's collider replaces the truck's.
					scrpt.enabled = false;
					startTimer = false;
					once = true;
					PlayerPrefs.SetInt ("park", 0);
					PlayerPrefs.SetInt ("traila_drop", 1);
					Truck_Collider.SetActive(false);
					Traila_collider.SetActive(true);
					// The first trailer's drop leads on to the second trailer, the second's to the end.
					if (PlayerPrefs.GetInt ("Counter_arrow") == 1){
						PlayerPrefs.SetInt ("Counter_arrow",2);
						PlayerPrefs.SetInt ("Drop_traila",1);
					}
					else if (PlayerPrefs.GetInt ("Counter_arrow") == 3){
						PlayerPrefs.SetInt ("Counter_arrow",4);
						PlayerPrefs.SetInt ("Drop_traila",2);
					}
				}
			}
			// Whole seconds left of three, e.g. timer 1.2 gives floor(1.8) = 1.
			time = Mathf.FloorToInt (3-timer);
		}
		
		void OnTriggerEnter (Collider other){
			
			// A Player entering sets park to 1 and, until the drop, shows the label. Leaving clears
			// park and resets the timer.
			if (other.gameObject.tag == "Player"){
				print ("enter");
				PlayerPrefs.SetInt ("park", 1);
				startTimer = !once;
			}
		}
		
		void OnTriggerExit (Collider other){
			
			if (other.gameObject.tag == "Player"){
				print ("Exit");
				PlayerPrefs.SetInt ("park", 0);
				startTimer = false;
				timer = 0;
			}
		}
		
		void OnGUI (){
			if (startTimer){
				GUI.Label (new Rect (Screen.width * .275f, Screen.height * .25f, Screen.width * .1f, Screen.height * .1f), time.ToString (), timerText);
			}
		}
		public void Main() {
		}
	}
