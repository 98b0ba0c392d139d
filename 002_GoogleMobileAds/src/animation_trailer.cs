/*
 * Polls two PlayerPrefs flags every 0.3 seconds, playing the matching door animation when one
 * reads 1.
 */
using UnityEngine;

public class animation_trailer : MonoBehaviour {

// Use this for initialization
	void Start () {

PlayerPrefs.SetInt("open_gate",0);
PlayerPrefs.SetInt("door_close",0);
		
		InvokeRepeating("gate_open",0.3f,0.3f);
	
	}
	
	void gate_open() {
		
		
if(PlayerPrefs.GetInt("open_gate") == 1){
animation.Play("door_open");
// Clearing the flag makes each request play only once.
PlayerPrefs.SetInt("open_gate",0);
}

if(PlayerPrefs.GetInt("door_close") == 1){
animation.Play("close_door");
PlayerPrefs.SetInt("door_close",0);
}

		
		
	}
	
	// Update is called once per frame
	void Update () { }

}
