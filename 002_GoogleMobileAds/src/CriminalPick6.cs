/*
 * Runs a five-stage pickup-and-drop sequence driven by collisions with markers tagged Majic
 * through Majic4. Each collision swaps which criminal, audience set and police car are shown,
 * widens the camera, and one second later calls a step method that narrows the camera, writes the
 * stage number to PlayerPrefs "Counter" and shows the next marker. Only one marker is active at a
 * time, so the stages must be reached in order. The last stage pays a reward and shows a
 * full-screen win texture through OnGUI.
 */
using UnityEngine;
using UnityEngine.UI;

public class CriminalPick6 : MonoBehaviour {
	private GameObject Criminal;
	private GameObject Criminal1;
	private GameObject Criminal2;
	private GameObject Criminal3;

	private GameObject AudianceSet;
	private GameObject AudianceSet1;
	private GameObject AudianceSet2;
	private GameObject AudianceSet3;

	private GameObject MajicPoint;
	private GameObject MajicPoint1;
	private GameObject MajicPoint2;
	private GameObject MajicPoint3;
	private GameObject MajicPoint4;

	private GameObject MainCamera;
	private GameObject Navigator;

	private GameObject PoliceCar;
	private GameObject PoliceCar1;
	private GameObject PoliceCar2;
	private GameObject PoliceCar3;

	private Texture SuccessfulTexture;

	private bool Successbool;

	private GameObject PoliceEnd1;
	private GameObject PoliceEnd2;
	private GameObject PoliceEnd3;
	private GameObject PoliceEnd4;
	private GameObject Max;

	// Use this for initialization

	void Start () {
		// Restores normal speed, because EnableSuccess sets the global Time.timeScale to 0 and
		// that value persists across scenes.
		Time.timeScale = 1;

		LoadResources ();

		Successbool = false;

		// FindWithTag returns only active objects, and null when none has the tag, so each tagged
		// object must be active when Start runs. That is why these lookups come before the
		// SetActive(false) calls below; a missing tag makes the later SetActive throw.
		Criminal = GameObject.FindWithTag ("Criminal");
		Criminal1 = GameObject.FindWithTag ("Criminal1");
		Criminal2 = GameObject.FindWithTag ("Criminal2");
		Criminal3 = GameObject.FindWithTag ("Criminal3");

		MajicPoint = GameObject.FindWithTag ("Majic");
		MajicPoint1 = GameObject.FindWithTag ("Majic1");		
		MajicPoint2 = GameObject.FindWithTag ("Majic2");
		MajicPoint3 = GameObject.FindWithTag ("Majic3");
		MajicPoint4 = GameObject.FindWithTag ("Majic4");

		AudianceSet = GameObject.FindWithTag ("SetAudiance");
		AudianceSet1 = GameObject.FindWithTag ("SetAudiance1");
		AudianceSet2 = GameObject.FindWithTag ("SetAudiance2");
		AudianceSet3 = GameObject.FindWithTag ("SetAudiance3");

		PoliceCar = GameObject.FindWithTag ("PoliceCar");
		PoliceCar1 = GameObject.FindWithTag ("PoliceCar1");
		PoliceCar2 = GameObject.FindWithTag ("PoliceCar2");
		PoliceCar3 = GameObject.FindWithTag ("PoliceCar3");

		// Only the Majic4 stage sets AudianceDropped to "True"; nothing in this class changes
		// AudianceDropped1 after this reset.
		PlayerPrefs.SetString ("AudianceDropped", "False");
		PlayerPrefs.SetString ("AudianceDropped1", "False");

		MainCamera = GameObject.FindWithTag ("MainCamera");

		PoliceEnd1 = GameObject.FindWithTag ("PoliceEnd1");
		PoliceEnd2 = GameObject.FindWithTag ("PoliceEnd2");
		PoliceEnd3 = GameObject.FindWithTag ("PoliceEnd3");
		PoliceEnd4 = GameObject.FindWithTag ("PoliceEnd4");

		Max = GameObject.FindWithTag ("Max");
	
		// Only the first criminal, marker and police car start visible; each later object is shown
		// by the stage before it.
		Criminal.SetActive (true);
		Criminal1.SetActive (false);
		Criminal2.SetActive (false);
		Criminal3.SetActive (false);
		Max.SetActive (false);
		
		AudianceSet.SetActive (false);
		AudianceSet1.SetActive (false);
		AudianceSet2.SetActive (false);
		AudianceSet3.SetActive (false);

		MajicPoint.SetActive (true);
		MajicPoint1.SetActive (false);
		MajicPoint2.SetActive (false);
		MajicPoint3.SetActive (false);
		MajicPoint4.SetActive (false);

		PlayerPrefs.SetInt ("Counter", 0);

		Navigator = GameObject.FindWithTag ("Navigator");
		Navigator.SetActive (true);
		PoliceCar.SetActive (true);
		PoliceCar1.SetActive (false);
		PoliceCar2.SetActive (false);
		PoliceCar3.SetActive (false);
	
	}
	
	// Update is called once per frame
	void Update () {

	}

