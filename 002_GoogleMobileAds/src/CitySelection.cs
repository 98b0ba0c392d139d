/*
 * Draws a city-selection screen with OnGUI and stores the chosen level in PlayerPrefs before
 * loading the next scene. Clicking a city card only arms one of two mutually exclusive flags. A
 * Continue button then appears, writes Level1 and Level2, and loads scene 3 after 0.5 s. The
 * second city can be armed only with at least 10000 Dollars or when SecondLevelUnlocked is "True".
 * The back button loads scene 1.
 */
using UnityEngine;

public class CitySelection : MonoBehaviour {
	public GUISkin CitySelect;
	public Texture BG;
	/// <summary>
	/// Captured once when the component is created, and every Rect below is a fraction of this
	/// size; for example, 0.35f of a 1280-wide screen gives a 448-pixel button.
	/// </summary>
	private float SH = Screen.height;
	private float SW = Screen.width;
	private bool ContinueBool;
	private bool ContinueBool1;
	public Texture CityA;
	public Texture CityB;
	public AudioClip ButtonSound;

	void Start () {	
		ContinueBool = false;
		ContinueBool1 = false;
		PlayerPrefs.GetString ("Level1", "False");
		PlayerPrefs.GetString ("Level2", "False");
	}
	
	void Update () {
	
	}

	void OnGUI(){
		
		GUI.skin = CitySelect;
		GUI.DrawTexture (new Rect (SW * 0, SH * 0, SW * 1, SH * 1), BG);
		GUI.DrawTexture (new Rect (SW * 0.2f, SH * 0.25f, SW * 0.1f, SH * 0.1f), CityA);
		GUI.DrawTexture (new Rect (SW * 0.65f, SH * 0.25f, SW * 0.1f, SH * 0.1f), CityB);


		if (GUI.Button (new Rect (SW * 0.08f, SH * 0.4f, SW * 0.35f, SH * 0.35f), "", CitySelect.customStyles[48])) {			
			if (PlayerPrefs.GetString ("SoundOn") == "True") {
				audio.PlayOneShot(ButtonSound, 2f);
			}
			ContinueBool = true;
			ContinueBool1 = false;
		}
		
		if (GUI.Button (new Rect (SW * 0.55f, SH * 0.4f, SW * 0.35f, SH * 0.35f), "", CitySelect.customStyles[49])) {			
			if (PlayerPrefs.GetString ("SoundOn") == "True") {
				audio.PlayOneShot(ButtonSound, 2f);
			}
			// Without enough money the click still plays the sound but leaves both flags
			// unchanged, so no Continue button appears.
			if(PlayerPrefs.GetInt("Dollars") >= 10000 || PlayerPrefs.GetString("SecondLevelUnlocked") == "True"){
				ContinueBool1 = true;
				ContinueBool = false;
			}
		}


		if (ContinueBool) {
			// Both Continue buttons share this rect, and because the flags are always set as a
			// pair, at most one is drawn.
			if (GUI.Button (new Rect (SW * 0.7f, SH * 0.77f, SW * 0.2f, SH * 0.11f), "", CitySelect.customStyles[42])){
				if (PlayerPrefs.GetString ("SoundOn") == "True") {
					audio.PlayOneShot(ButtonSound, 2f);
				}
				Invoke ("EnableCarSelection", 0.5f);

				PlayerPrefs.SetString("Level1", "True");
				PlayerPrefs.SetString("Level2", "False");
			}
		}
		
		if (ContinueBool1) {
			if (GUI.Button (new Rect (SW * 0.7f, SH * 0.77f, SW * 0.2f, SH * 0.11f), "", CitySelect.customStyles[42])){
				if (PlayerPrefs.GetString ("SoundOn") == "True") {
					audio.PlayOneShot(ButtonSound, 2f);
				}
				Invoke ("EnableCarSelection", 0.5f);
				PlayerPrefs.SetString("Level1", "False");
				PlayerPrefs.SetString("Level2", "True");
			}
		}

		
		if (GUI.Button (new Rect (SW * 0.08f, SH * 0.77f, SW * 0.2f, SH * 0.11f), "", CitySelect.customStyles[33])){
			if (PlayerPrefs.GetString ("SoundOn") == "True") {
				audio.PlayOneShot(ButtonSound, 2f);
			}
			ContinueBool = false;
			Invoke ("EnableMenu", 0.5f);
		}

		GUI.Label (new Rect (SW * 0.58f, SH * 0.65f, SW * 0.2f, SH * 0.15f), "$10000", CitySelect.customStyles[50]);

	}
	
	void EnableMenu(){
		Application.LoadLevel (1);
	}

	void EnableCarSelection(){
		Application.LoadLevel (3);
	}
}
