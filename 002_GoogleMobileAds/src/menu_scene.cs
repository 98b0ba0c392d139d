/*
 * Draws the main menu with Unity's immediate-mode GUI, switching among four panels (main menu,
 * exit confirmation, level select and settings) through four bool flags that button clicks set and
 * clear. Start restores the saved sound choice from the PlayerPrefs key "Sound" and logs the
 * screen to analytics when an analytics instance exists. OnGUI runs on every GUI event, drawing
 * the two full-screen backgrounds first and then each panel whose flag is set. Every rectangle is
 * a fraction of Screen.width and Screen.height, so the layout scales with resolution. Level
 * buttons unlock from the "level_cleared" count and load scenes by build index.
 */
using UnityEngine;
 
public class menu_scene : MonoBehaviour {
	
	
	public Texture Main_bg;
	public Texture Main_design;
	public Texture bg_color;
	public Texture bg_sett;
	/// <summary>
	/// Every button is drawn with empty text, so its look comes entirely from the custom style at
	/// the given index; indices up to 26 are used, so the array needs at least 27 entries.
	/// </summary>
	public GUISkin menu_Skin;
	
	/// <summary>
	/// Start leaves only menu_bool true, and each panel-changing button sets one flag and clears
	/// another, so normally a single panel shows at a time.
	/// </summary>
	private bool setting_bool;
	private bool menu_bool;
	private bool exit_bool;
	private bool level_bool;
	/// <summary>
	/// Mirrors the saved "Sound" choice and decides which of the two toggle buttons the settings
	/// panel draws.
	/// </summary>
	private bool sound;
	
	/// <summary>
	/// Enabled and disabled together with AudioListener.volume whenever the sound choice changes.
	/// </summary>
	public GameObject music;
	
	public AudioClip click;
	public AudioClip back;
	
	void Start ()
	{
		setting_bool = false;
		menu_bool = true;
		level_bool = false;
		exit_bool = false;
		
		// The analytics singleton may be absent from the scene; logging is then skipped.
		if(GoogleAnalyticsV3.instance){
			GoogleAnalyticsV3.instance.LogScreen("Menu scene");
		}
		
		// Only the exact string "FALSE" mutes; a missing key or any other stored value leaves
		// sound on.
		if(PlayerPrefs.GetString("Sound") == "FALSE"){
			music.SetActive(false);
			sound = false;
			// Volume 0 silences all audio globally, including the click sounds later played with
			// PlayOneShot.
			AudioListener.volume = 0;
		}
		else{
			music.SetActive(true);
			sound = true;
			AudioListener.volume = 1;
		}
		
	}
	
	void Update () {
	}
	
