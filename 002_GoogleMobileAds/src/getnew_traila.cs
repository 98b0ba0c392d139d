using UnityEngine;

/// <summary>
/// Both methods are empty; the component performs no work each frame.
/// </summary>
public class getnew_traila : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
