/*
 * Runs a step-by-step tutorial overlay for the player's truck. Each step freezes the game with
 * Time.timeScale 0, shows a prompt, and resumes when CanControlScript reports the matching action:
 * engine on, then seat belt. The final objective step resumes on any key instead. The objective
 * text is chosen by the loaded scene index. When the get_traila or Drop_traila flag is raised, a
 * trailer message shows until a delayed Invoke clears it.
 */
using UnityEngine;

public class Level1Script : MonoBehaviour {

	public Texture2D circle;
	public GUIStyle textStyle;
	public GameObject destinationGlow;
	
	GameObject playerCar;
	
	/// <summary>
	/// Step flags for the overlay. Update and OnGUI test them in order with else-if, so only the
	/// first true one acts each frame.
	/// </summary>
	bool startCar, fastenSeatBelt, destination, lastcheck_bool;
	
	// Use this for initialization
	void Start () {
		lastcheck_bool = true;
		startCar = false; fastenSeatBelt = false; destination=false;
		// Scene 22 shows the longest objective line, so its font is scaled against 2000 instead of
		// 1200. On a 1920-wide screen that gives 48 instead of 80, using integer division.
		if(Application.loadedLevel == 22)
		{
			textStyle.fontSize = Screen.width*50/2000;
		}
		else
		{
			textStyle.fontSize = Screen.width*50/1200;
		}
		// Needs a GameController on this same object. Its playerCar is the object whose
		// CanControlScript is polled below.
		playerCar = GetComponent<GameController>().playerCar;
		// Invoke counts scaled game time, so StopTime runs after two seconds of unpaused play. It
		// allows pausing and sets the static started flag.
		Invoke("StopTime", 2f);
	}
	
