/*
 * Draws a main menu with immediate-mode GUI on every OnGUI call and shows one panel at a time: a
 * quit confirmation, a settings dialog, the main buttons, or a level-select grid, chosen by the
 * isQuit, isSetting and LevelsBool flags. Music and sound choices are stored in PlayerPrefs as the
 * strings "True" or "False". Start normalizes them, Update reads the music flag each frame to
 * drive SoundObject and AudioListener.pause, and the settings buttons flip them. Level buttons
 * unlock by comparing the stored "Dollars" integer against fixed thresholds. A locked button
 * raises a notice flag that DisableLockedTexture clears, either three seconds later or when
 * leaving level select.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class Menu : MonoBehaviour
{
	public Texture settingClose;
	public Texture settingDialog;
	/// <summary>
	/// When true and isQuit is false, OnGUI draws the settings dialog in place of the main buttons.
	/// Update ignores Escape while this is set.
	/// </summary>
	public bool isSetting = false;
	private bool isCLicked;
	public Texture musicOnText;
	public Texture musicOffText;
	public Texture texSoundOn;
	public Texture texSoundOff;
	public Texture texNo;
	public Texture texYes;
	public Texture texQuit;
	public Texture BG;
	public Texture2D Needle;
	public Texture OBar;
	public Texture RBar;
	public Texture2D Point;
	public Texture Music;
	public Texture Sound;
	public float MVol = 0.5f;
	public float SVol = 0.5f;
	public Texture slider;
	public Texture InerSlider;
	private Texture soundPop;
	public Texture closebuttondialog;
	public GUISkin mySkin;
	/// <summary>
	/// Captured once in Start. Every rectangle in OnGUI is a fraction of SW and SH, so the layout
	/// keeps the screen size seen at startup.
	/// </summary>
	private float SW;
	private float SH;
	private bool soundSetting;
	/// <summary>
	/// Toggled by Escape in Update. It takes precedence over every other panel in OnGUI and sets
	/// AudioListener.volume to 0 while shown.
	/// </summary>
	public bool isQuit;
	private bool istexTryMe = true;
	public bool ExitChk;
	public AudioClip buttonClick;
	public bool closeDialog = true;
	/// <summary>
	/// Update clamps this to at most 10, and nothing in this class increases it.
	/// </summary>
	public float timing;

	public float Speed;
	public float TopSpeed = 200;
	public float SpeedFactor;
	public float RotAngle = -30;
	public AudioClip EngineSound;
	public float pitch;
	public bool increment = true;
	public bool decrement = true;
	public bool startMeter = true;

	public GUIStyle FontSize;
	public Font FontType;

	public Texture title;
	/// <summary>
	/// Decreased by 0.002 on each main-panel OnGUI call and wrapped back to 1 once below -1.
	/// Starting from 1 it needs roughly 1000 calls to wrap. OnGUI can run several times per frame,
	/// so this counts GUI events rather than frames.
	/// </summary>
	public float tilteWidth = 1;
	
	public Texture LevelsBg;
	public bool LevelsBool;
	//Citylevels
	private bool Level2Bool;
	private bool Level3Bool;
	private bool Level4Bool;
	private bool Level5Bool;
	private bool Level6Bool;
	private bool Level7Bool;
	private bool Level8Bool;
	
	//Locked
	public Texture LockedTexture;
	/// <summary>
	/// There is one flag per locked button, in the same order as Level2Bool to Level8Bool. The
	/// else-if chain at the end of OnGUI draws only the first flag that is true.
	/// </summary>
	private bool LockedBool;
	private bool LockedBool1;
	private bool LockedBool2;
	private bool LockedBool3;
	private bool LockedBool4;
	private bool LockedBool5;
	private bool LockedBool6;
	public AudioClip Button_Clicked;

	/// <summary>
	/// Active only while "MusicOn" is "True", checked again on every Update.
	/// </summary>
	public GameObject SoundObject;
	
	void Start () {	
		
		// Update reactivates it on its first call if music is enabled.
		SoundObject.SetActive(false);
		
		LockedBool = false;
		LockedBool1 = false;
		LockedBool2 = false;
		LockedBool3 = false;
		LockedBool4 = false;
		LockedBool5 = false;
		LockedBool6 = false;
		Level2Bool = false;
		Level3Bool = false;
		Level4Bool = false;
		Level5Bool = false;
		Level6Bool = false;
		Level7Bool = false;
		Level8Bool = false;
		LevelsBool = false;
		
		
		SW = Screen.width;
		SH = Screen.height;
		
		// Font size is 5% of screen width. For example, a 1280-pixel-wide screen gives 64.
		FontSize.fontSize =(int)(SW*0.05f);
		FontSize.normal.textColor = Color.green;
		FontSize.font = FontType;
		
		// Sets scaled time back to normal speed, whatever value an earlier scene left.
		Time.timeScale = 1;
		
		// Any value other than exactly "False", including a missing key, is rewritten as "True",
		// so music and sound default to on. From here on the key holds only "True" or "False".
		if (PlayerPrefs.GetString("MusicOn")=="False"){
			PlayerPrefs.SetString("MusicOn","False");
			PlayerPrefs.Save();
		}
		else{
			PlayerPrefs.SetString("MusicOn","True");
			PlayerPrefs.Save();
		}
		
		if (PlayerPrefs.GetString("SoundOn")=="False"){
			PlayerPrefs.SetString("SoundOn","False");
			PlayerPrefs.Save();
		}
		else{
			PlayerPrefs.SetString("SoundOn","True");
			PlayerPrefs.Save();
		}
		
		LoadMyResources();
	}
	
	void Update()
	{
		
		// Update and OnGUI both read the same key, so a settings click takes effect on the next
		// Update.
		if(PlayerPrefs.GetString("MusicOn")=="True")
			SoundObject.SetActive(true);
		else
			SoundObject.SetActive(false);
		
		if(timing > 10)
		{
			timing = 10;
		}
		
		// Escape toggles the quit dialog, so a second press closes it. It does nothing while
		// settings are open.
		if(Input.GetKeyDown(KeyCode.Escape) && !isSetting)
			isQuit = !isQuit;
		
		// After Start's normalization exactly one of these two checks matches, so pause always
		// follows the music setting.
		if(PlayerPrefs.GetString("MusicOn")=="True")
			AudioListener.pause = false;
		
		if(PlayerPrefs.GetString("MusicOn")=="False")
			AudioListener.pause = true;
	}	
	
	void OnGUI () 
	{		
		// The full background is drawn first so each panel below overlays it.
		GUI.skin = mySkin;		
		GUI.DrawTexture(new Rect(0,0,SW,SH), BG);
		
		// The panels are exclusive: quit beats settings, and settings beats the main panel. The
		// level-select grid is drawn after this chain, depending only on LevelsBool.
		if(isQuit)
		{
			// Mutes all audio while the quit dialog shows. The main-panel branch sets the volume
			// back to 1.
			AudioListener.volume = 0;
			GUI.DrawTexture(new Rect(SW*0.27f,SH*0.11f,SW*0.45f,SH*0.75f), texQuit);
			
			if(GUI.Button(new Rect(SW*0.375f,SH*0.32f, SW*0.25f, SH*0.12f),string.Empty,mySkin.customStyles[16]))
			{
				
				if(PlayerPrefs.GetString("SoundOn")=="True")
					gameObject.audio.PlayOneShot(Button_Clicked,2);
				
				Application.Quit();
			}
			
			if(GUI.Button(new Rect(SW*0.375f,SH*0.6f, SW*0.25f, SH*0.12f),string.Empty,mySkin.customStyles[17]))
			{
				
				if(PlayerPrefs.GetString("SoundOn")=="True")
					gameObject.audio.PlayOneShot(Button_Clicked,2);
				
				isQuit = false;
			}
		}
		else if(isSetting && !isQuit)
		{
			GUI.DrawTexture(new Rect(SW*0.27f,SH*0.11f,SW*0.45f,SH*0.75f), settingDialog);
			
			// The button style is picked from the current state, so the button shows whether music
			// is on. A click stores the opposite value and saves it.
			if(PlayerPrefs.GetString("MusicOn")=="True")
			{
				if(GUI.Button(new Rect(SW*0.375f,SH*0.25f,SW*0.25f,SH*0.12f), string.Empty, mySkin.customStyles[3]))
				{
					PlayerPrefs.SetString("MusicOn","False");
					PlayerPrefs.Save();
				}
				
			}
			else
			{
				if(GUI.Button(new Rect(SW*0.375f,SH*0.25f,SW*0.25f,SH*0.12f), string.Empty, mySkin.customStyles[4]))
				{
					PlayerPrefs.SetString("MusicOn","True");
					PlayerPrefs.Save();
				}
				
			}
			
			
						
			// The sound flag only gates the PlayOneShot click calls guarded by "SoundOn" checks
			// throughout this class.
			if(PlayerPrefs.GetString("SoundOn")=="True")
			{
				if(GUI.Button(new Rect(SW*0.375f,SH*0.45f,SW*0.25f,SH*0.12f), string.Empty, mySkin.customStyles[5]))
				{
					PlayerPrefs.SetString("SoundOn","False");
					PlayerPrefs.Save();
				}
				
			}
			else
			{
				if(GUI.Button(new Rect(SW*0.375f,SH*0.45f,SW*0.25f,SH*0.12f), string.Empty, mySkin.customStyles[6]))
				{
					PlayerPrefs.SetString("SoundOn","True");
					PlayerPrefs.Save();
				}
				
			}
						
			
			
			// Closes settings. The main panel shows on the next OnGUI call.
			if(GUI.Button(new Rect(SW*0.375f,SH*0.65f, SW*0.25f, SH*0.12f),string.Empty,mySkin.customStyles[33]))
			{
				
				if(PlayerPrefs.GetString("SoundOn")=="True")
					gameObject.audio.PlayOneShot(Button_Clicked,2);
				
				isSetting = false;
			}
			
			
		}
		else
		{			
			// Restores the volume that the quit dialog set to 0.
			AudioListener.volume=1;
			
			tilteWidth -= 0.002f;
			if(tilteWidth < -1)tilteWidth = 1;
			
				
			if(LevelsBool)
			 	GUI.DrawTexture(new Rect(0,0,SW,SH), LevelsBg);
			
			// The main buttons are hidden while level select is open, so settings cannot be opened
			// from there.
			if(!LevelsBool)
			{
				
				
				if(GUI.Button(new Rect(SW*0.333f, SH*0.87f, SW*0.33f, SH*0.16f),string.Empty,mySkin.customStyles[1]))
				{	
					if(PlayerPrefs.GetString("SoundOn")=="True")
					gameObject.audio.PlayOneShot(Button_Clicked,2);
					
					isSetting = true;
				}
				
				// These two buttons only write integer flags to PlayerPrefs. This class never
				// reads them back.
				if(GUI.Button(new Rect(SW*0.02f, SH*0.02f, SW*0.08f, SH*0.1f),string.Empty,mySkin.customStyles[46]))
				{
					PlayerPrefs.SetInt("leaderboard",1);
				}
				
				if(GUI.Button(new Rect(SW*0.16f,SH*0.02f, SW*0.08f, SH*0.1f),string.Empty,mySkin.customStyles[47]))
				{
					PlayerPrefs.SetInt("achievement",1);
				}
				
				// Opens an external page through Application.OpenURL after the click sound.
				if(GUI.Button(new Rect(SW*0.67f,SH*0.87f, SW*0.33f, SH*0.16f),string.Empty,mySkin.customStyles[2]))
				{
					if(PlayerPrefs.GetString("SoundOn")=="True")
					gameObject.audio.PlayOneShot(Button_Clicked,2);
					
					Application.OpenURL("https://play.google.com/store/apps/dev?id=YOUR_DEVELOPER_ID&hl=en");
				}
				
				if(GUI.Button(new Rect(SW*0.7f,SH*0.18f, SW*0.13f, SH*0.15f),string.Empty,mySkin.customStyles[21]))
				{	
					if(PlayerPrefs.GetString("SoundOn")=="True")
					gameObject.audio.PlayOneShot(Button_Clicked,2);
					
					LevelsBool = true;
				}
				
				
				// Plays the click at volume 1, then loads scene 2 after a 0.5 second delay by
				// invoking EnableCitySelection by name. Scene 2 is the same scene the first level
				// button loads.
				if(GUI.Button(new Rect(SW*0,SH*0.87f, SW*0.33f, SH*0.16f),string.Empty,mySkin.customStyles[0]))
				{	
					if(PlayerPrefs.GetString("SoundOn")=="True")
					gameObject.audio.PlayOneShot(Button_Clicked,1);
					
					Invoke("EnableCitySelection",0.5f);
				}
			}
			
			
			
		}
		
		// The grid has two rows of four buttons at y 0.4 and 0.6 of the screen height. The buttons
		// map in order to scene indexes 2 to 9.
		if(LevelsBool)
		{
			
			// The first level has no threshold, so it is always clickable. Load is started and the
			// scene is loaded in the same call.
			if(GUI.Button(new Rect(SW*0.12f, SH*0.4f,SW*0.15f,SH*0.1f),string.Empty,mySkin.customStyles[22]))
			{
				if(PlayerPrefs.GetString("SoundOn")=="True")
				gameObject.audio.PlayOneShot(Button_Clicked,2);
				
				
				StartCoroutine(Load());
				Application.LoadLevel(2);
				
				
			}
			
			// Thresholds rise in steps of 500 from 500 to 3500. For example, "Dollars" of 1200
			// passes 500 and 1000, so Level2Bool and Level3Bool are true and levels 4 to 8 stay
			// locked. A missing key reads as 0, which locks all seven.
			if(PlayerPrefs.GetInt("Dollars") >= 500)
				Level2Bool = true;
			else
				Level2Bool = false;
			
			if(PlayerPrefs.GetInt("Dollars") >= 1000)
				Level3Bool = true;
			else
				Level3Bool = false;
			
			if(PlayerPrefs.GetInt("Dollars") >= 1500)
				Level4Bool = true;
			else
				Level4Bool = false;
			
			if(PlayerPrefs.GetInt("Dollars") >= 2000)
				Level5Bool = true;
			else
				Level5Bool = false;
			
			if(PlayerPrefs.GetInt("Dollars") >= 2500)
				Level6Bool = true;
			else
				Level6Bool = false;
			
			if(PlayerPrefs.GetInt("Dollars") >= 3000)
				Level7Bool = true;
			else
				Level7Bool = false;
			
			if(PlayerPrefs.GetInt("Dollars") >= 3500)
				Level8Bool = true;
			else
				Level8Bool = false;
			
			// An unlocked button uses the level's own style and loads its scene. A locked one uses
			// the shared style 30, raises its notice flag and schedules a clear after 3 seconds.
			// Each click queues its own Invoke, and the first one to fire clears every flag.
			if(Level2Bool)
			{
				if(GUI.Button(new Rect(SW*0.32f, SH*0.4f,SW*0.15f,SH*0.1f),string.Empty,mySkin.customStyles[23]))
				{
					if(PlayerPrefs.GetString("SoundOn")=="True")
					gameObject.audio.PlayOneShot(Button_Clicked,2);
					
					StartCoroutine(Load());
					Application.LoadLevel(3);
				}
			}	
			else
			{
				if(GUI.Button(new Rect(SW*0.32f, SH*0.4f,SW*0.15f,SH*0.1f),string.Empty,mySkin.customStyles[30]))
				{
					if(PlayerPrefs.GetString("SoundOn")=="True")
					gameObject.audio.PlayOneShot(Button_Clicked,2);
					
					LockedBool = true;
					Invoke("DisableLockedTexture",3);
				}
				
			}
			
			
			if(Level3Bool)
			{
				if(GUI.Button(new Rect(SW*0.52f, SH*0.4f,SW*0.15f,SH*0.1f),string.Empty,mySkin.customStyles[24]))
				{
					if(PlayerPrefs.GetString("SoundOn")=="True")
					gameObject.audio.PlayOneShot(Button_Clicked,2);
					
					StartCoroutine(Load());
					Application.LoadLevel(4);
				}
			}	
			else
			{
				if(GUI.Button(new Rect(SW*0.52f, SH*0.4f,SW*0.15f,SH*0.1f),string.Empty,mySkin.customStyles[30]))
				{
					if(PlayerPrefs.GetString("SoundOn")=="True")
					gameObject.audio.PlayOneShot(Button_Clicked,2);
					
					LockedBool1 = true;
					Invoke("DisableLockedTexture",3);
				}
			}
			if(Level4Bool)
			{
				if(GUI.Button(new Rect(SW*0.72f, SH*0.4f,SW*0.15f,SH*0.1f),string.Empty,mySkin.customStyles[25]))
				{	
					if(PlayerPrefs.GetString("SoundOn")=="True")
					gameObject.audio.PlayOneShot(Button_Clicked,2);
					
					StartCoroutine(Load());
					Application.LoadLevel(5);
				}
			}	
			else
			{
				if(GUI.Button(new Rect(SW*0.72f, SH*0.4f,SW*0.15f,SH*0.1f),string.Empty,mySkin.customStyles[30]))
				{
					if(PlayerPrefs.GetString("SoundOn")=="True")
					gameObject.audio.PlayOneShot(Button_Clicked,2);
					
					LockedBool2 = true;
					Invoke("DisableLockedTexture",3);
				}
			}
			if(Level5Bool)
			{
				if(GUI.Button(new Rect(SW*0.12f, SH*0.6f,SW*0.15f,SH*0.1f),string.Empty,mySkin.customStyles[26]))
				{
					if(PlayerPrefs.GetString("SoundOn")=="True")
					gameObject.audio.PlayOneShot(Button_Clicked,2);
					
					StartCoroutine(Load());
					Application.LoadLevel(6);
				}
			}	
			else
			{
				if(GUI.Button(new Rect(SW*0.12f, SH*0.6f,SW*0.15f,SH*0.1f),string.Empty,mySkin.customStyles[30]))
				{
					if(PlayerPrefs.GetString("SoundOn")=="True")
					gameObject.audio.PlayOneShot(Button_Clicked,2);
					
					LockedBool3 = true;
					Invoke("DisableLockedTexture",3);
				}
			}	
			if(Level6Bool)
			{
				if(GUI.Button(new Rect(SW*0.32f, SH*0.6f,SW*0.15f,SH*0.1f),string.Empty,mySkin.customStyles[27]))
				{
					if(PlayerPrefs.GetString("SoundOn")=="True")
					gameObject.audio.PlayOneShot(Button_Clicked,2);
					
					StartCoroutine(Load());
					Application.LoadLevel(7);
				}
			}	
			else
			{
				if(GUI.Button(new Rect(SW*0.32f, SH*0.6f,SW*0.15f,SH*0.1f),string.Empty,mySkin.customStyles[30]))
				{
					if(PlayerPrefs.GetString("SoundOn")=="True")
					gameObject.audio.PlayOneShot(Button_Clicked,2);
					
					LockedBool4 = true;
					Invoke("DisableLockedTexture",3);
				}
			}	
			if(Level7Bool)
			{
				if(GUI.Button(new Rect(SW*0.52f, SH*0.6f,SW*0.15f,SH*0.1f),string.Empty,mySkin.customStyles[28]))
				{
					if(PlayerPrefs.GetString("SoundOn")=="True")
					gameObject.audio.PlayOneShot(Button_Clicked,2);
					
					StartCoroutine(Load());
					Application.LoadLevel(8);
				}
			}	
			else
			{
				if(GUI.Button(new Rect(SW*0.52f, SH*0.6f,SW*0.15f,SH*0.1f),string.Empty,mySkin.customStyles[30]))
				{
					if(PlayerPrefs.GetString("SoundOn")=="True")
					gameObject.audio.PlayOneShot(Button_Clicked,2);
					
					LockedBool5 = true;
					Invoke("DisableLockedTexture",3);
				}
			}	
			if(Level8Bool)
			{
				if(GUI.Button(new Rect(SW*0.72f, SH*0.6f,SW*0.15f,SH*0.1f),string.Empty,mySkin.customStyles[29]))
				{
					if(PlayerPrefs.GetString("SoundOn")=="True")
					gameObject.audio.PlayOneShot(Button_Clicked,2);
					
					StartCoroutine(Load());
					Application.LoadLevel(9);
				}
			}	
			else
			{
				if(GUI.Button(new Rect(SW*0.72f, SH*0.6f,SW*0.15f,SH*0.1f),string.Empty,mySkin.customStyles[30]))
				{
					if(PlayerPrefs.GetString("SoundOn")=="True")
					gameObject.audio.PlayOneShot(Button_Clicked,2);
					
					LockedBool6 = true;
					Invoke("DisableLockedTexture",3);
				}
			}	
			
			// The back button reuses the settings close style. It leaves level select and clears
			// any notice at once instead of waiting for the pending Invoke.
			if(GUI.Button(new Rect(SW*0.77f,SH*0.8f,SW*0.14f,SH*0.05f),string.Empty,mySkin.customStyles[33]))
			{	
				if(PlayerPrefs.GetString("SoundOn")=="True")
				gameObject.audio.PlayOneShot(Button_Clicked,2);
				
				LevelsBool = false;
				DisableLockedTexture();
			}
			
			
			// The label text repeats the threshold of the matching button, so the notice shows how
			// much "Dollars" the level needs.
			if(LockedBool)
			{
				GUI.DrawTexture(new Rect(SW*0.2f,SH*0.3f,SW*0.5f,SH*0.4f), LockedTexture);
				GUI.Label(new Rect(SW*0.34f,SH*0.4695f, SW*0.1f, SH*0.06f), "500",mySkin.customStyles[32]);
			}
			else if(LockedBool1)
			{
				GUI.DrawTexture(new Rect(SW*0.2f,SH*0.3f,SW*0.5f,SH*0.4f), LockedTexture);
				GUI.Label(new Rect(SW*0.34f,SH*0.4695f, SW*0.1f, SH*0.06f), "1000",mySkin.customStyles[32]);
			}
			else if(LockedBool2)
			{
				GUI.DrawTexture(new Rect(SW*0.2f,SH*0.3f,SW*0.5f,SH*0.4f), LockedTexture);
				GUI.Label(new Rect(SW*0.34f,SH*0.4695f, SW*0.1f, SH*0.06f), "1500",mySkin.customStyles[32]);
			}
			else if(LockedBool3)
			{
				GUI.DrawTexture(new Rect(SW*0.2f,SH*0.3f,SW*0.5f,SH*0.4f), LockedTexture);
				GUI.Label(new Rect(SW*0.34f,SH*0.4695f, SW*0.1f, SH*0.06f), "2000",mySkin.customStyles[32]);
			}
			else if(LockedBool4)
			{
				GUI.DrawTexture(new Rect(SW*0.2f,SH*0.3f,SW*0.5f,SH*0.4f), LockedTexture);
				GUI.Label(new Rect(SW*0.34f,SH*0.4695f, SW*0.1f, SH*0.06f), "2500",mySkin.customStyles[32]);
			}
			else if(LockedBool5)
			{
				GUI.DrawTexture(new Rect(SW*0.2f,SH*0.3f,SW*0.5f,SH*0.4f), LockedTexture);
				GUI.Label(new Rect(SW*0.34f,SH*0.4695f, SW*0.1f, SH*0.06f), "3000",mySkin.customStyles[32]);
			}
			else if(LockedBool6)
			{
				GUI.DrawTexture(new Rect(SW*0.2f,SH*0.3f,SW*0.5f,SH*0.4f), LockedTexture);
				GUI.Label(new Rect(SW*0.34f,SH*0.4695f, SW*0.1f, SH*0.06f), "3500",mySkin.customStyles[32]);
			}
		}
	}

	/// <summary>
	/// Called only by name through Invoke from the main panel's play button.
	/// </summary>
	public virtual void EnableCitySelection()
	{				
		Application.LoadLevel(2);
	}

	/// <summary>
	/// Clears all seven notice flags together, so whichever notice is showing disappears.
	/// </summary>
	public virtual void DisableLockedTexture()
	{		
		LockedBool = false;
		LockedBool1 = false;
		LockedBool2 = false;
		LockedBool3 = false;
		LockedBool4 = false;
		LockedBool5 = false;
		LockedBool6 = false;
	}

	/// <summary>
	/// Loads two textures by Resources path. The cast is needed because Resources.Load returns
	/// Object. closebuttondialog replaces any value set in the inspector, and soundPop is never
	/// drawn in this class.
	/// </summary>
	public virtual void LoadMyResources()
	{		 
		soundPop = (Texture)Resources.Load("pop up",typeof(Texture));
		closebuttondialog = (Texture)Resources.Load("close",typeof(Texture));		
	}

	/// <summary>
	/// StartCoroutine runs this body up to the first yield at once. The large activity indicator is
	/// therefore started before the caller's LoadLevel call on the next line.
	/// </summary>
	public virtual IEnumerator Load()
	{
		Handheld.SetActivityIndicatorStyle(AndroidActivityIndicatorStyle.Large);
		Handheld.StartActivityIndicator();
			
		yield return new WaitForSeconds(0);
	}

}
