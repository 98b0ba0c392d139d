/*
 * Runs a level in which the object carrying this script must touch four tagged marker points in
 * order. Each contact hides or shows criminals and audience sets and briefly widens the camera
 * view. One second later the view narrows again and the next marker appears. The first and third
 * markers also switch on a police car and a once-per-second tracker that sends this object's
 * position to that car's AI. Progress goes into PlayerPrefs keys. The fourth marker schedules the
 * success step, which pauses time, adds 50 to the saved dollars and makes OnGUI draw a full-screen
 * image.
 */
using UnityEngine;
using UnityEngine.UI;

public class CriminalPick1 : MonoBehaviour {

	GameObject Criminal ;
	GameObject Criminal1 ;
	GameObject Criminal2 ;
	GameObject Criminal3 ;
	GameObject HitCriminal ;
	GameObject AudianceSet ;
	GameObject AudianceSet1 ;
	GameObject MajicPoint;
	GameObject MajicPoint1;
	GameObject MajicPoint2;
	GameObject MajicPoint3;
	GameObject MainCamera;
	GameObject Navigator;
	GameObject PoliceCar2;
	GameObject PoliceCar3;
	Texture SuccessfulTexture;
	/// <summary>
	/// Set by EnableSuccess; while true, OnGUI draws SuccessfulTexture over the whole screen.
	/// </summary>
	bool Successbool;
	GameObject Player;

	GameObject PoliceCones;
	GameObject policeCar;
	/// <summary>
	/// These gate CheckingPosition and CheckingPosition1. They stay false until the first and third
	/// markers are touched, so until then the repeating calls do nothing.
	/// </summary>
	bool checkPosition;
	bool checkPosition1;
	/// <summary>
	/// Thirty-slot position histories passed to the police car AIs, indexed by counter and
	/// counter1.
	/// </summary>
	Vector3 [] carArray;
	Vector3 [] carArray1;
	int counterCar;
	int counterCar1;
	float distance;
	float distance3;
	/// <summary>
	/// These start at -1 so that the first far-away tick writes slot 0.
	/// </summary>
	int counter;
	int counter1;
	float distance2;
	Transform MagicPointPosition;
	Transform MagicPointPosition1;
	Transform InstantiatingPoint;



void Start () {
	
		// Restores normal time, since EnableSuccess leaves it at 0 when a level is won.
		Time.timeScale = 1;
		PlayerPrefs.SetString("Arrested","False");
		counter = -1;
		counter1 = -1;
		carArray = new Vector3[30];
		carArray1 = new Vector3[30];
		counterCar = 0;
		counterCar1 = 0;
		LoadResources();
		Successbool = false;
		checkPosition = false;
		checkPosition1 = false;
		// Both start after one second and then repeat every second for the life of the object.
		InvokeRepeating("CheckingPosition", 1, 1);
		InvokeRepeating("CheckingPosition1", 1, 1);

		PlayerPrefs.SetString("LevelComplete","False");
		// References are cached while these objects are still active. FindWithTag does not return
		// inactive objects, and most of these are deactivated a few lines below.
		Player = GameObject.FindWithTag("Player");
		Criminal = GameObject.FindWithTag("Criminal");
		Criminal1 = GameObject.FindWithTag("Criminal1");
		Criminal2 = GameObject.FindWithTag("Criminal2");
		Criminal3 = GameObject.FindWithTag("Criminal3");
		MajicPoint = GameObject.FindWithTag("Majic");
		MajicPoint1 = GameObject.FindWithTag("Majic1");
		MajicPoint2 = GameObject.FindWithTag("Majic2");
		MajicPoint3 = GameObject.FindWithTag("Majic3");
		MagicPointPosition = MajicPoint.transform;
		// This is the transform of the third marker (Majic2), so distance3 in Update measures to
		// that marker.
		MagicPointPosition1 = MajicPoint2.transform;
		AudianceSet = GameObject.FindWithTag("SetAudiance");
		AudianceSet1 = GameObject.FindWithTag("SetAudiance1");
		PoliceCar2 = GameObject.FindWithTag("PoliceCar2");
		PoliceCar3 = GameObject.FindWithTag("PoliceCar3");
		PlayerPrefs.SetString("AudianceDropped","False");
		PlayerPrefs.SetString("AudianceDropped1","False");
		PlayerPrefs.SetString("AudianceDropped2","False");
		MainCamera = GameObject.FindWithTag("MainCamera");
		PlayerPrefs.SetString("PickedCriminal","False");
		// Only the first criminal and the first marker start visible; the collision steps show the
		// later ones.
		Criminal.SetActive(true);
		Criminal1.SetActive(false);
		Criminal2.SetActive(false);
		Criminal3.SetActive(false);
		AudianceSet.SetActive(false);
		AudianceSet1.SetActive(false);
		MajicPoint.SetActive(true);
		MajicPoint1.SetActive(false);
		MajicPoint2.SetActive(false);
		MajicPoint3.SetActive(false);
		PlayerPrefs.SetInt("Counter",0);
		PoliceCar2.SetActive(false);
		PoliceCar3.SetActive(false);
		Navigator = GameObject.FindWithTag("Navigator");
		Navigator.SetActive(true);

	}
	void CheckingPosition()

