/*
 * When a "Player"-tagged object enters, plays the "reached" clip, calls check_buttons_false on its
 * CanControlScript, and sets park and truck_park to 1.
 */
using UnityEngine;

public class park_trailer1 : MonoBehaviour 
{
	private AudioClip enter_area;
	
	// Use this for initialization  
	void Start() 
	{ 
		enter_area = Resources.Load("Sounds/reached", typeof(AudioClip)) as AudioClip;
	} 
	
	// Update is called once per frame 
	void Update() 
	{ 
		
	} 
	
	void OnTriggerEnter(Collider other) 
	{
		if(other.gameObject.tag == "Player")
		{
			audio.PlayOneShot(enter_area);
			PlayerPrefs.SetInt("park",1);
			other.gameObject.GetComponent<CanControlScript>().check_buttons_false();
			// "Counter_arrow" becomes 2 in most scenes and 3 in scenes at build index 22 or 12.
			if(Application.loadedLevel != 22 && Application.loadedLevel != 12){
				PlayerPrefs.SetInt("Counter_arrow",2);
			}
			else{
				PlayerPrefs.SetInt("park",1);
				audio.PlayOneShot(enter_area);
				PlayerPrefs.SetInt("Counter_arrow",3);
			}
			PlayerPrefs.SetInt("truck_park",1);
		}			
	} 
} //TELOS
