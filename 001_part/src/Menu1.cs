/*
 * Draws the main menu every GUI event with immediate-mode GUI: a full-screen splash, then either
 * the quit prompt or the animated speedometer, its bar segments, four image buttons and a rotated
 * needle. Update turns the back key into the quit flag and pauses or resumes all audio from the
 * stored music preference. OnGUI advances the needle angle and engine pitch on every GUI event,
 * not once per frame, sweeping the angle up past 250 and back to 0. Start sets up the label font
 * and preferences and loads two textures before the first frame.
 */
using System;
using System.Collections;
using UnityEngine;

[System.Serializable]
public class Menu1 : MonoBehaviour
{
	public Texture settingClose;
	public Texture spalsh;
	public Texture settingDialog;
	private bool isSetting;
	private bool isCLicked;
	public Texture musicOnText;
	public Texture musicOffText;
	public Texture texSoundOn;
	public Texture texSoundOff;
	public Texture texNo;
	public Texture texYes;
	public Texture texQuit;
	public Texture BG;
	public Texture2D SM;
	public Texture2D Needle;
	public Texture OBar;
	public Texture RBar;
	public Texture2D Point;
	private Texture soundPop;
	public Texture closebuttondialog;
	public GUISkin mySkin;
	
	/// <summary>
	/// Screen size is read once when the component is created, so every layout rect is a fraction
	/// of that size and a later resize is not picked up.
	/// </summary>
	private float SW = Screen.width;
	private float SH = Screen.height;
	private bool soundSetting;
	
	/// <summary>
	/// Static, so the quit prompt state is shared by all instances and keeps its value across scene
	/// loads.
	/// </summary>
	[NonSerialized]
		public static bool isQuit;
	private bool istexTryMe=true;
	public AudioClip buttonClick;
	
	public bool closeDialog = true;
	public float timing;
	public float Speed;
	public float TopSpeed = 200;
	public float SpeedFactor;
	/// <summary>
	/// Needle angle in degrees, also shown as speed: the label shows RotAngle / 1.2 rounded, so 250
	/// reads as 208 K/H.
	/// </summary>
	public float RotAngle;
	public AudioClip EngineSound;
	public float pitch;
	
	/// <summary>
	/// startMeter stays true until the angle first passes 250, which keeps the downward branch from
	/// running during the first climb.
	/// </summary>
	public bool increment = true;
	public bool decrement = true;
	public bool startMeter = true;
	
	public GUIStyle FontSize;
	public Font FontType;
	
	public void Start()
	{
		// Label size is 5% of screen width, e.g. 48 px on a 960-wide screen.
		FontSize.fontSize = (int)(SW * 0.05f) ;
		FontSize.normal.textColor = Color.green;
		FontSize.font = FontType;
	
		   if(!PlayerPrefs.HasKey("MusicOn"))
		   PlayerPrefs.SetInt("MusicOn",1);
		       	Time.timeScale=1;
			// Any stored value other than "False", including a missing key, is rewritten as
			// "True", so later string checks see only those two values.
			if(PlayerPrefs.GetString("MusicOn")=="False")
			{
				PlayerPrefs.SetString("MusicOn","False");
				PlayerPrefs.Save();
			}
			else
			{
				PlayerPrefs.SetString("MusicOn","True");
				PlayerPrefs.Save();
			}
			if(PlayerPrefs.GetString("SoundOn")=="False")
			{
				PlayerPrefs.SetString("SoundOn","False");
				PlayerPrefs.Save();
			}
			else
			{
				PlayerPrefs.SetString("SoundOn","True");
				PlayerPrefs.Save();
			}
			LoadMyResources();
	}
	
	public void Update()
	{
		Speed=Time.deltaTime*1000;
		 if(timing<=10)
		{
		}
		else
		{
		    timing=10;
		 }
		if(Input.GetKeyDown(KeyCode.Escape))
    			isQuit=true;
    			
    		// Pausing the AudioListener silences all audio, so turning music off also mutes the
    		// engine sound.
    		if(PlayerPrefs.GetString("MusicOn")=="True")
    			AudioListener.pause=false;
    		if(PlayerPrefs.GetString("MusicOn")=="False")			
    			AudioListener.pause=true;
    		
	}
	
