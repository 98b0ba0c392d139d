/*
 * Runs a one-stop pick-up-and-drop for the object this script sits on. All four criminals start
 * visible, and touching the Majic point hides them, shows four audience sets, wakes all three
 * police cars and starts all three position polls at once. A second later the Majic1 point
 * appears. Touching Majic1 clears the audience sets and shows Max, and 3 s later EnableSuccess
 * pauses the game, marks "LevelComplete", pays 50 "Dollars" and has OnGUI draw the win texture.
 * Police contact sets "Arrested" at any time.
 */
using UnityEngine;

public class CriminalPick5 : MonoBehaviour {

	/// <summary>
	/// HitCriminal is the criminal whose collider DisableCollider switches off.
	/// </summary>
	private GameObject Criminal,Criminal1,Criminal2, Criminal3, HitCriminal;
	private GameObject AudianceSet,AudianceSet1,AudianceSet2, AudianceSet3;
	
	private GameObject MajicPoint,MajicPoint1;
	
	private GameObject MainCamera,Navigator;

	private GameObject PoliceCar1, PoliceCar2, PoliceCar3;

	private Texture SuccessfulTexture;
	
	private bool Successbool;
	private GameObject Player;
	private GameObject PoliceCones;
	private GameObject Max;
	private GameObject policeCar;
	/// <summary>
	/// The three poll flags all turn true together on Majic contact.
	/// </summary>
	private bool checkPosition, checkPosition1, checkPosition2;
	/// <summary>
	/// Each array keeps up to 30 recent positions for one police car; slot 0 doubles as the
	/// near-police slot.
	/// </summary>
	private Vector3[] carArray;
	private Vector3[] carArray1;
	private Vector3[] carArray2;
	private int counterCar, counterCar1, counterCar2;
	
	private float distance,distance3,distance4;
	private int counter,counter1,counter2;
	private Transform MagicPointPosition,MagicPointPosition1,MagicPointPosition2;
	private Transform InstantiatingPoint;
	private float distance2;
	// Use this for initialization
	void Start () {

		
		// Restores the global time scale that EnableSuccess sets to 0 on a previous win.
		Time.timeScale = 1;
		
		PlayerPrefs.SetString("Arrested","False");
		
		// LevelComplete is reset here and set True only by EnableSuccess.
		PlayerPrefs.SetString("LevelComplete","False");





		// Index -1 makes the first far-away tick write slot 0.
		counter = -1;
		counter1 = -1;
		counter2 = -1;

		carArray = new Vector3[30];
		carArray1 = new Vector3[30];
		carArray2 = new Vector3[30];
		
		counterCar = 0;
		counterCar1 = 0;
		counterCar2 = 0;

		

		LoadResources();

		Successbool = false;

		checkPosition = false;
		checkPosition1 = false;
		checkPosition2 = false;
		
		// The polls start one second in and repeat every second, but stay idle until Majic
		// contact.
		InvokeRepeating("CheckingPosition", 1, 1);
		InvokeRepeating("CheckingPosition1", 1, 1);
		InvokeRepeating("CheckingPosition2", 1, 1);

		Player = GameObject.FindWithTag("Player");
		
		Criminal = GameObject.FindWithTag("Criminal");
		Criminal1 = GameObject.FindWithTag("Criminal1");
		Criminal2 = GameObject.FindWithTag("Criminal2");
		Criminal3 = GameObject.FindWithTag("Criminal3");

		
		
		MajicPoint = GameObject.FindWithTag("Majic");
		MajicPoint1 = GameObject.FindWithTag("Majic1");



		MagicPointPosition = MajicPoint.transform;
		MagicPointPosition1 = MajicPoint1.transform;

		
		AudianceSet = GameObject.FindWithTag("SetAudiance");
		AudianceSet1 = GameObject.FindWithTag("SetAudiance1");
		AudianceSet2 = GameObject.FindWithTag("SetAudiance2");
		AudianceSet3 = GameObject.FindWithTag("SetAudiance3");
		
		
		
		
		
		
		PoliceCar1 = GameObject.FindWithTag("PoliceCar1");
		PoliceCar2 = GameObject.FindWithTag("PoliceCar2");
		PoliceCar3 = GameObject.FindWithTag("PoliceCar3");
		
		
		
		
		// Max must be found while still active, because FindWithTag skips inactive objects.
		Max = GameObject.FindWithTag("Max");
		Max.SetActive(false);
		


		PlayerPrefs.SetString("AudianceDropped","False");
		PlayerPrefs.SetString("AudianceDropped1","False");
		PlayerPrefs.SetString("AudianceDropped2","False");
		
		MainCamera = GameObject.FindWithTag("MainCamera");
		
		PlayerPrefs.SetString("PickedCriminal","False");
		
		// Unlike the staged version, every criminal starts visible and they are hidden together.
		Criminal.SetActive(true);
		Criminal1.SetActive(true);
		Criminal2.SetActive(true);
		Criminal3.SetActive(true);


		AudianceSet.SetActive(false);
		AudianceSet1.SetActive(false);
		AudianceSet2.SetActive(false);
		AudianceSet3.SetActive(false);

		MajicPoint.SetActive(true);
		MajicPoint1.SetActive(false);
		

		// Counter moves to 1 in PickCriminal and 2 in DropCriminal.
		PlayerPrefs.SetInt("Counter",0);
		
		
		
		

		PoliceCar1.SetActive(false);
		PoliceCar2.SetActive(false);
		PoliceCar3.SetActive(false);
		
		
		
		
		
		Navigator = GameObject.FindWithTag("Navigator");
		
		Navigator.SetActive(true);
		
	}

