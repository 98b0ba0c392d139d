/*
 * Runs a pickup-and-delivery mission for the object it is attached to, using scene objects found
 * by tag and coordinating with other scripts through PlayerPrefs strings. Touching the Majic point
 * hides Criminal, shows the audience and activates both police cars, which from then on are sent
 * this object's position every 2 seconds. One second later Majic1 appears. Touching Majic1 shows
 * Criminal1 and sets AudianceDropped for the coin spawner; 3 seconds later it pauses time, sets
 * LevelComplete, pays 50 Dollars and draws the win texture. Contact with a police car or Criminal
 * sets Arrested.
 */
using UnityEngine;

public class CriminalPick : MonoBehaviour {
	private GameObject Criminal;
	private GameObject Criminal1;		
	private GameObject AudianceSet;
	private GameObject MajicPoint;
	private GameObject MajicPoint1;
	private GameObject MainCamera;	
	private GameObject Navigator;
	private GameObject PoliceCar2;
	private GameObject PoliceCar3;

	private Texture SuccessfulTexture;
	bool Successbool;
	private GameObject Player;

	public GameObject PoliceCarPrefab;
	private GameObject PoliceCones;
	private GameObject policeCar;
	private Transform MagicPointPosition;
	private Transform InstantiatingPoint;

	private bool checkPosition, checkPosition1;
	private int counter;
	private int counterCar, counterCar1;
	private int counter1;
	private Vector3[] carArray;
	private Vector3[] carArray1;

	private float distance;
	private float distance2;

	void Start () {
		Time.timeScale = 1;		
		PlayerPrefs.SetString ("Arrested", "False");
		PlayerPrefs.SetString ("LevelComplete", "False");
		counter = -1;
		counter1 = -1;
		carArray = new Vector3[30];
		carArray1 = new Vector3[30];
		counterCar = 0;
		counterCar1 = 0;
		LoadResources ();
		Successbool = false;
		checkPosition = false;
		checkPosition1 = false;
		InvokeRepeating("CheckingPosition", 2f, 2f);
		InvokeRepeating ("CheckingPosition1", 2f, 2f);
		// These lookups come before the SetActive(false) calls below, because FindWithTag only
		// returns active objects.
		Player = GameObject.FindWithTag ("Player");
		Criminal = GameObject.FindWithTag ("Criminal");
		Criminal1 = GameObject.FindWithTag ("Criminal1");
		MajicPoint = GameObject.FindWithTag ("Majic");
		MajicPoint1 = GameObject.FindWithTag ("Majic1");		
		MagicPointPosition = MajicPoint.transform;
		AudianceSet = GameObject.FindWithTag ("SetAudiance");
		PoliceCar2 = GameObject.FindWithTag ("PoliceCar2");
		PoliceCar3 = GameObject.FindWithTag ("PoliceCar3");
		PlayerPrefs.SetString ("AudianceDropped", "False");
		PlayerPrefs.SetString ("AudianceDropped1", "False");
		PlayerPrefs.SetString ("AudianceDropped2", "False");
		MainCamera = GameObject.FindWithTag ("MainCamera");

		PlayerPrefs.SetString ("PickedCriminal", "False");
		Criminal.SetActive (true);
		Criminal1.SetActive (false);
		AudianceSet.SetActive (false);
		MajicPoint.SetActive (true);
		MajicPoint1.SetActive (false);
		PlayerPrefs.SetInt ("Counter", 0);
		PoliceCar2.SetActive (false);
		PoliceCar3.SetActive (false);
		Navigator = GameObject.FindWithTag ("Navigator");
		Navigator.SetActive (true);
	}
	
	void CheckingPosition(){
		if (checkPosition) {
			// Within 30 units, the current position goes to NearPolice in slot 0; otherwise it is
			// appended to the trail and passed to GetDistance.
			float distance = Vector3.Distance (PoliceCar3.transform.position, gameObject.transform.position);
			if (distance < 30) {
				carArray [0] = transform.position;
				GameObject.FindGameObjectWithTag ("PoliceCar3").GetComponent<PoliceCarAI> ().NearPolice (carArray [0]);
			} else {
				// counter starts at -1, so the first far sample lands in slot 0. Slots run up to
				// 28; when counter reaches 29, this call stores nothing and resets to 0, so the
				// next sample goes to slot 1.
				counter++;
				if (counter < 29) {
					carArray [counter] = transform.position;				
					GameObject.FindGameObjectWithTag ("PoliceCar3").GetComponent<PoliceCarAI> ().GetDistance (carArray [counter]);
				} else {
					counter = 0;
				}
			}
		}
	}
	void CheckingPosition1(){
		if (checkPosition1) {
			float distance = Vector3.Distance (PoliceCar2.transform.position, gameObject.transform.position);
			if (distance < 30) {
				carArray1 [0] = transform.position;
				GameObject.FindGameObjectWithTag ("PoliceCar2").GetComponent<PoliceCarAI1> ().NearPolice (carArray1 [0]);
			} else {
				counter1++;
				if (counter1 < 29) {
					carArray1 [counter1] = transform.position;				
					GameObject.FindGameObjectWithTag ("PoliceCar2").GetComponent<PoliceCarAI1> ().GetDistance (carArray1 [counter1]);
				} else {
					counter1 = 0;
				}
			}
		}
	}