	public void OnGUI()
	{
		GUI.DrawTexture(new Rect(0,0,SW,SH), spalsh);
	
		GUI.skin = mySkin;
	// While the prompt is up the animation, buttons and needle are skipped, so the sweep freezes
	// where it was.
	if(isQuit)
	{
		 
		print("pressed");
		GUI.DrawTexture(new Rect((SW*(0.25f)),(SH*(0.3f)),(SW*0.5f),(SH*0.421f )),texQuit);
		// This button quits the application; the one below only clears isQuit and returns to the
		// menu.
		if(GUI.Button(new Rect((SW*(0.27f)),(SH*(0.618f)),(SH*0.125f),(SH*0.065f)),texNo))
				Application.Quit();
					
			if(GUI.Button(new Rect((SW*(0.65f)),(SH*(0.62f)),(SH*0.125f),(SH*0.065f)),texYes))
			{	
				isQuit=false;
			}
			print("Yes button clicked");
			
	}
	else
	{
		if(isSetting)
		{
			GUI.DrawTexture(new Rect((SW*(0.25f)),(SH*(0.3f)),(SW*0.5f),(SH*0.421f )),settingDialog);
		}
		else
		{
			GUI.DrawTexture(new Rect(0,0,SW,SH), BG);
			GUI.DrawTexture(new Rect((SW*0.10f),(SH*0.2f),(SW*0.28f),(SH*0.4f)),SM);
			GUI.Label(new Rect((SW*(0.81f)),(SH*(0.43f)),(SW*0.3f),(SH*0.4f)),Mathf.Round(RotAngle/1.2f).ToString() + " K/H",FontSize);
			
			// Rising adds 0.25 degrees per event and falling removes 0.5, so the fall takes half
			// as many events; pitch moves 0.01 per degree both ways.
			if( increment )
			{
				RotAngle=RotAngle+.25f;
				pitch = pitch + .0025f;
			}
			// In the event that crosses 250 the falling block below also runs, so 250.25 is drawn
			// as 249.75; startMeter never becomes true again.
			if(RotAngle > 250){
				increment = false;
				decrement = true;
				startMeter = false;
			}
			
			if(decrement  && !startMeter)
			{
					RotAngle -= .5f;
					pitch = pitch - .005f;
					// The angle reaches -0.25 before the climb restarts.
					if(RotAngle <= 0)
					{
						decrement = false;
						increment = true;
					}
			}
		}
			
			// Clamped before use, so a starting pitch of 0 becomes 0.5 on the first event.
			if(pitch > 3)
			pitch = 3;
			
			if(pitch < .5f)
			pitch = .5f;
			audio.pitch= pitch;
			
			// Segments light as thresholds pass, each 0.04 of screen width right of the last; the
			// three RBar segments sit at 210, 230 and 245.
			if(RotAngle>0)
				GUI.DrawTexture(new Rect((SW*0.405f),(SH*0.395f),(SW*0.03f),(SH*0.13f)),OBar);
			if(RotAngle>30)
				GUI.DrawTexture(new Rect((SW*0.445f),(SH*0.395f),(SW*0.03f),(SH*0.13f)),OBar);
			if(RotAngle>60)
				GUI.DrawTexture(new Rect((SW*0.485f),(SH*0.395f),(SW*0.03f),(SH*0.13f)),OBar);
			if(RotAngle>90)
				GUI.DrawTexture(new Rect((SW*0.525f),(SH*0.395f),(SW*0.03f),(SH*0.13f)),OBar);
			if(RotAngle>120)
				GUI.DrawTexture(new Rect((SW*0.565f),(SH*0.395f),(SW*0.03f),(SH*0.13f)),OBar);
			if(RotAngle>150)
				GUI.DrawTexture(new Rect((SW*0.605f),(SH*0.395f),(SW*0.03f),(SH*0.13f)),OBar);
			if(RotAngle>180)
				GUI.DrawTexture(new Rect((SW*0.645f),(SH*0.395f),(SW*0.03f),(SH*0.13f)),OBar);
			if(RotAngle>210)
				GUI.DrawTexture(new Rect((SW*0.685f),(SH*0.395f),(SW*0.03f),(SH*0.13f)),RBar);
			if(RotAngle>230)
				GUI.DrawTexture(new Rect((SW*0.725f),(SH*0.395f),(SW*0.03f),(SH*0.13f)),RBar);
			if(RotAngle>245)
				GUI.DrawTexture(new Rect((SW*0.765f),(SH*0.395f),(SW*0.03f),(SH*0.13f)),RBar);
			Debug.Log(RotAngle);
			// Styles are picked by index, so mySkin needs at least five custom styles.
			if(GUI.Button(new Rect((SW*(0.4f)),(SH*(0.18f)),(SW*0.13f),(SH*0.15f)),"",mySkin.customStyles[1]))
			{
			}
			if(GUI.Button(new Rect((SW*(0.55f)),(SH*(0.18f)),(SW*0.13f),(SH*0.15f)),"",mySkin.customStyles[2]))
			{
				Application.OpenURL("https://play.google.com/store/search?q=quadetix");
			}
			if(GUI.Button(new Rect((SW*(0.7f)),(SH*(0.18f)),(SW*0.13f),(SH*0.15f)),"",mySkin.customStyles[4]))
			{
			}
			if(GUI.Button(new Rect((SW*(0.33f)),(SH*(0.72f)),(SW*0.35f),(SH*0.22f)),"",mySkin.customStyles[0]))
			{
				 // AudioListener.pause is static, so the pause carries into the loaded scene.
				 AudioListener.pause=true;
					Application.LoadLevel(1);
			}
			// RotateAroundPivot changes the GUI matrix, so it comes after all other controls and
			// only the needle turns.
			GUIUtility.RotateAroundPivot(RotAngle, new Vector2(SW*0.25f,SH*0.415f));
			GUI.DrawTexture(new Rect((SW*(0.2f)),(SH*(0.39f)),(SW*0.075f),(SH*0.08f)),Needle);
	}
}


public void LoadMyResources() {
	soundPop=(Texture)Resources.Load("pop up", typeof(Texture));
	closebuttondialog=(Texture)Resources.Load("close", typeof(Texture));
}

/// <summary>
/// Runs only when passed to StartCoroutine; nothing here stops the indicator it starts.
/// </summary>
public IEnumerator Load () {
	Handheld.SetActivityIndicatorStyle (AndroidActivityIndicatorStyle.Large);
	Handheld.StartActivityIndicator ();
	yield return new WaitForSeconds (0);

}
}
