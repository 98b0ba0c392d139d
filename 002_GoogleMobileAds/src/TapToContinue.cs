/*
 * Shows a full-screen tap prompt whose label alpha pulses between about 0 and 1. Any key or tap
 * loads scene 1.
 */
using UnityEngine;

public class TapToContinue : MonoBehaviour {
	public Texture2D tapBG;
	public GUIStyle style;
	public AudioClip click;
	
	float val;
	bool positive;
	
	void Start () {
		if(GoogleAnalyticsV3.instance)
		{
			GoogleAnalyticsV3.instance.LogScreen("TapScreen");
			GoogleAnalyticsV3.instance.StartSession();
		}
		if(PlayerPrefs.GetString("Sound")=="FALSE"){
			AudioListener.volume =0;
		}else{
			AudioListener.volume = 1;
		}
		
		val = 1;
		positive = false;
		style.fontSize = Screen.width*75/1000;
	}
	
	void Update () {
		if(Input.anyKeyDown){
			audio.PlayOneShot(click);
			Application.LoadLevel(1);
		}
		// Lerp only nears its target, so the targets overshoot to 1.2 and -0.2 so that val reaches
		// 1 and 0 and flips direction.
		if(positive){
			val=Mathf.Lerp(val,1.2f,0.02f);
			if(val>=1){
				positive=false;
			}
		}else{
			val=Mathf.Lerp(val,-0.2f,0.02f);
			if(val<=0){
				positive=true;
			}
		}
	}
	
	void OnGUI(){
		GUI.DrawTexture(new Rect(0,0,Screen.width,Screen.height),tapBG);
		GUI.color = new Color(1,1,1,val);
		GUI.Label(new Rect(Screen.width*0.31f,Screen.height*0.001f,Screen.width*0.6f,Screen.height*0.3f),"TAP TO CONTINUE",style);
	}
}
