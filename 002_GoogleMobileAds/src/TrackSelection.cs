/*
 * Runs a track-picker menu. Arrow buttons cycle an index through three tracks. Update reads the
 * player's cash and each track's purchase flag from PlayerPrefs every frame to decide whether the
 * shown track is locked and what it costs. OnGUI then draws the preview, the cash and price
 * labels, and one centre button: buy, a do-nothing button when cash is short, or play, which saves
 * race settings and loads that track's scene.
 */
using UnityEngine;
public class TrackSelection : MonoBehaviour {
	public Texture[] track;
	/// <summary>
	/// Index of the track on screen. The wrapping arrow buttons keep it in 0..2, and it also
	/// indexes the track texture array, so that array needs at least three entries.
	/// </summary>
	public int tracks;
	public GUISkin skin;
	public Texture TrackBase;
	public GUIStyle TrackFont;
	public GUIStyle Pricefont;
	public int TrackPrice;
	public int WinCash;
	public int AvailCash;
	public int Renew;
	bool TrackLocked;
	int Track1Bought;
	int Track2Bought;

	// Use this for initialization
	void Start () {
		audio.volume = PlayerPrefs.GetFloat ("MusicVol");
		tracks = 0;
		TrackFont.normal.textColor = Color.white;
		// Font sizes scale with screen width. For example, a 1000 px wide screen gives size 50
		// here and 35 for prices.
		TrackFont.fontSize = (int)(Screen.width * 0.05f);
		Pricefont.normal.textColor = Color.white;
		Pricefont.fontSize = (int)(Screen.width * 0.035f);
	}
	void Update()
	{
		audio.volume = PlayerPrefs.GetFloat ("MusicVol");
		AvailCash = PlayerPrefs.GetInt ("AvailCash");
		// A value of 1 marks a bought track. Any other value, including 0 when the key was never
		// saved, leaves that track locked.
		Track1Bought = PlayerPrefs.GetInt ("Highway");
		Track2Bought = PlayerPrefs.GetInt ("Street");
		
		// Track 0 is always unlocked, so its price is never set or shown.
		if (tracks == 0) {
			TrackLocked=false;
		}
		else if (tracks == 1) {
			TrackPrice = 500;
			if (Track1Bought == 1) {
				TrackLocked=false;
			}
			else{
				TrackLocked=true;
			}
		}
		else if (tracks == 2){
			TrackPrice = 1000;
			if (Track2Bought == 1) {
				TrackLocked=false;
			}
			else{
				TrackLocked=true;
			}
		}
	}

	void OnGUI(){
		GUI.skin = skin;
		GUI.DrawTexture (new Rect (Screen.width * 0.2f, Screen.height * 0.27f , Screen.width * 0.6f, Screen.height * 0.483f), track[tracks]);
		if (TrackLocked) {
			GUI.Label(new Rect(Screen.width*0.7f, Screen.height*0.19f, Screen.width * 0.4f, Screen.height * 0.3f), "$" + TrackPrice, Pricefont);
		}
		GUI.Label(new Rect(Screen.width*0.3f, Screen.height*0.19f, Screen.width * 0.4f, Screen.height * 0.3f), "$" + AvailCash, Pricefont);
		if (GUI.Button(new Rect(Screen.width * 0.57f , Screen.height * 0.783f, Screen.width * 0.12f, Screen.height * 0.1f), string.Empty, skin.customStyles[10])){
			// The back button loads the scene one build index below the current one.
			Application.LoadLevel(Application.loadedLevel-1);
		}
		if (GUI.Button(new Rect(Screen.width * 0.18f , Screen.height * 0.78f, Screen.width * 0.1f, Screen.height * 0.1f), string.Empty, skin.customStyles[6])){
			tracks--;
			if (tracks < 0){
				tracks = 2;
			}
		}
		if (GUI.Button(new Rect(Screen.width * 0.71f , Screen.height * 0.78f, Screen.width * 0.1f, Screen.height * 0.1f), string.Empty, skin.customStyles[5])){
			tracks++;
			if (tracks > 2){
				tracks = 0;
			}
		}
		if (TrackLocked) {
			// In integer terms this means cash >= price. With 500 cash and a price of 500, 501 >
			// 500, so the buy button appears.
			if(PlayerPrefs.GetInt("AvailCash")+1 > TrackPrice){
				if (GUI.Button(new Rect(Screen.width * 0.43f , Screen.height * 0.783f, Screen.width * 0.13f, Screen.height * 0.1f), string.Empty, skin.customStyles[4])){
					if (tracks == 1){
						// Deducts from the cash Update read this frame and saves it. The next
						// Update then sees the purchase flag and unlocks the track.
						AvailCash -= TrackPrice;
						PlayerPrefs.SetInt("Highway",1);
						PlayerPrefs.SetInt("AvailCash",AvailCash);
					}
					else if (tracks == 2)
					{
						AvailCash -= TrackPrice;
						PlayerPrefs.SetInt("Street",1);
						PlayerPrefs.SetInt("AvailCash",AvailCash);
					}
				}
			}
			else{
				// Shown when cash is short. Pressing it has no effect.
				if (GUI.Button(new Rect(Screen.width * 0.43f , Screen.height * 0.783f, Screen.width * 0.13f, Screen.height * 0.1f), string.Empty, skin.customStyles[3])){
				}
			}
		}
		else if (GUI.Button(new Rect(Screen.width * 0.43f , Screen.height * 0.783f, Screen.width * 0.13f, Screen.height * 0.1f), string.Empty, skin.customStyles[2])){
			// Each track loads its own scene index and saves Laps and a 1-based Tracks id for that
			// scene.
			if(tracks == 0)
			{
				PlayerPrefs.SetInt("Laps",1);
				Application.LoadLevel(4);
				PlayerPrefs.SetInt("Tracks",1);
			}
			else if (tracks==1)
			{
				Application.LoadLevel(3);
				PlayerPrefs.SetInt("Laps",0);
				PlayerPrefs.SetInt("Tracks",2);
			}
			else if (tracks==2)
			{
				Application.LoadLevel(5);
				PlayerPrefs.SetInt("Laps",0);
				PlayerPrefs.SetInt("Tracks",3);
			}
		}
	}
}
