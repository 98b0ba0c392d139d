/*
 * Draws the game's front-end menu with immediate-mode GUI as a four-screen state machine: main
 * screen, level choice, car model choice and colour choice. Three bools pick the screen; all false
 * means the main screen, and each button moves between screens by switching them. Settings and
 * unlock flags live in PlayerPrefs as "TRUE"/"FALSE" strings and ints, read each frame while
 * drawing. The chosen car's preview is the one active object among car1 and car2. The final SELECT
 * stores the car id, calls destroyBanner and loads a scene chosen by the level picked.
 */
using UnityEngine;

public class MainMenuScript : MonoBehaviour {
	
	/// <summary>
	/// Preview models by colour slot: car1[i] and car2[i] are the two models in colour i. The loops
	/// index car2 by car1.Length, so car2 needs at least as many entries as car1.
	/// </summary>
	public GameObject[] car1;
	public GameObject[] car2;
	
	public Texture2D screenBG;
	
	public GUIStyle playButton;
	public GUIStyle levelButton;
	public GUIStyle levelLocked;
	public GUIStyle arrowButton;
	public GUIStyle soundStyle;
	public GUIStyle bigLock;
	
	public GUIStyle textStyle;
	public GUIStyle textStyle2;
	public GUIStyle textStyle3;
	
	/// <summary>
	/// Loaded in Awake, which runs before Start and before any OnGUI click can play them.
	/// </summary>
	AudioClip clickFX;
	AudioClip backFX;
	
	/// <summary>
	/// Screen flags: play is the level screen, carSelect the model screen and colorSelect the
	/// colour screen.
	/// </summary>
	bool play;
	bool carSelect;
	bool colorSelect;
	
	bool sound;
	
	int carIndex;
	/// <summary>
	/// Scene offset added to the current scene index on the final SELECT; levels 1, 2 and 3 set it
	/// to 1, 3 and 5.
	/// </summary>
	int loadLevel;
	
	/// <summary>
	/// Car id as "model.colour", for example "2.3" for car2[2]; it is appended to "UnlockedCar" to
	/// form the unlock key.
	/// </summary>
	string carID;
	
	void Start () {
		gameObject.GetComponent<LeaderboardAchievement> ().mainScreen = true;
		if (GoogleAnalyticsV3.instance) {
			GoogleAnalyticsV3.instance.LogScreen ("MainMenu");
		}
		
		play = false;
		carSelect = false;
		colorSelect = false;
		carIndex = 0;
		loadLevel = 1;
		// Font sizes scale with screen width by integer arithmetic, so a 1280-pixel-wide screen
		// gets 1280*70/1000 = 89 for playButton.
		playButton.fontSize = (Screen.width * 70) / 1000;
		soundStyle.fontSize = (Screen.width * 45) / 1000;
		levelButton.fontSize = (Screen.width * 75) / 1000;
		levelLocked.fontSize = (Screen.width * 75) / 1000;
		textStyle.fontSize = (Screen.width * 75) / 1000;
		textStyle2.fontSize = (Screen.width * 75) / 1000;
		textStyle3.fontSize = (Screen.width * 30) / 1000;
		bigLock.fontSize = (Screen.width * 200) / 1000;
		
		// Cars unlock from level progress, written only when the car key was never set, so a
		// stored value is never overwritten. The first colour of each model is always set
		// unlocked.
		if (PlayerPrefs.GetString ("UnlockedLevel2") == "TRUE") {
			if (PlayerPrefs.GetString ("UnlockedCar1.2") == string.Empty){
				PlayerPrefs.SetString ("UnlockedCar1.2", "TRUE");
			}
		}
		if (PlayerPrefs.GetString ("UnlockedLevel3") == "TRUE") {
			if (PlayerPrefs.GetString ("UnlockedCar1.3") == string.Empty){
				PlayerPrefs.SetString ("UnlockedCar1.3", "TRUE");
			}
		}
		
		PlayerPrefs.SetString ("UnlockedCar2.1", "TRUE");
		
		if (PlayerPrefs.GetString ("UnlockedLevel6") == "TRUE") {
			if (PlayerPrefs.GetString ("UnlockedCar2.2") == string.Empty){
				PlayerPrefs.SetString ("UnlockedCar2.2", "TRUE");
			}
		}
		if (PlayerPrefs.GetString ("UnlockedLevel8") == "TRUE") {
			if (PlayerPrefs.GetString ("UnlockedCar2.3") == string.Empty){
				PlayerPrefs.SetString ("UnlockedCar2.3", "TRUE");
			}
		}
		
		PlayerPrefs.SetString ("UnlockedCar1.1", "TRUE");
		
		// Starts the preview on car1 colour 0 with every other model hidden, matching carID "1.1".
		for (int i = 0; i < car1.Length; i++) {
			car1[i].SetActive (false);
			car2[i].SetActive (false);
		}
		car1[0].SetActive (true);
		carID = "1.1";
		
		// Any stored value other than "FALSE", including no value, turns sound on.
		if (PlayerPrefs.GetString ("Sound") == "FALSE") {
			sound = false;
			AudioListener.volume = 0;
		}
		else {
			sound = true;
			AudioListener.volume = 1;
		}
		
		// GetInt returns 0 for a missing key, so the first run stores the 750 (MED) default.
		if (PlayerPrefs.GetInt ("DrawDistance") == 0) {
			PlayerPrefs.SetInt ("DrawDistance", 750);
		}
	}
	