	void OnCollisionEnter(Collision collision) {
	
		if(collision.gameObject.tag == "Majic")
		{
			// The nudge is applied once and scaled by smoothDeltaTime: at 60 fps (about 0.0167 s)
			// it moves the camera about 5 units up and turns it about 5 degrees.
			Camera.main.fieldOfView = 80;
			MainCamera.transform.Translate (0.0f, 300.0f * Time.smoothDeltaTime, 0.0f);
			MainCamera.transform.Rotate (0.0f, 300.0f * Time.smoothDeltaTime, 0.0f);
			
			Criminal.SetActive(false);
			Criminal1.SetActive(true);
			
			AudianceSet.SetActive(true);
		
			// The one-second delay keeps the wide view on screen before PickCriminal narrows it
			// again and reveals Majic1.
			Invoke("PickCriminal", 1);

			PoliceCar.SetActive(false);
			PoliceCar1.SetActive(true);
		}
		else if(collision.gameObject.tag == "Majic1")
		{
			Camera.main.fieldOfView = 80;
			MainCamera.transform.Translate (0.0f, 300.0f * Time.smoothDeltaTime, 0.0f);
			MainCamera.transform.Rotate (0.0f, 300.0f * Time.smoothDeltaTime, 0.0f);
			
			Criminal1.SetActive(false);
			Criminal2.SetActive(true);
			
			AudianceSet1.SetActive(true);

			PoliceCar1.SetActive(false);
			PoliceCar2.SetActive(true);

			Invoke("DropCriminal", 1);
		}
		else if(collision.gameObject.tag == "Majic2")
		{
			Camera.main.fieldOfView = 80;
			MainCamera.transform.Translate (0.0f, 300.0f * Time.smoothDeltaTime, 0.0f);
			MainCamera.transform.Rotate (0.0f, 300.0f * Time.smoothDeltaTime, 0.0f);
			
			// Unlike the earlier stages, this one does not activate a next criminal.
			Criminal2.SetActive(false);
			
			AudianceSet2.SetActive(true);

			PoliceCar2.SetActive(false);
			PoliceCar3.SetActive(true);

			Debug.Log("In Majic2");

			Invoke("PickCriminal1", 1);
		}
		else if(collision.gameObject.tag == "Majic3")
		{
			Camera.main.fieldOfView = 80;
			MainCamera.transform.Translate (0.0f, 300.0f * Time.smoothDeltaTime, 0.0f);
			MainCamera.transform.Rotate (0.0f, 300.0f * Time.smoothDeltaTime, 0.0f);
			
			AudianceSet.SetActive(false);
			AudianceSet1.SetActive(false);
			AudianceSet2.SetActive(false);

			PoliceCar3.SetActive(false);

			Invoke("DropCriminal1", 1);
		}
		else if (collision.gameObject.tag == "Majic4") {
			Camera.main.fieldOfView = 80;
			MainCamera.transform.Translate (0.0f, 300.0f * Time.smoothDeltaTime, 0.0f);
			MainCamera.transform.Rotate (0.0f, 300.0f * Time.smoothDeltaTime, 0.0f);

			// The final stage hides its own marker and the Navigator, so this branch cannot fire
			// again, then pays out after three seconds.
			PlayerPrefs.SetString ("AudianceDropped", "True");

			Max.SetActive(true);

			Invoke("EnableSuccess", 3);

			MajicPoint4.SetActive(false);

			Navigator.SetActive(false);


		}  
	}

	void EnableSuccess(){
		// Once time is frozen, Successbool makes OnGUI draw the win texture. The reward adds 50 to
		// Dollars, and GetInt starts from 0 if that key was never saved.
		Time.timeScale = 0;
		Successbool = true;

		PlayerPrefs.SetInt("Dollars", PlayerPrefs.GetInt("Dollars")+50);
	}

	void PickCriminal(){
		Camera.main.fieldOfView = 40;
		// Counter records progress: it is 1 here, then 2, 3 and 4 in the step methods that follow.
		PlayerPrefs.SetInt ("Counter", 1);

		MajicPoint.SetActive (false);
		MajicPoint1.SetActive (true);
	}

	void DropCriminal(){
		Camera.main.fieldOfView = 40;
		PlayerPrefs.SetInt ("Counter", 2);

		MajicPoint1.SetActive (false);
		MajicPoint2.SetActive (true);

	}

	void PickCriminal1(){
		Camera.main.fieldOfView = 40;
		PlayerPrefs.SetInt ("Counter", 3);

		MajicPoint2.SetActive (false);
		MajicPoint3.SetActive (true);
	}

	void DropCriminal1(){
		Camera.main.fieldOfView = 40;
		PlayerPrefs.SetInt ("Counter", 4);

		MajicPoint3.SetActive (false);
		MajicPoint4.SetActive (true);
	}

	void LoadResources(){

		// The result is null if no Texture named gamewinbg exists under a Resources folder.
		SuccessfulTexture = Resources.Load ("gamewinbg") as Texture;

	}

	void OnGUI()
	{
		if(Successbool)
		{
			GUI.DrawTexture(new Rect(0, 0, Screen.width*1, Screen.height*1), SuccessfulTexture);
		}
	}
}
