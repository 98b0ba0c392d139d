/*
 * Types intro messages one after another on a semi-transparent overlay before play. Update feeds
 * elapsed time into GetWords, which cuts the current message, fullText[counts - 1], to its visible
 * length. When a message is fully shown, GetWords either moves counts on, or, if counts equals
 * animation_counter, ends the intro. On matching levels it also switches from "Before Camera" to
 * Main_camera and enables the car's control script. The static typing_end_bool then stops typing
 * in Update and drawing in OnGUI.
 */
using UnityEngine;

public class typing : MonoBehaviour {
	
	public float wordsPerSecond = 1 ;
	public int animation_counter;
	public GUIStyle textStyle ;
	public static bool typing_end_bool;
	public string textShownOnScreen;
	public string[] fullText;
	private float timeElapsed;
	private AudioClip type;
	private Texture semi_transparent;
	private int counts;
	public static bool access_typing;
	public GameObject Main_camera;
	void on_vol()
	{
		// Invoked one second after Start. Because timeElapsed is not reset, with the default rate
		// of 1 the shown length jumps from about 1 to about 10 characters.
		wordsPerSecond = 10;
		audio.volume = 1;
		}
	void Start()
	{
	
	Invoke ("on_vol", 1);
	Time.timeScale = 1;
	access_typing = false;
	counts = 1;
	semi_transparent = Resources.Load("bg222",typeof(Texture2D)) as Texture2D;
	type = Resources.Load("Sounds/typing",typeof(AudioClip))as AudioClip;
	audio.volume = 0;
	PlayerPrefs.SetInt ("music_on", 1);
	typing_end_bool = false;
		// A 1600-pixel-wide screen gives size 50; integer division rounds down, so 1000 pixels
		// gives 31.
		textStyle.fontSize = Screen.width * 50 / 1600;
	}
	void Update()
	{
			// Each branch types fullText[counts - 1], so fullText needs an entry for every value
			// counts reaches; music_on stays 0 while typing runs.
			if((counts==1) && typing_end_bool==false)
			{
			PlayerPrefs.SetInt ("music_on", 0);
				timeElapsed += Time.deltaTime;
			textShownOnScreen = GetWords(fullText[0], timeElapsed * wordsPerSecond);
			 }		
			if((counts==2) && typing_end_bool==false)
		{
			PlayerPrefs.SetInt ("music_on", 0);
				timeElapsed += Time.deltaTime;
			textShownOnScreen = GetWords(fullText[1], timeElapsed * wordsPerSecond);
		}
		if((counts==3) && typing_end_bool==false)
		{
			PlayerPrefs.SetInt ("music_on", 0);
				timeElapsed += Time.deltaTime;
			textShownOnScreen = GetWords(fullText[2], timeElapsed * wordsPerSecond);
		}
		
		if((counts==4) && typing_end_bool==false)
		{
			PlayerPrefs.SetInt ("music_on", 0);
				timeElapsed += Time.deltaTime;
			textShownOnScreen = GetWords(fullText[3], timeElapsed * wordsPerSecond);
		}
		if((counts==5) && typing_end_bool==false)
		{
			PlayerPrefs.SetInt ("music_on", 0);
				timeElapsed += Time.deltaTime;
			textShownOnScreen = GetWords(fullText[4], timeElapsed * wordsPerSecond);
		}
		
	}
	
	
	string GetWords(string text, float wordCount)
	{
		// temp drops by one per character, and the text is cut where it first reaches zero. For
		// wordCount 3.5 it goes 2.5, 1.5, 0.5, then -0.5 at i=3, returning the first 3 characters.
		float temp = wordCount;
		for(int i=0;i<text.Length;i++)
		{
			temp-=1;
			if(temp<=0)
			{	
				return text.Substring(0,i);}
			// Reaching the last index with temp still positive means the whole message is shown.
			// If it is the last one, the intro ends; otherwise counts advances and timeElapsed
			// resets, so Update types the next message from its start.
			if((counts==1) && i==text.Length-1)
			{
				if(animation_counter==counts)
				{
					if(Application.loadedLevel==4 || Application.loadedLevel==14 && typing_end_bool==false)
					{
						typing_end_bool=true;
						audio.volume=0;
						GameObject.Find("Before Camera").SetActive(false);
						Main_camera.SetActive(true);
						GameObject.Find("Car").GetComponent<CanControlScript1>().enabled=true;
						PlayerPrefs.SetInt ("music_on", 1);
					}
					if(Application.loadedLevel==6 || Application.loadedLevel==16 && typing_end_bool==false)
					{
						typing_end_bool=true;
						audio.volume=0;
					GameObject.Find("Before Camera").SetActive(false);
						Main_camera.SetActive(true);
						GameObject.Find("truck").GetComponent<CanControlScript>().enabled=true;
						PlayerPrefs.SetInt ("music_on", 1);
					}
				}
				else
				{
						counts=2;
						timeElapsed=0;
						audio.volume=1;
						i=0;
				}
			}
			if((counts==2) && i==text.Length-1)
			{
				if(animation_counter==counts)
				{
					if(Application.loadedLevel==8 || Application.loadedLevel==18 && typing_end_bool==false)
					{
						GameObject.Find("Before Camera").SetActive(false);
							Main_camera.SetActive(true);
						GameObject.Find("Car").GetComponent<CanControlScript1>().enabled=true;
					
					typing_end_bool=true;
					audio.volume=0;
					PlayerPrefs.SetInt ("music_on", 1);
					}
				}
				else
				{	
						i=0;
				counts =3;
				timeElapsed=0;
				PlayerPrefs.SetInt("music_on",1);
				}
			}

			if((counts==3) && i==text.Length-1)
			{
				if(animation_counter==counts)
				{
					if(Application.loadedLevel==10||Application.loadedLevel==20&& typing_end_bool==false)
					{
							print("level 4");
							Main_camera.SetActive(true);
							GameObject.Find("Before Camera").SetActive(false);
						GameObject.Find("Car").GetComponent<CanControlScript1>().enabled=true;
						
						typing_end_bool=true;
						audio.volume=0;
						PlayerPrefs.SetInt ("music_on", 1);
					}
				}
				else
				{
						i = 0;
				counts = 4;
				PlayerPrefs.SetInt("music_on",1);
				timeElapsed=0;
				}
			}

			// Message 4 ends the intro on any level, without switching cameras or enabling a car.
			if((counts==4) && i==text.Length-1)
			{
				if(animation_counter==counts)
				{
					typing_end_bool=true;
					audio.volume=0;
					PlayerPrefs.SetInt ("music_on", 1);
				}
				else
				{
						i = 0;
						PlayerPrefs.SetInt("music_on",1);
				counts = 5;
				timeElapsed=0;
				}
			}

			if((counts==5) && i==text.Length-1)
			{

				if(animation_counter==counts)
				{
					
					if(Application.loadedLevel==12|| Application.loadedLevel==22 && typing_end_bool==false)
					{
							Main_camera.SetActive(true);
							GameObject.Find("Before Camera").SetActive(false);
							GameObject.Find("Car").GetComponent<CanControlScript1>().enabled=true;
							typing_end_bool=true;
							audio.volume=0;
							PlayerPrefs.SetInt ("music_on", 1);
					}
				}
				else
				{
					// There is no sixth message, so past message 5 only the timer restarts and the
					// fifth message is typed again.
					PlayerPrefs.SetInt("music_on",1);
					timeElapsed=0;
				}
			}
		}
		return text;
	}
	void OnGUI()
	{	
		if(typing_end_bool==false){
		GUI.DrawTexture(new Rect(Screen.width*0.0f,Screen.height*0.2f,Screen.width*1f,Screen.height*0.5f),semi_transparent);
		GUI.Label(new Rect(Screen.width*0.05f, Screen.height*0.4f, Screen.width*0.3f, Screen.height*0.3f), string.Empty + textShownOnScreen,textStyle);
		}
	}
}