	void OnGUI(){     
		// Both layers cover the whole screen (origin 0,0, size 1 by 1 of the screen) and are drawn
		// before any panel so the panels overlay them.
		GUI.DrawTexture(new Rect(Screen.width*0, Screen.height*0, Screen.width*1, Screen.height*1),Main_bg);//backgrorund 
		GUI.DrawTexture(new Rect(Screen.width*0, Screen.height*0, Screen.width*1, Screen.height*1),Main_design);//backgrorund 
		
		// Main menu panel with a title, Play, Settings, a store link and a Facebook share button.
		if(menu_bool){
			GUI.DrawTexture(new Rect(Screen.width*0.32f, Screen.height*0.145f, Screen.width*0.38f, Screen.height*0.765f),bg_color);//backgrorund 
			// Escape is polled while this panel is showing; holding it moves to the exit
			// confirmation panel.
			if (Input.GetKey(KeyCode.Escape)) {
				menu_bool = false;
				exit_bool = true;
			} 
			
			//Menu
			if(GUI.Button(new Rect(Screen.width*0.39f, Screen.height*0.040f, Screen.width*0.23f, Screen.height*0.06f),string.Empty,menu_Skin.customStyles[4])){
			}
			
			// Play: stores "Load" as 1 and opens the level-select panel instead of loading a scene
			// directly.
			if(GUI.Button(new Rect(Screen.width*0.37f, Screen.height*0.27f, Screen.width*0.28f, Screen.height*0.13f),string.Empty,menu_Skin.customStyles[1])){ 
				audio.PlayOneShot(click);
				PlayerPrefs.SetInt("Load",1);
				level_bool = true;
				menu_bool = false;
			} 
			
			// Settings: hides the main menu and shows the sound toggle panel.
			if(GUI.Button(new Rect(Screen.width*0.37f, Screen.height*0.41f, Screen.width*0.28f, Screen.height*0.13f),string.Empty,menu_Skin.customStyles[2])){
				setting_bool = true; 
				audio.PlayOneShot(click);
				menu_bool = false;
			}
			
			// Opens the developer's page on the Google Play store through the system browser or
			// store app.
			if(GUI.Button(new Rect(Screen.width*0.37f, Screen.height*0.55f, Screen.width*0.28f, Screen.height*0.13f),string.Empty,menu_Skin.customStyles[3])){ 
				Application.OpenURL("https://play.google.com/store/apps/developer?id=Example+Games");
				audio.PlayOneShot(click);
			}
			
			//Facebook
			if(GUI.Button(new Rect(Screen.width*0.37f, Screen.height*0.69f, Screen.width*0.28f, Screen.height*0.13f),string.Empty,menu_Skin.customStyles[24])){ 
				// Opens a Facebook share page pointing at the game's store listing.
				Application.OpenURL("https://www.facebook.com/sharer/sharer.php?u=https://play.google.com/store/apps/details?id=com.example.cargotransport");
				audio.PlayOneShot(click);
			}
		}
		
		// Exit confirmation panel with store, quit and back buttons; its title is drawn as a
		// button whose click is ignored.
		if(exit_bool){
			GUI.DrawTexture(new Rect(Screen.width*0.32f, Screen.height*0.145f, Screen.width*0.38f, Screen.height*0.765f),bg_color);//backgrorund 	
			
			//Exit
			if(GUI.Button(new Rect(Screen.width*0.439f, Screen.height*0.040f, Screen.width*0.12f, Screen.height*0.06f),string.Empty,menu_Skin.customStyles[21])){
			}
			
			// Opens the game's own store listing.
			if(GUI.Button(new Rect(Screen.width*0.37f, Screen.height*0.3f, Screen.width*0.28f, Screen.height*0.13f),string.Empty,menu_Skin.customStyles[26])){
				Application.OpenURL("https://play.google.com/store/apps/details?id=com.example.cargotransport");
				audio.PlayOneShot(click);
			}
			
			if(GUI.Button(new Rect(Screen.width*0.37f, Screen.height*0.45f, Screen.width*0.28f, Screen.height*0.13f),string.Empty,menu_Skin.customStyles[22])){ 
				audio.PlayOneShot(click);
				// Application.Quit has no effect when running in the Unity Editor.
				Application.Quit();
			} 
			
			// Back returns to the main menu without touching any stored value.
			if(GUI.Button(new Rect(Screen.width*0.37f, Screen.height*0.59f, Screen.width*0.28f, Screen.height*0.13f),string.Empty,menu_Skin.customStyles[23])){ 
				audio.PlayOneShot(click);
				menu_bool = true;
				exit_bool = false;
			} 
		}
		
		// Level select panel: ten slots in two columns of five, the first at x 0.230 and the
		// second at x 0.55 of the screen width, rows from 0.230 to 0.680 of the height.
		if(level_bool){
			if(GUI.Button(new Rect(Screen.width*0.365f, Screen.height*0.026f, Screen.width*0.26f, Screen.height*0.06f),string.Empty,menu_Skin.customStyles[7])){
			}
			
			GUI.DrawTexture(new Rect(Screen.width*0.18f, Screen.height*0.15f, Screen.width*0.66f, Screen.height*0.74f),bg_sett);//backgrorund 
			
			// The first slot is always unlocked and loads build index 3.
			if(GUI.Button(new Rect(Screen.width*0.230f, Screen.height*0.230f, Screen.width*0.240f, Screen.height*0.100f),string.Empty,menu_Skin.customStyles[8])){ 
				audio.PlayOneShot(click);
				Application.LoadLevel(3);
			} 		
			
			// Slot n (1 to 9) unlocks once "level_cleared" is at least n and loads build index
			// 2n+3; for example slot 4 needs 4 cleared and loads index 11. GetInt returns 0 for a
			// missing key, so a new player sees only the first slot open.
			if(PlayerPrefs.GetInt("level_cleared") >= 1){
				if(GUI.Button(new Rect(Screen.width*0.230f, Screen.height*0.345f, Screen.width*0.240f, Screen.height*0.100f),string.Empty,menu_Skin.customStyles[9])){ 
					audio.PlayOneShot(click);
					Application.LoadLevel(5);
				} 
			}
			else{
				// Locked slots draw style 25 in the same rectangle and ignore clicks.
				if(GUI.Button(new Rect(Screen.width*0.230f, Screen.height*0.345f, Screen.width*0.240f, Screen.height*0.100f),string.Empty,menu_Skin.customStyles[25])){
				}
			}
			

			if(PlayerPrefs.GetInt("level_cleared") >= 2){
				if(GUI.Button(new Rect(Screen.width*0.230f, Screen.height*0.460f, Screen.width*0.240f, Screen.height*0.100f),string.Empty,menu_Skin.customStyles[10])){ 
					audio.PlayOneShot(click);
					Application.LoadLevel(7);
				} 
			}
			else{
				if(GUI.Button(new Rect(Screen.width*0.230f, Screen.height*0.460f, Screen.width*0.240f, Screen.height*0.100f),string.Empty,menu_Skin.customStyles[25])){
				}
			}
			
			if(PlayerPrefs.GetInt("level_cleared") >= 3){
				if(GUI.Button(new Rect(Screen.width*0.230f, Screen.height*0.570f, Screen.width*0.240f, Screen.height*0.100f),string.Empty,menu_Skin.customStyles[11])){ 
					audio.PlayOneShot(click);
					Application.LoadLevel(9);
				} 
			}
			else{
				if(GUI.Button(new Rect(Screen.width*0.230f, Screen.height*0.570f, Screen.width*0.240f, Screen.height*0.100f),string.Empty,menu_Skin.customStyles[25])){
				}
			}
			
			if(PlayerPrefs.GetInt("level_cleared") >= 4){
				if(GUI.Button(new Rect(Screen.width*0.230f, Screen.height*0.680f, Screen.width*0.240f, Screen.height*0.100f),string.Empty,menu_Skin.customStyles[12])){ 
					audio.PlayOneShot(click);
					Application.LoadLevel(11);
				} 
			}
			else{
				if(GUI.Button(new Rect(Screen.width*0.230f, Screen.height*0.680f, Screen.width*0.240f, Screen.height*0.100f),string.Empty,menu_Skin.customStyles[25])){
				}
			}
			
			// Second column starts here with slot 5, which loads build index 13.
			if(PlayerPrefs.GetInt("level_cleared") >= 5){
				if(GUI.Button(new Rect(Screen.width*0.55f, Screen.height*0.230f, Screen.width*0.240f, Screen.height*0.100f),string.Empty,menu_Skin.customStyles[13])){ 
					audio.PlayOneShot(click);
					Application.LoadLevel(13);
				} 
			}
			else{
				if(GUI.Button(new Rect(Screen.width*0.55f, Screen.height*0.230f, Screen.width*0.240f, Screen.height*0.100f),string.Empty,menu_Skin.customStyles[25])){
				}
			}
			
			if(PlayerPrefs.GetInt("level_cleared") >= 6){
				if(GUI.Button(new Rect(Screen.width*0.55f, Screen.height*0.345f, Screen.width*0.240f, Screen.height*0.100f),string.Empty,menu_Skin.customStyles[14])){ 
					audio.PlayOneShot(click);
					Application.LoadLevel(15);
				} 
			}
			else{
				if(GUI.Button(new Rect(Screen.width*0.55f, Screen.height*0.345f, Screen.width*0.240f, Screen.height*0.100f),string.Empty,menu_Skin.customStyles[25])){
				}
			}
			
			if(PlayerPrefs.GetInt("level_cleared") >= 7){
				if(GUI.Button(new Rect(Screen.width*0.55f, Screen.height*0.460f, Screen.width*0.240f, Screen.height*0.100f),string.Empty,menu_Skin.customStyles[15])){ 
					audio.PlayOneShot(click);
					Application.LoadLevel(17);
				} 
			}
			else{
				if(GUI.Button(new Rect(Screen.width*0.55f, Screen.height*0.460f, Screen.width*0.240f, Screen.height*0.100f),string.Empty,menu_Skin.customStyles[25])){
				}
			}
			
			if(PlayerPrefs.GetInt("level_cleared") >= 8){
				if(GUI.Button(new Rect(Screen.width*0.55f, Screen.height*0.570f, Screen.width*0.240f, Screen.height*0.100f),string.Empty,menu_Skin.customStyles[16])){ 
					audio.PlayOneShot(click);
					Application.LoadLevel(19);
				} 
			}
			else{
				if(GUI.Button(new Rect(Screen.width*0.55f, Screen.height*0.570f, Screen.width*0.240f, Screen.height*0.100f),string.Empty,menu_Skin.customStyles[25])){
				}
			}
			
			if(PlayerPrefs.GetInt("level_cleared") >= 9){
				if(GUI.Button(new Rect(Screen.width*0.55f, Screen.height*0.680f, Screen.width*0.240f, Screen.height*0.100f),string.Empty,menu_Skin.customStyles[17])){ 
					audio.PlayOneShot(click);
					Application.LoadLevel(21);
				} 
			}
			else{
				if(GUI.Button(new Rect(Screen.width*0.55f, Screen.height*0.680f, Screen.width*0.240f, Screen.height*0.100f),string.Empty,menu_Skin.customStyles[25])){
				}
			}
			
			// Bottom-left back button returns to the main menu and plays the back clip rather than
			// the click clip.
			if(GUI.Button(new Rect(Screen.width*0.014f, Screen.height*0.945f, Screen.width*0.16f, Screen.height*0.055f),string.Empty,menu_Skin.customStyles[6])){ 
				menu_bool = true;
				audio.PlayOneShot(back);
				level_bool = false;
			} 
		}
		
		// Settings panel holding the sound toggle and a back button.
		if(setting_bool){
			GUI.DrawTexture(new Rect(Screen.width*0.32f, Screen.height*0.145f, Screen.width*0.38f, Screen.height*0.765f),bg_color);//backgrorund 	
			
			if(GUI.Button(new Rect(Screen.width*0.385f, Screen.height*0.040f, Screen.width*0.23f, Screen.height*0.06f),string.Empty,menu_Skin.customStyles[5])){
			}
			
			// Which button is drawn depends on sound: style 19 turns sound on, style 20 turns it
			// off, both in the same rectangle.
			if(!sound){
				if(GUI.Button(new Rect(Screen.width*0.37f, Screen.height*0.48f, Screen.width*0.28f, Screen.height*0.13f),string.Empty,menu_Skin.customStyles[19])){ 
					PlayerPrefs.SetString("Sound", "TRUE");
					AudioListener.volume = 1;
					sound = true;
					music.SetActive(true);
					// Saving immediately writes the choice to disk, so it survives the app closing
					// before a normal shutdown.
					PlayerPrefs.Save();
				} 
			}
			
			if(sound){
				if(GUI.Button(new Rect(Screen.width*0.37f, Screen.height*0.48f, Screen.width*0.28f, Screen.height*0.13f),string.Empty,menu_Skin.customStyles[20])){ 
					sound = false;
					PlayerPrefs.SetString("Sound", "FALSE");
					AudioListener.volume = 0;
					music.SetActive(false);
					PlayerPrefs.Save();
				} 
			}
			
			// Back to the main menu; the sound choice is already saved.
			if(GUI.Button(new Rect(Screen.width*0.014f, Screen.height*0.945f, Screen.width*0.16f, Screen.height*0.055f),string.Empty,menu_Skin.customStyles[6])){ 
				menu_bool = true;
				audio.PlayOneShot(back);
				setting_bool = false;
			} 
		}
	
	}
	
}
