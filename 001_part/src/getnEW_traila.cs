/*
 * Trigger zone that hitches the trailer once an object tagged truck1 stays inside for 3 s without
 * leaving. It then enables the follow script, gives the trailer a fully constrained Rigidbody, and
 * swaps the trailer's collider for the truck's. It also sets Counter_arrow to 3, the value the
 * drop zone moves on to 4.
 */
using System;
using UnityEngine;

   [Serializable]
	public class getnEW_traila : MonoBehaviour {
		public GUIStyle timerText;
		
		
		public check_follow scrpt;
		private bool startTimer;
		private float timer;
		private int time;
		private bool once;
		public GameObject trailer;
		private Rigidbody RGD;
		public GameObject Truck_Collider,Traila_collider;
		public getnEW_traila(){
		}
		void Start (){
			once = false;
			timer = 0;
			startTimer = false;
			// 7.5% of the screen width in integer math, e.g. 1280 gives 96.
			timerText.fontSize = Screen.width*75/1000;
			
			
		}
		
		void Update (){
			if (startTimer){
				timer += Time.deltaTime;
				// The once flag means the Rigidbody is added only once.
				if (timer >= 3 && !once){
					scrpt.enabled = true;
					
					startTimer = false;
					
					RGD = trailer.AddComponent(typeof(Rigidbody)) as Rigidbody;
					
					RGD.freezeRotation = true;
					
					// FreezeAll keeps the trailer from moving or rotating under physics, even with
					// gravity on.
					RGD.constraints = RigidbodyConstraints.FreezeAll;
					RGD.mass = 1000;
					RGD.useGravity = true;
					once = true;
					PlayerPrefs.SetInt ("park", 0);
					Truck_Collider.SetActive(true);
					Traila_collider.SetActive(false);
					PlayerPrefs.SetInt ("Counter_arrow",3);
				}
			}
				// Whole seconds left, e.g. timer 0.5 gives floor(2.5) = 2.
				time = Mathf.FloorToInt (3-timer);
		}
		
		
		void OnTriggerEnter (Collider other){
		
			if (other.gameObject.tag == "truck1"){
				PlayerPrefs.SetInt ("enter_area",1);
				print ("enter");
				// Leaves any nonzero park value untouched.
				if (PlayerPrefs.GetInt ("park") == 0)
					PlayerPrefs.SetInt ("park", 1);
				// Once hitched, the countdown does not start again.
				startTimer = !once;
			}
		}
		
		void OnTriggerExit (Collider other){
			
			if (other.gameObject.tag == "truck1"){
				print ("Exit");
				// Leaving resets the countdown, so the 3 s must start again.
				PlayerPrefs.SetInt ("park", 0);
				startTimer = false;
				timer = 0;
			}
		}
		
		void OnGUI (){
			if (startTimer){
				GUI.Label (new Rect (Screen.width * .475f, Screen.height * .25f, Screen.width * .1f, Screen.height * .1f), time.ToString (), timerText);
			}
		}
		public void Main() {
		}
	}
