/*
 * Handles lap counting, race end and the results screen for one race. OnTriggerEnter counts
 * crossings per tag and sets CarEnd for the player. Update then holds the player's vehicle on full
 * brake, counts timer down and stores a faster time under the current track's keys. Once timer
 * drops below zero, OnGUI freezes time, shows position, times and prize, and sets the Pos flag
 * that the next Update turns into cash. Best times live in PlayerPrefs keys chosen by the "Tracks"
 * value 1 to 3.
 */
using System;
using UnityEngine;

/// <summary>
/// Finish-line trigger. It counts crossings per car, stops each car in the crossing that takes its
/// count past 2, saves a best time per track and pays prize cash once per scene load.
/// </summary>
[Serializable]
public class finish : MonoBehaviour {
	/// <summary>
	/// Set only by the player's finishing crossing and cleared only by the two results buttons.
	/// </summary>
	public bool CarEnd;
	public Texture GameOver;
	public GUISkin MenuSkin;
	public AICarScript AI1;
	public AICarScript AI2;
	public AICarScript AI3;
	/// <summary>
	/// Indexed by the "Vehicle" preference, so that value must be a valid index here.
	/// </summary>
	public CarControl[] CarCtrl;
	public CalcPosition PosScript;
	public string Position;
	public GUIStyle Posfont;
	public GUIStyle RaceFont;
	public float mints;
	public float secs;
	public int Tracks;
	public int AI1Laps;
	public int AI2Laps;
	public int AI3Laps;
	public int CarLaps;
	/// <summary>
	/// Makes sure "GameOver" is written as 1 only once per scene load.
	/// </summary>
	public bool DeathAd;
	/// <summary>
	/// Counts down 20 seconds of scaled time; at zero this object's collider is enabled and stays
	/// enabled.
	/// </summary>
	public float BoxTimer;
	/// <summary>
	/// Delay of 2 seconds of scaled time between the player's finish and the results screen.
	/// </summary>
	public float timer;
	/// <summary>
	/// A value of 9999 marks a track with no recorded time, so any real race time beats it.
	/// </summary>
	public float BestTimer;
	public string BestTime;
	/// <summary>
	/// OnGUI sets these flags on every results frame, and Update pays whichever one it sees first.
	/// </summary>
	public bool Pos1;
	public bool Pos2;
	public bool Pos3;
	public bool Pos4;
	/// <summary>
	/// Guards all four payouts, not just first place. It is set true only on construction, so cash
	/// is paid once per scene load.
	/// </summary>
	public bool Pos1Flag;

	public finish () {
		DeathAd = true;
		BoxTimer = 20;
		timer = 2;
		Pos1Flag = true;
	}

	public void Start () {
		// The results screen sets volume and timeScale to zero, so both are restored here for a
		// fresh race.
		AudioListener.volume = 1;
		PlayerPrefs.SetInt("GameOver", 0);
		Time.timeScale = 1;
		// Counts start at 1 when "Laps" is 1, else at 2. A car's race ends in the crossing that
		// makes its count 3: the first when starting from 2, the second when starting from 1.
		if (PlayerPrefs.GetInt("Laps") == 1) {
			AI1Laps = 1;
			AI2Laps = 1;
			AI3Laps = 1;
			CarLaps = 1;
		} else {
			AI1Laps = 2;
			AI2Laps = 2;
			AI3Laps = 2;
			CarLaps = 2;
		}
	}