	/// <summary>
	/// Near PoliceCar3 (under 30 units), the position goes to slot 0 and NearPolice. Otherwise it
	/// is appended and sent to GetDistance. After slot 28 is filled, the next far tick resets
	/// counter to 0 and sends nothing, so writing resumes at slot 1.
	/// </summary>
	void CheckingPosition ()
	{
		if (checkPosition) {

			float distanceCheck;
			
			
			distanceCheck = Vector3.Distance (
				PoliceCar3.transform.position, 
				gameObject.transform.position
				);
			
			if (distanceCheck < 30) {
				carArray [0] = transform.position;
				
				
				GameObject.FindGameObjectWithTag("PoliceCar3").GetComponent<PoliceCarAI>().NearPolice(carArray[0]);
				
			} else {
				counter++;
				if (counter < 29) {
					carArray [counter] = transform.position;
					
					GameObject.FindGameObjectWithTag("PoliceCar3").GetComponent<PoliceCarAI>().GetDistance(carArray[counter]);
				} else {
					counter = 0;
				}
			}
		}
	}
	
	
	/// <summary>
	/// Same scheme for PoliceCar2 with PoliceCarAI1, carArray1 and counter1.
	/// </summary>
	void CheckingPosition1 ()
	{
		if (checkPosition1) {
			
			float distanceCheck;
			
			
			distanceCheck = Vector3.Distance (
				PoliceCar2.transform.position, 
				gameObject.transform.position
				);
			
			if (distanceCheck < 30) {
				carArray1 [0] = transform.position;
				
				
				GameObject.FindGameObjectWithTag("PoliceCar2").GetComponent<PoliceCarAI1>().NearPolice(carArray1[0]);
				
				
			} else {
				counter1++;
				if (counter1 < 29) {
					carArray1 [counter1] = transform.position;
					
					GameObject.FindGameObjectWithTag("PoliceCar2").GetComponent<PoliceCarAI1>().GetDistance(carArray1[counter1]);
					
				} else {
					counter1 = 0;
				}
			}
		}
	}
	
