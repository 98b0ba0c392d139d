/*
 * Draws five buttons, each 20% of the screen wide and tall, placed at x 0 or 50% and y 0, 40% or
 * 80%. A click only writes 1 to the matching PlayerPrefs key, and nothing here sets it back.
 */
using UnityEngine;

public class DisplayAdsScript : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	void OnGUI()
	{
		if(GUI.Button(new Rect(0,0,Screen.width*.2f,Screen.height*.2f),"Load"))
		{
			PlayerPrefs.SetInt("Load",1);
		}
		
		if(GUI.Button(new Rect(Screen.width*.5f,0,Screen.width*.2f,Screen.height*.2f),"Pause"))
		{
			PlayerPrefs.SetInt("Pause",1);
		}
		
		if(GUI.Button(new Rect(0,Screen.height*.4f ,Screen.width*.2f,Screen.height*.2f),"Game Over"))
		{
			PlayerPrefs.SetInt("GameOver",1);
		}
		if(GUI.Button(new Rect(Screen.width*.5f,Screen.height*.4f ,Screen.width*.2f,Screen.height*.2f),"Level Clear"))
		{
			PlayerPrefs.SetInt("LevelClear",1);
		}
		if(GUI.Button(new Rect(0,Screen.height*.8f ,Screen.width*.2f,Screen.height*.2f),"Reward Video"))
		{
			PlayerPrefs.SetInt("RewardVideo",1);
		}
	}
}
