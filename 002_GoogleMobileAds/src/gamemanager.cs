using UnityEngine;

/// <summary>
/// Neither callback does anything, so this component adds no behaviour.
/// </summary>
public class gamemanager : MonoBehaviour {

// Use this for initialization
	void Start () {
	
	
	}
	
	// Update is called once per frame
	void Update () {
		
		
	}
}