	/// <summary>
	/// Same scheme for PoliceCar1 with PoliceCarAI2, carArray2 and counter2.
	/// </summary>
	void CheckingPosition2 ()
	{
		if (checkPosition2) {
			
			float distanceCheck;
			
			
			distanceCheck = Vector3.Distance (
				PoliceCar1.transform.position, 
				gameObject.transform.position
				);
			
			if (distanceCheck < 30) {
				carArray2 [0] = transform.position;
				
				
				GameObject.FindGameObjectWithTag("PoliceCar1").GetComponent<PoliceCarAI2>().NearPolice(carArray2[0]);
				
				
			} else {
				counter2++;
				if (counter2 < 29) {
					carArray2 [counter2] = transform.position;
					
					GameObject.FindGameObjectWithTag("PoliceCar1").GetComponent<PoliceCarAI2>().GetDistance(carArray2[counter2]);
					
				} else {
					counter2 = 0;
				}
			}
		}
	}

	void Update ()
	{
		
		distance2 = Vector3.Distance (MagicPointPosition.position,
		                                     gameObject.transform.position
		                                     );
		
		distance3 = Vector3.Distance (MagicPointPosition1.position,
		                              gameObject.transform.position
		                              );
		
		// MagicPointPosition2 is never assigned in this class, so distance4 keeps its default 0.
		if (MagicPointPosition2 != null) {
			distance4 = Vector3.Distance (MagicPointPosition2.position,
			                              gameObject.transform.position
			                              );
		}
	}

	/// <summary>
	/// Runs 3 s after Majic contact. Because distance4 stays 0, only the Majic and Majic1 distances
	/// can set PickedCriminal, each needing more than 10 units.
	/// </summary>
	void InstantiateCar ()
	{


		if (distance2 > 10) {
			
			PlayerPrefs.SetString ("PickedCriminal", "True");
			
		}
		if (distance3 > 10) {
			
			PlayerPrefs.SetString ("PickedCriminal", "True");
			
		}
		if (distance4 > 10) {
			
			PlayerPrefs.SetString ("PickedCriminal", "True");
			
		}
	}
	