	/// <summary>
	/// Clips come from a Resources folder; PlayOneShot later plays them through this object's
	/// AudioSource.
	/// </summary>
	void Awake() {
		clickFX = Resources.Load("Sounds/Click", typeof(AudioClip)) as AudioClip;
		backFX = Resources.Load("Sounds/Back", typeof(AudioClip)) as AudioClip;
	}
	
	void Update () {
		
	}
	
	/// <summary>
	/// Swaps between the two models at colour 0 only. It is reached only while carIndex is 0, since
	/// every level button resets it. If neither object is active, nothing changes.
	/// </summary>
	void ChangeCar() {
		if (car1[0].activeInHierarchy) {
			car1[0].SetActive (false);
			car2[0].SetActive (true);
		}
		else if (car2[0].activeInHierarchy) {
			car1[0].SetActive (true);
			car2[0].SetActive (false);
		}
	}
	
	/// <summary>
	/// Hides whichever model is showing at carIndex and shows the same model at the next slot,
	/// updating carID to match. For example, car2 at index 1 with i = 1 becomes index 2 and carID
	/// "2.3". Index 2 plus 1 wraps to 0.
	/// </summary>
	void ChangeColor(int i) {
		int cur = 0;
		if (car1[carIndex].activeInHierarchy) {
			cur = 1;
			car1[carIndex].SetActive (false);
		}
		else if (car2[carIndex].activeInHierarchy) {
			cur = 2;
			car2[carIndex].SetActive (false);
		}
		carIndex += i;
		if (carIndex >= 3){
			carIndex = 0;
		}
		if (carIndex < 0){
			carIndex = 3;
		}
		if (cur == 1) {
			car1[carIndex].SetActive (true);
			carID = "1." + (carIndex + 1);
		}
		else if (cur == 2) {
			car2[carIndex].SetActive (true);
			carID = "2." + (carIndex + 1);
		}
	}
	
