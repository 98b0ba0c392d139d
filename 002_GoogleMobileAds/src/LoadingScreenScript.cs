/*
 * Shows a loading screen with a three-light signal while the next scene in build order loads in
 * the background. Start waits one second of game time, then begins the async load. Update cycles
 * the lights from red to yellow to green and back to red, fading one out while the next fades in.
 * OnGUI draws the loading image and three empty housings, then each colored light with its value
 * as alpha.
 */
using UnityEngine;
using System.Collections;

public class LoadingScreenScript : MonoBehaviour {

	public Texture2D loadingTex, lightTex, redLightTex, yellowLightTex, greenLightTex;

	float redVal = 1f, yellowVal = 0f, greenVal = 0f, lerpTime = 5f;
	bool redUP = false, yellowUP = false, greenUP = false;

	// Use this for initialization
	IEnumerator Start () {

		yield return new WaitForSeconds(1f);
		// This loads the build index plus one, so this scene must sit directly before the scene it
		// loads.
		Application.LoadLevelAsync(Application.loadedLevel+1);
	}

	void Update()
	{
		// Three phases: redUP fades green out and red in; otherwise, !greenUP fades red out and
		// yellow in; otherwise, yellow fades out and green fades in. Red starts at 1 with all
		// flags false, so the first phase is red to yellow.
		if(redUP)
		{
			redVal = Mathf.Lerp(redVal, 1.2f, 0.02f*lerpTime);
			greenVal = Mathf.Lerp(greenVal, -0.2f, 0.02f*lerpTime);
			if(redVal>=1f || greenVal <= 0f)
			{
				redUP = false;
				// Snapping to exactly 1 and 0 gives the next phase clean starting values.
				redVal = 1;
				greenVal = 0f;
			}
		}
		else if(!greenUP)
		{
			// The targets overshoot to -0.2 and 1.2 because Lerp closes only a fraction of the
			// gap, so the values can actually cross 0 and 1. At 0.1 per frame, red goes 1, 0.88,
			// 0.772. Since 1.2 × 0.9^n first falls below 0.2 at n = 18, each fade takes about 18
			// frames, and its speed follows the frame rate.
			redVal = Mathf.Lerp(redVal, -0.2f, 0.02f*lerpTime);
			yellowVal = Mathf.Lerp(yellowVal, 1.2f, 0.02f*lerpTime);
			if(redVal <=0f || yellowVal >= 1f)
			{
				greenUP = true;
				redVal = 0f;
				yellowVal = 1f;
			}
		}
		else
		{
			yellowVal = Mathf.Lerp(yellowVal, -0.2f, 0.02f*lerpTime);
			greenVal = Mathf.Lerp(greenVal, 1.2f, 0.02f*lerpTime);
			if(yellowVal <= 0f || greenVal >= 1f)
			{
				greenUP = false;
				redUP = true;
				yellowVal = 0f;
				greenVal = 1f;
			}
		}
	}

	void OnGUI()
	{
		GUI.DrawTexture(new Rect(Screen.width*0.3f, Screen.height*0.4f, Screen.width*0.4f, Screen.height*0.2f), loadingTex);
		// From left to right the housings are red, yellow and green. Each is a square 7.5 percent
		// of the width wide, spaced 11.25 percent apart.
		GUI.DrawTexture(new Rect(Screen.width*0.35f, Screen.height*0.75f, Screen.width*0.075f, Screen.width*0.075f), lightTex);
		GUI.DrawTexture(new Rect(Screen.width*0.4625f, Screen.height*0.75f, Screen.width*0.075f, Screen.width*0.075f), lightTex);
		GUI.DrawTexture(new Rect(Screen.width*0.575f, Screen.height*0.75f, Screen.width*0.075f, Screen.width*0.075f), lightTex);

		// The plain housings are drawn first, so each tinted light fades in over them as its alpha
		// rises.
		GUI.color = new Color(1f, 1f, 1f, redVal);
		GUI.DrawTexture(new Rect(Screen.width*0.35f, Screen.height*0.75f, Screen.width*0.075f, Screen.width*0.075f), redLightTex);
		GUI.color = new Color(1f, 1f, 1f, yellowVal);
		GUI.DrawTexture(new Rect(Screen.width*0.4625f, Screen.height*0.75f, Screen.width*0.075f, Screen.width*0.075f), yellowLightTex);
		GUI.color = new Color(1f, 1f, 1f, greenVal);
		GUI.DrawTexture(new Rect(Screen.width*0.575f, Screen.height*0.75f, Screen.width*0.075f, Screen.width*0.075f), greenLightTex);
	}
}