	public void Update () {
		// Update still runs while timeScale is 0, so the payout happens the frame after OnGUI
		// raises a flag. With 1st place, 1000 is added to "AvailCash" once, and later frames skip
		// every block.
		if (Pos1 && Pos1Flag) {
			PlayerPrefs.SetInt("AvailCash", PlayerPrefs.GetInt("AvailCash") + 1000);
			Pos1 = false;
			Pos1Flag = false;
		}
		if (Pos2 && Pos1Flag) {
			PlayerPrefs.SetInt("AvailCash", PlayerPrefs.GetInt("AvailCash") + 500);
			Pos2 = false;
			Pos1Flag = false;
		}
		if (Pos3 && Pos1Flag) {
			PlayerPrefs.SetInt("AvailCash", PlayerPrefs.GetInt("AvailCash") + 300);
			Pos3 = false;
			Pos1Flag = false;
		}
		if (Pos4 && Pos1Flag) {
			PlayerPrefs.SetInt("AvailCash", PlayerPrefs.GetInt("AvailCash") + 100);
			Pos4 = false;
			Pos1Flag = false;
		}
		// Uses scaled time, so this countdown stops while the results screen holds timeScale at 0.
		BoxTimer -= Time.deltaTime;
		if (BoxTimer < 0) {
			gameObject.collider.enabled = true;
			BoxTimer = 0;
		}
		Posfont.normal.textColor = Color.white;
		// Font sizes follow screen width: at 1280 pixels, 1280 × 0.035 = 44.8 gives 44 and 1280 ×
		// 0.045 = 57.6 gives 57.
		Posfont.fontSize = (int)(Screen.width  * 0.035f);
		RaceFont.normal.textColor = Color.white;
		RaceFont.fontSize = (int)(Screen.width  * 0.045f);
		// Reloads the stored best time every frame, seeding 9999 if the track has none yet. Track
		// values other than 1 to 3 leave BestTimer as it was.
		if (PlayerPrefs.GetInt("Tracks") == 1) {
			if (!PlayerPrefs.HasKey("T1BestTimer")) {
				BestTimer = 9999;
				PlayerPrefs.SetFloat("T1BestTimer", BestTimer);
				Debug.Log ("BestTimer is empty");
			} else if (PlayerPrefs.HasKey("T1BestTimer")) {
				BestTimer = PlayerPrefs.GetFloat("T1BestTimer");
			}
		} else if (PlayerPrefs.GetInt("Tracks") == 2) {
			if (!PlayerPrefs.HasKey("T2BestTimer")) {
				BestTimer = 9999;
				PlayerPrefs.SetFloat("T2BestTimer", BestTimer);
				Debug.Log ("BestTimer is empty");
			} else if (PlayerPrefs.HasKey("T2BestTimer")) {
				BestTimer = PlayerPrefs.GetFloat("T2BestTimer");
			}
		} else if (PlayerPrefs.GetInt("Tracks") == 3) {
			if (!PlayerPrefs.HasKey("T3BestTimer")) {
				BestTimer = 9999;
				PlayerPrefs.SetFloat("T3BestTimer", BestTimer);
				Debug.Log ("BestTimer is empty");
			} else if (PlayerPrefs.HasKey("T3BestTimer")) {
				BestTimer = PlayerPrefs.GetFloat("T3BestTimer");
			}
		}
///Final
		if (CarEnd) {
			if (DeathAd) {
				PlayerPrefs.SetInt("GameOver", 1);
				DeathAd = false;
			}
			// Once this passes below zero, OnGUI shows the results and sets timeScale to 0, which
			// stops the countdown and keeps the screen up.
			timer -= Time.deltaTime;
			// Applies full brake and full steer to the player's vehicle every frame after the
			// finish.
			CarCtrl[PlayerPrefs.GetInt("Vehicle")].brakeInput = 1;
			CarCtrl[PlayerPrefs.GetInt("Vehicle")].steerInput = 1;
			// On a first finish with no "BestTime" key, this frame only writes that key. The
			// comparison runs from the next frame on, since Update keeps running while CarEnd is
			// true.
			if (PlayerPrefs.HasKey("BestTime")) {
				if ((PosScript.timer < BestTimer) && PlayerPrefs.GetInt("Tracks") == 1) {
					BestTimer = PosScript.timer;
					// e.g. 75.4 s gives mints 1 and secs floor(15.4) = 15, shown as "1:15", as CalcPosition shows it.
					mints = Mathf.Floor(BestTimer / 60);
					secs = Mathf.Floor(BestTimer % 60);
					BestTime = string.Format("{0:0}:{1:00}", mints, secs);  	

					// Both the display string and the float are stored. Update reloads the float
					// each frame, so the next frame compares against this new record.
					PlayerPrefs.SetString("T1BestTime", BestTime);
					PlayerPrefs.SetFloat("T1BestTimer", BestTimer);
					Debug.Log ("Timer is greater than past Timer");
				} else if ((PosScript.timer < BestTimer) && PlayerPrefs.GetInt("Tracks") == 2) {
					BestTimer = PosScript.timer;
					mints = Mathf.Floor(BestTimer / 60);
					secs = Mathf.Floor(BestTimer % 60);
					BestTime = string.Format("{0:0}:{1:00}", mints, secs); 

					PlayerPrefs.SetString("T2BestTime", BestTime);
					PlayerPrefs.SetFloat("T2BestTimer", BestTimer);
					Debug.Log ("Timer is greater than past Timer");
				} else if ((PosScript.timer < BestTimer) && PlayerPrefs.GetInt("Tracks") == 3) {
					BestTimer = PosScript.timer;
					mints = Mathf.Floor(BestTimer / 60);
					secs = Mathf.Floor(BestTimer % 60);
					BestTime = string.Format("{0:0}:{1:00}", mints, secs); 	

					PlayerPrefs.SetString("T3BestTime", BestTime);
					PlayerPrefs.SetFloat("T3BestTimer", BestTimer);
					Debug.Log ("Timer is greater than past Timer");
				} else if (PlayerPrefs.GetInt("Tracks") == 1) {
					PlayerPrefs.GetString("T1BestTime");
					Debug.Log ("Past timer is greater");
				} else if (PlayerPrefs.GetInt("Tracks") == 2) {
					PlayerPrefs.GetString("T2BestTime");
					Debug.Log ("Past timer is greater");
				}
				else if (PlayerPrefs.GetInt("Tracks") == 3) {
					PlayerPrefs.GetString("T3BestTime");
					Debug.Log ("Past timer is greater");
				}
			} else if (!PlayerPrefs.HasKey("BestTime")) {
				PlayerPrefs.SetString("BestTime", "9:00");
			}
		}
	}