	{
		// When enabled, this runs once per second. Within 30 units of PoliceCar3 the current
		// position goes to NearPolice; farther away it goes into the next slot and to GetDistance.
		// Trace: counter runs 0 to 28 with one call per tick. On the next far tick it reaches 29
		// and is reset to 0 with no call, so the tick after that writes slot 1.
		if(checkPosition)
			
		{
			// This is a local variable; the field of the same name is not changed.
			float distance = Vector3.Distance( PoliceCar3.transform.position , this.gameObject.transform.position);
			
			if(distance < 30)
			{
				carArray[0] = this.gameObject.transform.position;  
				// The tag lookup finds the car only while it is active, and the Majic branch
				// activates it in the same step that sets checkPosition.
				GameObject.FindGameObjectWithTag("PoliceCar3").GetComponent<PoliceCarAI>().NearPolice(carArray[0]);
			}
			else
			{
				counter++;
				
				if(counter<29)
				{
					carArray[counter] = this.gameObject.transform.position;  
					GameObject.FindGameObjectWithTag("PoliceCar3").GetComponent<PoliceCarAI>().GetDistance(carArray[counter]); 	
					
					
				}
				else
				{ 
					counter = 0;
				}
				
			}
		}
	}
	/// <summary>
	/// Same tracker as CheckingPosition, but for PoliceCar2 and its PoliceCarAI1, using carArray1
	/// and counter1.
	/// </summary>
	void CheckingPosition1()

	{
		if(checkPosition1)
			
		{
			float distance = Vector3.Distance( PoliceCar2.transform.position , this.gameObject.transform.position);
			
			if(distance < 30)
			{
				carArray1[0] = this.gameObject.transform.position;  
				GameObject.FindGameObjectWithTag("PoliceCar2").GetComponent<PoliceCarAI1>().NearPolice(carArray1[0]);
			}
			else
			{
				counter1++;
				
				if(counter1<29)
				{
					carArray1[counter1] = this.gameObject.transform.position;  
					GameObject.FindGameObjectWithTag("PoliceCar2").GetComponent<PoliceCarAI1>().GetDistance(carArray1[counter1]); 	
					
					
				}
				else
				{ 
					counter1 = 0;
				}
				
			}
		}
	}

