/*
 * Debug keys: P toggles pause through Time.timeScale, and F saves a screenshot at twice the screen
 * resolution, numbered from a PlayerPrefs counter that starts at 1.
 */
using UnityEngine;

public class takeScreenshot : MonoBehaviour 
{
	private int i;
	private bool pause;
	
	// Use this for initialization  
	void Start() 
	{ 
		pause = false;
		if(PlayerPrefs.GetInt("Screen")==0){
			PlayerPrefs.SetInt("Screen",1);
		}
	} 
	
	// Update is called once per frame 
	void Update() 
	{ 
		if (Input.GetKeyDown (KeyCode.P)) {
			if(!pause){
				pause = true;
				Time.timeScale = 0;
			}
			else{ 
				pause = false;
				Time.timeScale = 1;
			}
		} 
		
		if(Input.GetKeyDown(KeyCode.F))
		{ 
			Application.CaptureScreenshot("Screenshot"+PlayerPrefs.GetInt("Screen")+".png",2);
			print("Screen = "+PlayerPrefs.GetInt("Screen"));
			// The counter rises after each capture; with "Screen" at 3, Screenshot3.png is written
			// and 4 is stored.
			PlayerPrefs.SetInt("Screen",PlayerPrefs.GetInt("Screen")+1);
		}
	} 
}