	public void OnTriggerEnter (Collider box) {
		// These checks use counts from before this crossing, each for its own car's entry (the
		// collider with the car's tag), so a car is stopped in the crossing that makes its count 3.
		if (AI1Laps >= 2 && box.gameObject.tag == "AI1") {
			Debug.Log ("AI1 Stopped");
			((AICarScript) GameObject.Find("AI1").GetComponent(typeof(AICarScript))).wheelFL.steerAngle = 45;
			((AICarScript) GameObject.Find("AI1").GetComponent(typeof(AICarScript))).wheelFR.steerAngle = 45;
			((AICarScript) GameObject.Find("AI1").GetComponent(typeof(AICarScript))).wheelFL.brakeTorque = 50;
			((AICarScript) GameObject.Find("AI1").GetComponent(typeof(AICarScript))).wheelFR.brakeTorque = 50;
			((AICarScript) GameObject.Find("AI1").GetComponent(typeof(AICarScript))).wheelRL.brakeTorque = 50;
			((AICarScript) GameObject.Find("AI1").GetComponent(typeof(AICarScript))).wheelRR.brakeTorque = 50;
			AI1.enabled = false;
		}
		// AI2 is stopped like AI1, with its front wheels turned the other way (-45 instead of 45).
		if (AI2Laps >= 2 && box.gameObject.tag == "AI2") {
			((AICarScript) GameObject.Find("AI2").GetComponent(typeof(AICarScript))).wheelFL.steerAngle = -45;
			((AICarScript) GameObject.Find("AI2").GetComponent(typeof(AICarScript))).wheelFR.steerAngle = -45;
			((AICarScript) GameObject.Find("AI2").GetComponent(typeof(AICarScript))).wheelFL.brakeTorque = 50;
			((AICarScript) GameObject.Find("AI2").GetComponent(typeof(AICarScript))).wheelFR.brakeTorque = 50;
			((AICarScript) GameObject.Find("AI2").GetComponent(typeof(AICarScript))).wheelRL.brakeTorque = 50;
			((AICarScript) GameObject.Find("AI2").GetComponent(typeof(AICarScript))).wheelRR.brakeTorque = 50;
			AI2.enabled = false;
		}
		// AI3 gets only brakes, at twice the torque of the other two, and its steering is left as
		// it was.
		if (AI3Laps >= 2 && box.gameObject.tag == "AI3") {
			((AICarScript) GameObject.Find("AI3").GetComponent(typeof(AICarScript))).wheelFL.brakeTorque = 100;
			((AICarScript) GameObject.Find("AI3").GetComponent(typeof(AICarScript))).wheelFR.brakeTorque = 100;
			((AICarScript) GameObject.Find("AI3").GetComponent(typeof(AICarScript))).wheelRL.brakeTorque = 100;
			((AICarScript) GameObject.Find("AI3").GetComponent(typeof(AICarScript))).wheelRR.brakeTorque = 100;
			AI3.enabled = false;
		}
		// The player is not stopped here; CarEnd hands the stop to Update, which brakes the car
		// and starts the countdown to the results screen.
		if (CarLaps >= 2 && box.gameObject.tag == "Player") {
			CarEnd = true;
		}
		
		// Counts go on after a car has finished, so a later crossing by the same car runs its stop
		// block again.
		if (box.gameObject.tag == "Player") {
			CarLaps += 1;
		}
		if (box.gameObject.tag == "AI1") {
			AI1Laps += 1;
		}
		if (box.gameObject.tag == "AI2") {
			AI2Laps += 1;
		}
		if (box.gameObject.tag == "AI3") {
			AI3Laps += 1;
		}
	}