	// Update is called once per frame
	void Update () {
		distance2 = Vector3.Distance(MagicPointPosition.position, gameObject.transform.position);		
		
	}
	
	void InstantiateCar(){		
		// distance2 is refreshed every frame in Update, so PickedCriminal is raised only if this
		// object has moved more than 10 units from the Majic point during the 3-second delay.
		if (distance2 > 10) {

			PlayerPrefs.SetString ("PickedCriminal", "True");
		}
	}

	void OnCollisionEnter(Collision collision){
		if (collision.gameObject.tag == "Majic") {
			MajicPoint.SetActive(false);
			checkPosition = true;
			checkPosition1 = true;			
			distance = Vector3.Distance (MagicPointPosition.position, gameObject.transform.position);
			Invoke ("InstantiateCar", 3f);
			InstantiatingPoint = gameObject.transform;
			// The camera widens to 80 and is nudged once by a frame-time-scaled amount, about 4.8
			// units and 4.8 degrees at 0.016 s per frame; PickCriminal restores 40 one second
			// later.
			Camera.main.fieldOfView = 80;
			MainCamera.transform.Translate (0, 300f * Time.smoothDeltaTime, 0);
			MainCamera.transform.Rotate (0, 300f * Time.smoothDeltaTime, 0);
			Criminal.SetActive(false);
			AudianceSet.SetActive (true);
			Invoke ("PickCriminal", 1);	

			PoliceCar2.SetActive (true);
			PoliceCar3.SetActive (true);
		}

		else if (collision.gameObject.tag == "Majic1") {
			MajicPoint1.SetActive(false);
			Camera.main.fieldOfView = 80;
			MainCamera.transform.Translate (0, 300f * Time.smoothDeltaTime, 0);
			MainCamera.transform.Rotate (0, 300f * Time.smoothDeltaTime, 0);
			Criminal1.SetActive(true);
			PlayerPrefs.SetString ("AudianceDropped", "True");
			AudianceSet.SetActive (false);		
			Invoke ("DropCriminal", 1);
			Invoke ("EnableSuccess", 3);
			
		}

		else if (collision.gameObject.tag == "PoliceCar2") {
			Criminal.transform.LookAt(PoliceCar2.transform.position);
			// This runs once per contact, so Criminal moves only 2 * deltaTime toward the car, not
			// all the way to it.
			Criminal.transform.position = Vector3.MoveTowards(Criminal.transform.position, PoliceCar2.transform.position, 2 * Time.deltaTime);
			PlayerPrefs.SetString ("Arrested", "True");
		}
		else if (collision.gameObject.tag == "PoliceCar3") {
			Criminal.transform.LookAt(PoliceCar3.transform.position);
			Criminal.transform.position = Vector3.MoveTowards(Criminal.transform.position, PoliceCar3.transform.position, 2 * Time.deltaTime);
			PlayerPrefs.SetString ("Arrested", "True");
		}
		else if (collision.gameObject.tag == "Criminal") {
			// Arrested is set at once, while the collider is switched off 1.5 seconds later
			// through DisableCollider.
			Criminal.animation.Play("death");
			PlayerPrefs.SetString ("Arrested", "True");
			Invoke("DisableCollider", 1.5f);
		}
	}

	void DisableCollider(){
		Criminal.collider.enabled = false;
	}

	void EnableSuccess(){
		// OnGUI still draws the win texture while time is paused. At 50 Dollars per completion,
		// the 10000 that CitySelection requires takes 200 wins.
		Time.timeScale = 0;
		PlayerPrefs.SetString ("LevelComplete", "True");
		PlayerPrefs.SetInt ("Dollars", PlayerPrefs.GetInt ("Dollars") + 50);
		Successbool = true;
	}

	void PickCriminal(){
		Camera.main.fieldOfView = 40;
		PlayerPrefs.SetInt ("Counter", 1);
		// Majic1 stays inactive from Start until this point, so the second collision cannot happen
		// before the first.
		MajicPoint1.SetActive (true);
	}

	void DropCriminal(){
		Camera.main.fieldOfView = 40;
		Navigator.SetActive (false);
	}


	void LoadResources(){
		SuccessfulTexture = Resources.Load("gamewinbg") as Texture;
	}

	void OnGUI(){
		if(Successbool)
			GUI.DrawTexture(new Rect(0, 0,  Screen.width* 1.0f,Screen.height  *1.0f), SuccessfulTexture);		
	}
}