	void Update () {
		
		// Recomputed every frame so that InstantiateCar, run three seconds after a marker contact,
		// sees current distances.
		distance2 = Vector3.Distance(MagicPointPosition.position, this.gameObject.transform.position);
		distance3 = Vector3.Distance(MagicPointPosition1.position, this.gameObject.transform.position);
	

	}
	void InstantiateCar()
	{

		// Either check alone is enough, so the key is set if the player is more than 10 units from
		// the first marker or the third marker at that moment.
		if(distance2 > 10)
		{
			PlayerPrefs.SetString("PickedCriminal","True");
		}
		if(distance3 > 10)
		{
			PlayerPrefs.SetString("PickedCriminal","True");
		}

	}


void OnCollisionEnter(Collision collision)
	{

	// First marker: starts the PoliceCar3 chase and swaps the first criminal for the first
	// audience set; PickCriminal follows one second later.
	if(collision.gameObject.tag == "Majic")
		{
			checkPosition = true;
			MajicPoint.SetActive(false);	 
			distance = Vector3.Distance(MagicPointPosition.position, this.gameObject.transform.position);
			Invoke("InstantiateCar" , 3);
			Camera.main.fieldOfView = 80;
			// This is a single nudge per contact, not an animation. At 60 frames per second
			// smoothDeltaTime is about 0.0167, so the camera rises about 5 units and turns about 5
			// degrees.
			MainCamera.transform.Translate(0,300*Time.smoothDeltaTime,0);
			MainCamera.transform.Rotate(0, 300 * Time.smoothDeltaTime, 0);   
			Criminal.SetActive(false);
			AudianceSet.SetActive(true);
			Invoke("PickCriminal", 1);
			PoliceCar3.SetActive(true);



		}
		else if(collision.gameObject.tag == "Majic1")
		{

			// Second marker: shows Criminal1 and Criminal2, records the audience drop and
			// schedules DropCriminal, which opens the third marker.
			MajicPoint1.SetActive(false);
			Camera.main.fieldOfView = 80;
			MainCamera.transform.Translate(0,300*Time.smoothDeltaTime,0);
			MainCamera.transform.Rotate(0, 300 * Time.smoothDeltaTime, 0);  
			Criminal1.SetActive(true);
			Criminal2.SetActive(true);
			PlayerPrefs.SetString("AudianceDropped","True");
			AudianceSet.SetActive(false);
			Invoke("DropCriminal", 1);
		}
		else if(collision.gameObject.tag == "Majic2")
		{
			// Third marker: starts the PoliceCar2 chase and shows Criminal3 and the second
			// audience set; PickCriminal1 then opens the fourth marker.
			MajicPoint2.SetActive(false);
			checkPosition1 = true;	
			distance3 = Vector3.Distance(MagicPointPosition1.position, this.gameObject.transform.position);
			Invoke("InstantiateCar" , 3);
			Camera.main.fieldOfView = 80;	
			MainCamera.transform.Translate(0,300*Time.smoothDeltaTime,0);
			MainCamera.transform.Rotate(0, 300 * Time.smoothDeltaTime, 0);
			Criminal2.SetActive(false);
			Criminal3.SetActive(true);
			AudianceSet1.SetActive(true);
			Invoke("PickCriminal1", 1);
			PoliceCar2.SetActive(true);
		}
		else if(collision.gameObject.tag == "Majic3")
		{
			// Fourth marker: Navigator is switched off one second later and the success step runs
			// after three.
			MajicPoint3.SetActive(false);
			Camera.main.fieldOfView = 80;
			MainCamera.transform.Translate(0,300*Time.smoothDeltaTime,0);
			MainCamera.transform.Rotate(0, 300 * Time.smoothDeltaTime, 0);
			Criminal3.SetActive(false);
			PlayerPrefs.SetString("AudianceDropped1","True");
			AudianceSet1.SetActive(false);
		Invoke("DropCriminal1", 1);
			Invoke("EnableSuccess", 3);


		}
		else if(collision.gameObject.tag == "PoliceCar2")
			
		{
			// Touching either police car only sets the flag; nothing in this class ends the level.
			PlayerPrefs.SetString("Arrested","True");
		}
		
		else if(collision.gameObject.tag == "PoliceCar3")
			
		{
			PlayerPrefs.SetString("Arrested","True");
		}
		else if(collision.gameObject.tag == "Criminal")
			
		{
			// Plays the death clip through the legacy Animation component and drops the collider
			// 1.5 seconds later. HitCriminal holds only the last criminal hit, so if both are hit
			// within that time, both pending calls act on the later one.
			Criminal.animation.Play("death");
			HitCriminal = Criminal;
			PlayerPrefs.SetString("Arrested","True");	
			Invoke("DisableCollider",1.5f);
		}
		
		else if(collision.gameObject.tag == "Criminal2")
			
		{
			Criminal2.animation.Play("death");
			HitCriminal = Criminal2;
			PlayerPrefs.SetString("Arrested","True");
			Invoke("DisableCollider",1.5f);
		}

	}
	

void DisableCollider()
{
	HitCriminal.collider.enabled = false;
}

	void EnableSuccess()
    {
		// Pausing scaled time also halts pending Invoke and InvokeRepeating calls, so the trackers
		// stop.
		Time.timeScale = 0;
		PlayerPrefs.SetString("LevelComplete","True");

		// Adds 50 to the saved total; GetInt returns 0 if the key has never been set.
		PlayerPrefs.SetInt("Dollars", PlayerPrefs.GetInt("Dollars")+50);
		Successbool = true;
    }

	void PickCriminal()
	{
		Camera.main.fieldOfView = 40;
		// Counter becomes 1, 2 and 3 in the follow-ups to the first three markers; this class only
		// writes it.
		PlayerPrefs.SetInt("Counter",1);
		MajicPoint1.SetActive(true);
	}

	void DropCriminal()
	{
		Camera.main.fieldOfView = 40;
		PlayerPrefs.SetInt("Counter",2);
		MajicPoint2.SetActive(true);
	}

	void PickCriminal1()
	{
		Camera.main.fieldOfView = 40;
		PlayerPrefs.SetInt("Counter",3);
		MajicPoint3.SetActive(true);
	}
	void DropCriminal1()
	{
		Camera.main.fieldOfView = 40;
		Navigator.SetActive(false);
	}

    void LoadResources()
    {
		// Yields null if no texture asset of that name exists under a Resources folder.
		SuccessfulTexture = Resources.Load("gamewinbg") as Texture;
    }

    void OnGUI()
	{
		if (Successbool)
			GUI.DrawTexture(new Rect(0, 0, Screen.width * 1, Screen.height * 1), SuccessfulTexture);

			
	}
}
