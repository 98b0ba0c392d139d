/*
 * Chase camera that LateUpdate places behind the target at twice distance, along a smoothed yaw.
 * It eases its height toward the target's height plus height, then looks at the target.
 * FixedUpdate supplies the wanted yaw from the car's rotation. PlayerPrefs flags decide whether,
 * and how fast, the yaw follows. Update retargets to BusView while CamPos is 1.
 */
using System;
using UnityEngine;

	[Serializable]
	[AddComponentMenu("CarPhys/Scripts/Car Camera Script")]
	public class check_follow : MonoBehaviour{
		

		public Transform car;
		public Transform DriverView;
		public Transform BusView;
		
		public float firstCamDistance;
		public float distance = 6.4f;
		public float height = 1.4f;
		
		public float rotationDamping;
		public float heightDamping = 2f;
		
		public float zoomRacio = 0.5f;
		
		public float DefaultFOV = 60;
		public bool rotate = true;
		private Vector3 rotationVector;
		public bool started;
		private GUITexture CamBtn;
		
		public int CamPos = 1;
		
		public float Timer = 2f;
		
		public bool StartTimer;
		
		/// <summary>
		/// Throws if the Buttons prefab or its Camera child cannot be found.
		/// </summary>
		void Awake(){
			CamBtn = (Resources.Load("Buttons", typeof(GameObject)) as GameObject).transform.FindChild("Camera").GetComponent("GUITexture") as GUITexture;
		}
		void Start(){
			started = false;
		}
		void LateUpdate(){
			// Set from the car's yaw in FixedUpdate.
			var wantedAngle = rotationVector.y;
			var wantedHeight = car.position.y + height;
			
			var currentAngle = this.transform.eulerAngles.y;
			var currentHeight = this.transform.position.y;
			
			// With speed_check_bool at 0 the yaw is left as it is, so the camera keeps its heading
			// while still following position.
			if(PlayerPrefs.GetInt("speed_check_bool")!=0){
				
				if(PlayerPrefs.GetInt("reverse_bool")==0){
					// Overwrites any inspector value; at 60 fps each frame closes about 1/60 of
					// the angle gap.
					rotationDamping=1;
					currentAngle = Mathf.LerpAngle(currentAngle, wantedAngle, rotationDamping * Time.deltaTime);
				}
				else{
					if (PlayerPrefs.GetInt("centre_side") == 1){
						
					}
					// If both side flags are 1, the lerp runs twice in one frame and turns faster.
					if (PlayerPrefs.GetInt("right_side") ==1){
						rotationDamping=.4f;
						currentAngle = Mathf.LerpAngle(currentAngle, wantedAngle, rotationDamping * Time.deltaTime);
					}
					
					if (PlayerPrefs.GetInt("left_side") ==1){
						rotationDamping=.4f;
						currentAngle = Mathf.LerpAngle(currentAngle, wantedAngle, rotationDamping * Time.deltaTime);
					}
				}
			}
			// With heightDamping 2 at a 0.02 s frame, 4% of the height gap closes each frame.
			currentHeight = Mathf.Lerp(currentHeight, wantedHeight, heightDamping * Time.deltaTime);
			
			var currentRotation = Quaternion.Euler(0, currentAngle, 0);
			this.transform.position =new Vector3(car.position.x,transform.position.y,car.position.z);
			// The offset is doubled, so distance 6.4 puts the camera 12.8 units behind the target
			// on the horizontal plane.
			this.transform.position = this.transform.position - currentRotation * Vector3.forward * distance*2;
			this.transform.position = new Vector3(transform.position.x,currentHeight,transform.position.z);
			this.transform.LookAt(car);
		// Lowers the pitch by 12 degrees after LookAt, tilting the view upward.
		if(CamPos==2||CamPos==1){
				
				this.transform.localEulerAngles=new Vector3(this.transform.localEulerAngles.x-12,this.transform.localEulerAngles.y,this.transform.localEulerAngles.z);
		}
		}
	
			void FixedUpdate() {
			
			if(car.InverseTransformDirection(car.rigidbody.velocity).z < -.5f && rotate){
				
				rotationVector.y = car.eulerAngles.y;
			}
			else{
				rotationVector.y = car.eulerAngles.y;
			}
			
	}
		
		void Update(){
			// Latches once, so started never returns to false here.
			if(CanControlScript.started && !started){
				started = true;
			}
			
			if (StartTimer)
				Timer -= Time.deltaTime;
			// Once the countdown drops below zero, Timer is set to 0.5 and the countdown stops.
			if (Timer < 0){
				Timer = .5f;
				StartTimer = false;
			}
			
			switch(CamPos){
			case 1:
				// Runs every frame, so while CamPos is 1 the target is always BusView, and the
				// inspector's height and distance are replaced.
				car = BusView;
				
				height = 2;
				distance = firstCamDistance;
				rotate = true;
				break;
			}
		}
		public void Main() {
		}
	}
