/*
 * Charges the player for each hit on an object tagged Collision: 5 Dollars and 1 CarHealth. Each
 * hit also raises the static ColliderCounter, which is copied to min_coll every frame, and shows a
 * crash sound and a rising "-5$" label that EnableCollideBool clears after one second.
 */
using UnityEngine;

public class DollarsReduction : MonoBehaviour {

	public GameObject CrashSound;
	
	private float move;	
	public GUISkin MenuSkin;
	
	private bool collidebool;
	
	public Texture BackHealthBar;
	public Texture FrontHealthBar;

	public static int ColliderCounter;

	// Use this for initialization
	void Start () {
		move = 0.5f;

		ColliderCounter = 0;
		
		PlayerPrefs.SetFloat("CarHealth", 1000);
		
		PlayerPrefs.SetInt("min_coll", ColliderCounter);
		
		collidebool = false;
		
		CrashSound.SetActive(false);
		
	}
	
	// Update is called once per frame
	void Update () {
	
		PlayerPrefs.SetInt ("min_coll", ColliderCounter);
	}
	
	void OnCollisionEnter(Collision collision) {
		
		if(collision.gameObject.tag == "Collision")
		{
			Invoke("EnableCollideBool", 1);
			CrashSound.SetActive(true);
			PlayerPrefs.SetInt("Dollars", PlayerPrefs.GetInt("Dollars")-5);
			collidebool = true;
			ColliderCounter++;
			PlayerPrefs.SetFloat("CarHealth", PlayerPrefs.GetFloat("CarHealth") - 1);
		}
		
	}
	
	void OnGUI()
	{
		GUI.skin = MenuSkin;

		if(collidebool)
		{
			// With the default fixedDeltaTime of 0.02, move shrinks by 2% on every OnGUI call, so
			// the label drifts from mid-screen toward the top. The skin needs at least 20 custom
			// styles for index 19.
			move = Mathf.Lerp(move, 0, Time.fixedDeltaTime);

			GUI.Label(new Rect(Screen.width*0.5f, Screen.height*move,0,0), "-5$", MenuSkin.customStyles[19]);
		}
		
	}
	
	void EnableCollideBool()
	{
		move = 0.5f;
		CrashSound.SetActive(false);
		collidebool = false;
	}
}
