/*
 * Shows the first tutorial prompt for the object named "Car". Start clears both trailer message
 * flags and hides the destination glow. The first key press then turns on the start-engine prompt,
 * resumes time and lets CanControlScript1 pause.
 */
using UnityEngine;

public class Level1Script1 : MonoBehaviour {

	public Texture2D circle;
	public GUIStyle textStyle;
	public GameObject destinationGlow;
	
	GameObject playerCar;
	
	bool startCar, fastenSeatBelt, destination, lastcheck_bool;
	
	// Use this for initialization
	void Start () {
		PlayerPrefs.SetInt("Drop_traila",0);
		PlayerPrefs.SetInt("get_traila",0);
		lastcheck_bool = true;
		startCar = false; fastenSeatBelt = false; destination=false;
		destinationGlow.SetActive(false);
		if(Application.loadedLevel == 22)
		{
			textStyle.fontSize = Screen.width*50/2000;
		}
		else
		{
			textStyle.fontSize = Screen.width*50/1200;
		}
		playerCar = GameObject.Find("Car");
	}
	
	void Update () {
		// Nothing here resets startCar, so after any key press the prompt stays drawn for the rest
		// of the scene.
		if(Input.anyKeyDown)
		{

		 	startCar = true; 
			Time.timeScale = 1f;
			playerCar.GetComponent<CanControlScript1>().allowPause = true;
		}
	}
	/// <summary>
	/// Sets the static started flag on CanControlScript1 and shows the prompt, but leaves timeScale
	/// unchanged.
	/// </summary>
	void StopTime()
	{
		CanControlScript1.started = true;
		startCar = true;
	}

	void OnGUI()
	{
		GUI.depth = -1;
		if(startCar)
		{
			GUI.DrawTexture(new Rect(Screen.width * 0.55f, Screen.height * 0.8f, Screen.width * 0.15f, Screen.height * 0.2f), circle);
			GUI.Label(new Rect(Screen.width * 0.25f, Screen.height * 0.4f, Screen.width * 0.3f, Screen.height * 0.3f), "1) Start Your Truck", textStyle);
		}
	}
}