	void OnCollisionEnter (Collision collision)
	{
		if (collision.gameObject.tag == "Majic") {
			
			
			checkPosition = true;
			
			checkPosition1 = true;
			checkPosition2 = true;
			
			// Hiding the point at once stops repeated contact from re-running this branch.
			MajicPoint.SetActive(false);
			
		
			distance = Vector3.Distance (MagicPointPosition.position,
			                                    gameObject.transform.position
			                                    );

			Invoke ("InstantiateCar", 3);
			
			
			
			// Widened to 80 for one second, then PickCriminal sets 40.
			Camera.main.fieldOfView = 80;
			
			// One-frame nudge: about 5 units up and 5 degrees of turn at 60 fps.
			MainCamera.transform.Translate (0, 300 * Time.smoothDeltaTime, 0);
			MainCamera.transform.Rotate (0, 300 * Time.smoothDeltaTime, 0);
			
			// Deactivating the criminals also disables their colliders, so the death branches
			// below can only fire before this contact.
			Criminal.SetActive (false);
			Criminal1.SetActive (false);
			Criminal2.SetActive (false);
			Criminal3.SetActive (false);
			
			AudianceSet.SetActive (true);
			AudianceSet1.SetActive (true);
			AudianceSet2.SetActive (true);
			AudianceSet3.SetActive (true);
			
			
			
			Invoke ("PickCriminal", 1);
			
			// All cars wake together, matching the three poll flags set above.
			PoliceCar1.SetActive (true);
			PoliceCar2.SetActive (true);
			PoliceCar3.SetActive (true);
			
			
		} else if (collision.gameObject.tag == "Majic1") {
			
			MajicPoint1.SetActive(false);
			Camera.main.fieldOfView = 80;

			
			
			MainCamera.transform.Translate (0, 300 * Time.smoothDeltaTime, 0);
			MainCamera.transform.Rotate (0, 300 * Time.smoothDeltaTime, 0);
			
			
			
			Criminal3.SetActive (false);
			
			PlayerPrefs.SetString ("AudianceDropped", "True");
			
			
			AudianceSet.SetActive (false);
			AudianceSet1.SetActive (false);
			AudianceSet2.SetActive (false);
			AudianceSet3.SetActive (false);
			
			
			
			Invoke ("DropCriminal", 1);
			
			// Max is shown here already; EnableSuccess shows it again when the pause begins.
			Max.SetActive (true);
			
			Invoke ("EnableSuccess", 3);
			
			
		} else if (collision.gameObject.tag == "PoliceCar1") {
			
			// Each police-car branch only records the arrest flag.
			PlayerPrefs.SetString ("Arrested", "True");
			

		} else if (collision.gameObject.tag == "PoliceCar2") {
			
			PlayerPrefs.SetString ("Arrested", "True");
			

		} else if (collision.gameObject.tag == "PoliceCar3") {
			
			PlayerPrefs.SetString ("Arrested", "True");
			

		}else if (collision.gameObject.tag == "Criminal") {
			Criminal.animation.Play("death");
			HitCriminal = Criminal;
			// The collider is turned off 1.5 s later, after the death animation has started.
			Invoke("DisableCollider",1.5f);
			
		}else if (collision.gameObject.tag == "Criminal1") {
			Criminal1.animation.Play("death");
			HitCriminal = Criminal1;
			Invoke("DisableCollider",1.5f);
			
		}else if (collision.gameObject.tag == "Criminal2") {
			Criminal2.animation.Play("death");
			HitCriminal = Criminal2;
			Invoke("DisableCollider",1.5f);
			
		}else if (collision.gameObject.tag == "Criminal3") {
			Criminal3.animation.Play("death");
			HitCriminal = Criminal3;
			Invoke("DisableCollider",1.5f);
			
		}
		
		
	}
	
	/// <summary>
	/// HitCriminal is read when this fires, so overlapping hits both affect the last one stored.
	/// </summary>
	void DisableCollider ()
	{
		HitCriminal.collider.enabled = false;
		
	}
	
	/// <summary>
	/// Pauses scaled time, so Invokes still pending stop; OnGUI keeps drawing the win texture.
	/// </summary>
	void EnableSuccess ()
	{
		Time.timeScale = 0;

		PlayerPrefs.SetString("LevelComplete","True");
		
		PlayerPrefs.SetInt ("Dollars", PlayerPrefs.GetInt ("Dollars") + 50);
		
		Successbool = true;
		
		Max.SetActive (true);
		
	}
	
	/// <summary>
	/// Majic was already hidden on contact, so only Majic1 needs enabling.
	/// </summary>
	void PickCriminal ()
	{
		Camera.main.fieldOfView = 40;
		
		PlayerPrefs.SetInt ("Counter", 1);
		
		
		

		
		MajicPoint1.SetActive (true);
		
		
	}
	
	/// <summary>
	/// Majic1 was already hidden on contact; this sets it inactive again and records Counter 2.
	/// </summary>
	void DropCriminal ()
	{
		Camera.main.fieldOfView = 40;
		
		PlayerPrefs.SetInt ("Counter", 2);
		
		

		MajicPoint1.SetActive (false);
		
		

		
	}
	
	/// <summary>
	/// Yields null if the "gamewinbg" asset is missing from Resources or is not a texture.
	/// </summary>
	void LoadResources()
	{
		SuccessfulTexture = Resources.Load ("gamewinbg") as Texture;
	}

	

	
	/// <summary>
	/// Draws over the whole screen once EnableSuccess has set Successbool.
	/// </summary>
	void OnGUI()
	{
		if (Successbool == true) {
			GUI.DrawTexture (new Rect (0, 0, Screen.width * 1.0f, Screen.height * 1.0f), SuccessfulTexture);
			
		}
	}
	
}
