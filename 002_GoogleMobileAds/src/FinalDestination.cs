using UnityEngine;

public class FinalDestination : MonoBehaviour {

	public static bool reached;	//Indicates whether vehicle has reached position or not.
	public GUIStyle timerText;	//Display style of timer
	public bool reverseParking;	//Does this area need to be entered in reverse form?
	private bool startTimer;	
	private float timer; //to count goal time, if any
	private int time;
	private bool done;
	private AudioClip enter_area ;
	void Awake() {
		enter_area = Resources.Load("Sounds/reached",typeof(AudioClip))as AudioClip; }
	/// <summary>
	/// reached is static and keeps its value across scene loads, so it is reset here.
	/// </summary>
	void Start () {
		done = false;
		timer=0;
		reached=false;
		startTimer=false;
		//timer font size
		timerText.fontSize = Screen.width *75/1000;
	}

	/// <summary>
	/// clear and clear1 are called by Invoke using their names, so renaming either one silently
	/// stops the delayed completion.
	/// </summary>
	void clear()
	{	
		GameObject.Find("Car").GetComponent<CanControlScript1>().level_complete();}
	void clear1()
	{	
		GameObject.Find("2nd Car").GetComponent<CanControlScript1>().level_complete();}
	void Update () {
		//Start countdown
		if(startTimer==true){
			timer+=Time.deltaTime;
			// After two seconds in the area the level is marked reached. done makes the sound and
			// the delayed completion happen only once. Level 10 completes 2nd Car instead of Car.
			if(timer>=2)
			{
				startTimer=false;
				reached=true;
				if(reached==true&& done==false)
				{
					if(Application.loadedLevel!=10)
					{base.audio.PlayOneShot(enter_area);Invoke ("clear",1.5f);}
					else
					{Invoke ("clear1",1.5f);base.audio.PlayOneShot(enter_area);}
					done=true;
				}	}
		}
		// Countdown shown on screen, the whole seconds left of two: timer 0.4 shows 1, and 1.5 shows 0.
		time = Mathf.FloorToInt(2-timer); 
	}

	void OnTriggerEnter(Collider other){
		//if vehicle has entered area, start countdown
		if(other.gameObject.tag == "Player" || other.gameObject.tag == "Car" || other.gameObject.tag == "Car2"){
			
			if(other.gameObject.tag == "Car"){
				// The Car tag freezes the vehicle's position and rotation. On every level except
				// 10 it also completes Car after 1.5 seconds.
				if(Application.loadedLevel!=10)
				{
					PlayerPrefs.SetInt("park",1);
					Invoke ("clear",1.5f);
					done=true;
					base.audio.PlayOneShot(enter_area);
					print("car enter");
					GameObject.Find("Car").GetComponent<Rigidbody>().constraints=RigidbodyConstraints.FreezeRotation |RigidbodyConstraints.FreezePosition | RigidbodyConstraints.FreezeRotationX |RigidbodyConstraints.FreezeRotationZ;
				}
				else
				{
					base.audio.PlayOneShot(enter_area);
					PlayerPrefs.SetInt("park",1);
					GameObject.Find("2nd Car").GetComponent<Rigidbody>().constraints=RigidbodyConstraints.FreezeRotation |RigidbodyConstraints.FreezePosition | RigidbodyConstraints.FreezeRotationX |RigidbodyConstraints.FreezeRotationZ;
				}
			}
				// Car2 freezes 2nd Car2 but completes 2nd Car.
				if(other.gameObject.tag == "Car2"){
				PlayerPrefs.SetInt("park",1);
				base.audio.PlayOneShot(enter_area);
				Invoke ("clear1",1.5f);
				done=true;
				GameObject.Find("2nd Car2").GetComponent<Rigidbody>().constraints=RigidbodyConstraints.FreezeRotation |RigidbodyConstraints.FreezePosition | RigidbodyConstraints.FreezeRotationX |RigidbodyConstraints.FreezeRotationZ;
			}	
			
			// Any of the three tags also starts the two-second countdown, on top of the immediate
			// handling above.
			startTimer=true;
		}			
	}	

	void OnGUI()
	{
		if(startTimer==true){
			GUI.Label(new Rect(Screen.width*0.275f,Screen.height*0.3f,Screen.width*0.1f,Screen.height * 0.1f),time.ToString(),timerText); }
		}
		
}