	/// <summary>
	/// OnGUI can run several times per frame. Each branch redraws its screen and handles clicks in
	/// the same call, as GUI.Button returns true on the click event.
	/// </summary>
	void OnGUI() {
		// The background covers the screen only on the main and level screens, so the 3D car
		// previews stay visible during model and colour choice.
		if (!carSelect && !colorSelect) {
			GUI.DrawTexture(new Rect(0,0,Screen.width,Screen.height), screenBG);
		}
		// Escape quits only from the main screen.
		if (!play && !carSelect && !colorSelect) {
			if (Input.GetKeyDown(KeyCode.Escape)) 
			{
				Application.Quit();
			}
			
			if (GUI.Button (new Rect (Screen.width * 0.1f,Screen.height * 0.225f,Screen.width * 0.4f,Screen.height * 0.1f), "PLAY", playButton)) {
				play = true;
				gameObject.GetComponent<LeaderboardAchievement> ().mainScreen = false;
				audio.PlayOneShot (clickFX);
			}
			
			if (GUI.Button (new Rect (Screen.width * 0.5f,Screen.height * 0.225f,Screen.width * 0.4f,Screen.height * 0.1f), "MORE APPS", playButton)) {
				audio.PlayOneShot (clickFX);
				Application.OpenURL ("https://play.google.com/store/apps/dev?id=DEVELOPER_ID&hl=en");
			}
			
			// The button shows the current state and flips AudioListener.volume and the stored
			// "Sound" flag. When turning sound off, the click plays before the volume drops to 0;
			// when turning it on, after the volume rises.
			if (sound) {
				if (GUI.Button (new Rect (Screen.width * 0.025f,Screen.height * 0.9f,Screen.width * 0.05f,Screen.width * 0.055f), "2", soundStyle)) {
					audio.PlayOneShot (clickFX);
					AudioListener.volume = 0;
					sound = false;
					PlayerPrefs.SetString ("Sound", "FALSE");
				}
			}
			else {
				if (GUI.Button (new Rect (Screen.width * 0.025f,Screen.height * 0.9f,Screen.width * 0.05f,Screen.width * 0.055f), "0", soundStyle)) {
					sound = true;
					PlayerPrefs.SetString ("Sound", "TRUE");
					audio.PlayOneShot (clickFX);
					AudioListener.volume = 1;
				}
			}
		}
		else if (play) {
			PlayerPrefs.SetString ("UnlockedLevel2", "TRUE");
			PlayerPrefs.SetString ("UnlockedLevel3", "TRUE");
			
			// Each level button resets the preview to car1 colour 0, carID "1.1" and carIndex 0
			// before opening the model screen. It differs only in loadLevel.
			if (GUI.Button (new Rect (Screen.width * 0.2f,Screen.height * 0.3f,Screen.width * 0.1f,Screen.width * 0.1f), "1", levelButton)) {
				audio.PlayOneShot (clickFX);
				carSelect = true;
				play = false;
				for (int i = 0; i < car1.Length; i++) {
					car1[i].SetActive (false);
					car2[i].SetActive (false);
				}
				car1[0].SetActive (true);
				carID = "1.1";
				carIndex = 0;
				
				loadLevel = 1;
			}
			
			if (PlayerPrefs.GetString("UnlockedLevel2") == "TRUE") {
				if (GUI.Button (new Rect (Screen.width * 0.325f,Screen.height * 0.3f,Screen.width * 0.1f,Screen.width * 0.1f), "2", levelButton)) {
					audio.PlayOneShot (clickFX);
					carSelect = true;
					play = false;
					for (int i = 0; i < car1.Length; i++) {
						car1[i].SetActive (false);
						car2[i].SetActive (false);
					}
					car1[0].SetActive (true);
					carID = "1.1";
					carIndex = 0;
					
					loadLevel = 3;
				}
			}
			else {
				GUI.Label (new Rect (Screen.width * 0.325f,Screen.height * 0.3f,Screen.width * 0.1f,Screen.width * 0.1f), "n", levelLocked);
			}
			
			if (PlayerPrefs.GetString("UnlockedLevel3") == "TRUE") {
				if (GUI.Button (new Rect (Screen.width * 0.45f,Screen.height * 0.3f,Screen.width * 0.1f,Screen.width * 0.1f), "3", levelButton)) {
					audio.PlayOneShot (clickFX);
					carSelect = true;
					play = false;
					for (int i = 0; i < car1.Length; i++) {
						car1[i].SetActive (false);
						car2[i].SetActive (false);
					}
					car1[0].SetActive (true);
					carID = "1.1";
					carIndex = 0;
					
					loadLevel = 5;
				}
			}
			else {
				GUI.Label (new Rect (Screen.width * 0.45f,Screen.height * 0.3f,Screen.width * 0.1f,Screen.width * 0.1f), "n", levelLocked);
			}
			
			// This BACK goes to the main screen, so it restores the mainScreen flag that PLAY
			// cleared.
			if (GUI.Button (new Rect (-Screen.width * 0.05f,Screen.height * 0.7f,Screen.width * 0.4f,Screen.height * 0.1f), "BACK", playButton)) {
				play = false;
				gameObject.GetComponent<LeaderboardAchievement> ().mainScreen = true;
				audio.PlayOneShot (backFX);
			}
		}
		else if (carSelect) {
			GUI.Label (new Rect (Screen.width * 0.44f,Screen.height * 0.05f,Screen.width * 0.1f,Screen.width * 0.1f), "SELECT CAR", textStyle);
			
			if(GUI.Button (new Rect (Screen.width * 0.9f,Screen.height * 0.4f,Screen.width * 0.1f,Screen.width * 0.1f), "", arrowButton)) {
				ChangeCar ();
				audio.PlayOneShot (clickFX);
			}
			
			if (GUI.Button (new Rect (-Screen.width * 0.05f,Screen.height * 0.7f,Screen.width * 0.4f,Screen.height * 0.1f), "BACK", playButton)) {
				audio.PlayOneShot (backFX);
				carSelect = false;
				play = true;
			}
			
			// SELECT shows when car1 is previewed, or when car2 is previewed and its first colour
			// is unlocked; otherwise a lock label is drawn.
			if ((car2[0].activeInHierarchy && PlayerPrefs.GetString("UnlockedCar2.1") == "TRUE") || car1[0].activeInHierarchy) {
				if (GUI.Button (new Rect (Screen.width * 0.65f,Screen.height * 0.7f,Screen.width * 0.4f,Screen.height * 0.1f), "SELECT", playButton)) {
					
					// carID is still "1.1" from the level button, so only car2 needs setting here.
					if (car2[0].activeInHierarchy) {
						carID = "2.1";
					}
					
					audio.PlayOneShot (clickFX);
					carSelect = false;
					colorSelect = true;
				}
			}
			else {
				GUI.Label (new Rect (Screen.width * 0.3f,0,Screen.width * 0.1f,Screen.width * 0.1f), "n", bigLock);
			}
			
			// DRAW DISTANCE
			
			GUI.Label (new Rect (Screen.width * 0.015f,Screen.height * 0.2f,Screen.width * 0.4f,Screen.width * 0.1f), "DRAW DISTANCE", textStyle3);
			
			GUI.Label (new Rect (Screen.width * 0.075f,Screen.height * 0.2825f,Screen.width * 0.1f,Screen.width * 0.1f), "MIN", textStyle3);
			// A three-way choice stored in "DrawDistance" as 500, 750 or 1000. The button matching
			// the stored value draws a marked glyph and only plays the click. The others write
			// their value.
			if(PlayerPrefs.GetInt ("DrawDistance") == 500) {
				if (GUI.Button (new Rect (Screen.width * 0.025f,Screen.height * 0.275f,Screen.width * 0.035f,Screen.width * 0.035f), "%", soundStyle)) {
					audio.PlayOneShot (clickFX);
				}
			}
			else {
				if (GUI.Button (new Rect (Screen.width * 0.025f,Screen.height * 0.275f,Screen.width * 0.035f,Screen.width * 0.035f), "", soundStyle)) {
					audio.PlayOneShot (clickFX);
					PlayerPrefs.SetInt ("DrawDistance", 500);
				}
			}
			
			GUI.Label (new Rect (Screen.width * 0.075f,Screen.height * 0.3575f,Screen.width * 0.1f,Screen.width * 0.1f), "MED", textStyle3);
			if(PlayerPrefs.GetInt ("DrawDistance") == 750) {
				if (GUI.Button (new Rect (Screen.width * 0.025f,Screen.height * 0.35f,Screen.width * 0.035f,Screen.width * 0.035f), "%", soundStyle)) {
					audio.PlayOneShot (clickFX);
				}
			}
			else {
				if (GUI.Button (new Rect (Screen.width * 0.025f,Screen.height * 0.35f,Screen.width * 0.035f,Screen.width * 0.035f), "", soundStyle)) {
					audio.PlayOneShot (clickFX);
					PlayerPrefs.SetInt ("DrawDistance", 750);
				}
			}
			
			GUI.Label (new Rect (Screen.width * 0.075f,Screen.height * 0.4335f,Screen.width * 0.1f,Screen.width * 0.1f), "MAX", textStyle3);
			if(PlayerPrefs.GetInt ("DrawDistance") == 1000) {
				if (GUI.Button (new Rect (Screen.width * 0.025f,Screen.height * 0.425f,Screen.width * 0.035f,Screen.width * 0.035f), "%", soundStyle)) {
					audio.PlayOneShot (clickFX);
				}
			}
			else {
				if (GUI.Button (new Rect (Screen.width * 0.025f,Screen.height * 0.425f,Screen.width * 0.035f,Screen.width * 0.035f), "", soundStyle)) {
					audio.PlayOneShot (clickFX);
					PlayerPrefs.SetInt ("DrawDistance", 1000);
				}
			}
		}
		else if (colorSelect) {
			GUI.Label (new Rect (Screen.width * 0.4575f,Screen.height * 0.05f,Screen.width * 0.2f,Screen.width * 0.1f), "SELECT COLOR", textStyle);
			
			// The colour name follows carID; an id outside these six draws no name.
			if (carID == "1.1") {
				GUI.Label (new Rect (Screen.width * 0.025f,Screen.height * 0.3f,Screen.width * 0.2f,Screen.width * 0.1f), "RED", textStyle2);
			}
			else if (carID == "1.2") {
				GUI.Label (new Rect (Screen.width * 0.025f,Screen.height * 0.3f,Screen.width * 0.2f,Screen.width * 0.1f), "SILVER", textStyle2);
			}
			else if (carID == "1.3") {
				GUI.Label (new Rect (Screen.width * 0.025f,Screen.height * 0.3f,Screen.width * 0.2f,Screen.width * 0.1f), "TEAL", textStyle2);
			}
			else if (carID == "2.1") {
				GUI.Label (new Rect (Screen.width * 0.025f,Screen.height * 0.3f,Screen.width * 0.2f,Screen.width * 0.1f), "GREEN", textStyle2);
			}
			else if (carID == "2.2") {
				GUI.Label (new Rect (Screen.width * 0.025f,Screen.height * 0.3f,Screen.width * 0.2f,Screen.width * 0.1f), "GOLD", textStyle2);
			}
			else if (carID == "2.3") {
				GUI.Label (new Rect (Screen.width * 0.025f,Screen.height * 0.3f,Screen.width * 0.2f,Screen.width * 0.1f), "BLACK", textStyle2);
			}
			
			if(GUI.Button (new Rect (Screen.width * 0.9f,Screen.height * 0.4f,Screen.width * 0.1f,Screen.width * 0.1f), "", arrowButton)) {
				audio.PlayOneShot (clickFX);
				ChangeColor (1);
			}
			
			if (GUI.Button (new Rect (-Screen.width * 0.05f,Screen.height * 0.7f,Screen.width * 0.4f,Screen.height * 0.1f), "BACK", playButton)) {
				audio.PlayOneShot (backFX);
				colorSelect = false;
				play = true;
			}
			
			// The unlock key is built from carID. For example, "1.3" reads "UnlockedCar1.3", which
			// Start sets once "UnlockedLevel3" is "TRUE".
			if (PlayerPrefs.GetString ("UnlockedCar" + carID) == "TRUE") {
				if (GUI.Button (new Rect (Screen.width * 0.65f,Screen.height * 0.7f,Screen.width * 0.4f,Screen.height * 0.1f), "SELECT", playButton)) {
					audio.PlayOneShot (clickFX);
					PlayerPrefs.SetString ("CarSelected", carID);
					// Requires an object named AdCallerObject with an AdCallerScript in the scene.
					GameObject.Find ("AdCallerObject").GetComponent<AdCallerScript> ().destroyBanner ();
					// The target is relative to this scene's build index. For example, from index
					// 0 with level 2 chosen, loadLevel 3 loads scene 3.
					Application.LoadLevel (Application.loadedLevel + loadLevel);
				}
			}
			else {
				GUI.Label (new Rect (Screen.width * 0.3f,0,Screen.width * 0.1f,Screen.width * 0.1f), "n", bigLock);
			}
		}
	}
}