	void Update () {
		if(startCar && playerCar.GetComponent<CanControlScript>().carON)
		{
			// Invoke counts scaled time, so it can fire only because timeScale returns to 1 in
			// this same block. ActivateDestination then freezes the game again for the objective
			// prompt.
			Invoke("ActivateDestination", 1f);
		 	fastenSeatBelt = false; 
			startCar = false;
			Time.timeScale = 1f;
		}
		else if(fastenSeatBelt && playerCar.GetComponent<CanControlScript>().seatBelt)
		{
			fastenSeatBelt = false;
			Time.timeScale = 1f;
			Invoke("ActivateDestination", 1f);
		}
		else if(destination && Input.anyKeyDown)
		{
			// Any key dismisses the objective, resumes time and allows pausing again.
			destination=false; 
			Time.timeScale = 1f; 
			playerCar.GetComponent<CanControlScript>().allowPause = true;
		}
	}
	void StopTime()
	{
		playerCar.GetComponent<CanControlScript>().allowPause = true;
		CanControlScript.started = true;
	}
	/// <summary>
	/// Freezes the game, raises the seat-belt step and lets the car accept the seat-belt action
	/// that Update waits for.
	/// </summary>
	void FastenStBelt()
	{
		Time.timeScale = 0f;
		fastenSeatBelt = true;
		playerCar.GetComponent<CanControlScript>().allowSeatBelt = true;
	}
	/// <summary>
	/// Freezes the game to show the objective. Update waits for any key to lift the freeze.
	/// </summary>
	void ActivateDestination()
	{
		Time.timeScale = 0f;
		destination=true;
	}
	void OnGUI()
	{
		// Draws beneath GUI at depth -2 or lower, such as the leaderboard buttons.
		GUI.depth = -1;
		if(startCar)
		{
			GUI.DrawTexture(new Rect(Screen.width * 0.55f, Screen.height * 0.8f, Screen.width * 0.15f, Screen.height * 0.2f), circle);
			GUI.Label(new Rect(Screen.width * 0.25f, Screen.height * 0.4f, Screen.width * 0.3f, Screen.height * 0.3f), "1) Start Your Truck", textStyle);
		}
		else if(fastenSeatBelt)
		{
			GUI.DrawTexture(new Rect(Screen.width * 0.3f, Screen.height * 0.8f, Screen.width * 0.15f, Screen.height * 0.2f), circle);
			GUI.Label(new Rect(Screen.width * 0.25f, Screen.height * 0.4f, Screen.width * 0.3f, Screen.height * 0.3f), "2) Fasten Seat Belt", textStyle);
		}
		else if(destination)
		{
			// The scene index picks the objective text: 4, 8 and 12 park the truck; 6, 10 and 14
			// fetch and park a trailer; 16, 18 and 20 park trailer and truck; 22 handles two
			// trailers. Any other index shows no objective text.
			if(Application.loadedLevel == 4||Application.loadedLevel == 8||Application.loadedLevel == 12)
			{
				GUI.Label(new Rect(Screen.width * 0.15f, Screen.height * 0.35f, Screen.width * 0.3f, Screen.height * 0.3f), "3) Park Your Truck", textStyle);
				GUI.Label(new Rect(Screen.width * 0.25f, Screen.height * 0.55f, Screen.width * 0.3f, Screen.height * 0.3f), " For Target Follow Arrow", textStyle);
			}
			else if(Application.loadedLevel == 6 || Application.loadedLevel == 10 || Application.loadedLevel == 14)
			{
				GUI.Label(new Rect(Screen.width * 0.15f, Screen.height * 0.35f, Screen.width * 0.3f, Screen.height * 0.3f), "3) Pick Trailer And Park It", textStyle);
				GUI.Label(new Rect(Screen.width * 0.25f, Screen.height * 0.55f, Screen.width * 0.3f, Screen.height * 0.3f), " For Target Follow Arrow", textStyle);
			}
			else if(Application.loadedLevel == 16 || Application.loadedLevel == 18 || Application.loadedLevel == 20)
			{
				GUI.Label(new Rect(Screen.width * 0.15f, Screen.height * 0.35f, Screen.width * 0.3f, Screen.height * 0.3f), "3) Park Trailer And Park Truck", textStyle);
				GUI.Label(new Rect(Screen.width * 0.25f, Screen.height * 0.55f, Screen.width * 0.3f, Screen.height * 0.3f), " For Target Follow Arrow", textStyle);
			}
			else if(Application.loadedLevel == 22)
			{
				GUI.Label(new Rect(Screen.width * 0.05f, Screen.height * 0.35f, Screen.width * 0.3f, Screen.height * 0.3f), "3) Pick Trailer and Park it, Pick Another Trailer and Park", textStyle);
				GUI.Label(new Rect(Screen.width * 0.25f, Screen.height * 0.55f, Screen.width * 0.3f, Screen.height * 0.3f), " For Target Follow Arrow", textStyle);
			}
		}
		// OnGUI runs several times a frame, so each call while the flag is 1 queues another
		// Get_traila. The first one to fire, five seconds of game time later, clears the flag and
		// hides the message.
		if(PlayerPrefs.GetInt("get_traila") == 1)
		{
			Invoke("Get_traila",5f);
			GUI.Label(new Rect(Screen.width * 0f, Screen.height * 0.4f, Screen.width * 0.3f, Screen.height * 0.3f), "Excellent, Now Park Your Trailer ", textStyle);
		}
		if(PlayerPrefs.GetInt("Drop_traila") == 1)
		{
			Invoke("Drop_traila",5f);
			GUI.Label(new Rect(Screen.width * 0f, Screen.height * 0.4f, Screen.width * 0.3f, Screen.height * 0.3f), "Excellent, Now Get Other Trailer ", textStyle);
		}
		// A value of 2 switches the message to parking the truck. Drop_traila resets either value
		// to 0.
		if(PlayerPrefs.GetInt("Drop_traila") == 2)
		{
			Invoke("Drop_traila",5f);
			GUI.Label(new Rect(Screen.width * 0f, Screen.height * 0.4f, Screen.width * 0.3f, Screen.height * 0.3f), "Excellent, Now Park your Truck", textStyle);
		}
	}
	
	void Drop_traila()
	{
		PlayerPrefs.SetInt("Drop_traila",0);
	}
	void Get_traila()
	{
		PlayerPrefs.SetInt("get_traila",0);
	}
}