	/// <summary>
	/// Unity can call OnGUI several times per frame, so the flag and text assignments below are
	/// written so that repeating them changes nothing.
	/// </summary>
	public void OnGUI () {
		GUI.skin = MenuSkin;
		if (timer < 0) {
			AudioListener.volume = 0;
			// A position outside 1 to 4 sets no flag, so no cash is paid, and it leaves the
			// Position text as it was.
			switch (PosScript.position) {
			case 1:
				Pos1 = true;
				Position = "1"+"ST";
				break;
			case 2:
				Pos2 = true;
				Position = "2"+"ND";
				break;
			case 3:
				Pos3 = true;
				Position = "3"+"RD";
				break;
			case 4:
				Pos4 = true;
				Position = "4"+"TH";
				break;
			}
			// Renew Products When Finish
			PlayerPrefs.SetInt("Renew", 1);
			// Turning off the player's control and setting timeScale to 0 freeze physics and every
			// deltaTime-based countdown in this class.
			CarCtrl[PlayerPrefs.GetInt("Vehicle")].enabled = false;
			Time.timeScale = 0;
			GUI.DrawTexture(new Rect(0, 0, Screen.width, Screen.height), GameOver);
			// The position, race time, best time and prize labels stack at 21, 25, 29 and 33
			// percent of screen height.
			GUI.Label(new Rect(Screen.width * 0.6f, Screen.height * 0.21f, Screen.width * 0.4f, Screen.height * 0.3f), Position, Posfont);
			GUI.Label(new Rect(Screen.width * 0.6f, Screen.height * 0.25f, Screen.width * 0.4f, Screen.height * 0.3f), PosScript.RaceTime, Posfont);
			if (PlayerPrefs.GetInt("Tracks") == 1) {
				GUI.Label(new Rect(Screen.width * 0.6f, Screen.height * 0.29f, Screen.width * 0.4f, Screen.height * 0.3f), PlayerPrefs.GetString("T1BestTime"), Posfont);
			} else if (PlayerPrefs.GetInt("Tracks") == 2) {
				GUI.Label(new Rect(Screen.width * 0.6f, Screen.height * 0.29f, Screen.width * 0.4f, Screen.height * 0.3f), PlayerPrefs.GetString("T2BestTime"), Posfont);
			} else if (PlayerPrefs.GetInt("Tracks") == 3) {
				GUI.Label(new Rect(Screen.width * 0.6f, Screen.height * 0.29f, Screen.width * 0.4f, Screen.height * 0.3f), PlayerPrefs.GetString("T3BestTime"), Posfont);
			}
			// These amounts match the ones Update adds to "AvailCash" for each position.
			if (PosScript.position == 1) {
				GUI.Label(new Rect(Screen.width * 0.6f, Screen.height * 0.33f, Screen.width * 0.4f, Screen.height * 0.3f), "$1000", Posfont);
			} else if (PosScript.position == 2) {
				GUI.Label(new Rect(Screen.width * 0.6f, Screen.height * 0.33f, Screen.width * 0.4f, Screen.height * 0.3f), "$500", Posfont);
			} else if (PosScript.position == 3) {
				GUI.Label(new Rect(Screen.width * 0.6f, Screen.height * 0.33f, Screen.width * 0.4f, Screen.height * 0.3f), "$300", Posfont);
			} else if (PosScript.position == 4) {
				GUI.Label(new Rect(Screen.width * 0.6f, Screen.height * 0.33f, Screen.width * 0.4f, Screen.height * 0.3f), "$100", Posfont);
			}
			// The buttons have no text; their looks come from MenuSkin.customStyles entries 8 and
			// 9, so the skin needs at least ten custom styles.
			if (GUI.Button(new Rect(Screen.width * 0.4f, Screen.height * 0.43f, Screen.width * 0.25f, Screen.height * 0.1f), "", MenuSkin.customStyles[8])) {
				Time.timeScale = 1;
				CarEnd = false;
				AudioListener.volume = 1;
				// Reloads the current scene, which creates a new instance with Pos1Flag true, so
				// another race can pay out again.
				Application.LoadLevel(Application.loadedLevel);
			}
			if (GUI.Button(new Rect(Screen.width * 0.4f, Screen.height * 0.55f, Screen.width * 0.25f, Screen.height * 0.1f), "", MenuSkin.customStyles[9])) {
				CarEnd = false;
				Time.timeScale = 1;
				AudioListener.volume = 1;
				// Loads the scene with build index 1 instead of reloading this one.
				Application.LoadLevel(1);
			}
		}
	}
}
