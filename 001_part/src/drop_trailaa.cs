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
			timerText.fontSize = (int)(Screen.width*75/1000);
			
			
		}
		
		
		
		
		void OnTriggerEnter (Collider other){
			
			// A Player entering sets park to 1 and shows the label. Leaving clears park and resets
			// the timer.
			if (other.gameObject.tag == "Player"){
				print ("enter");
				PlayerPrefs.SetInt ("park", 1);
				startTimer = true;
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
