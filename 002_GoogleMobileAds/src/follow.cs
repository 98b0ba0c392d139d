using UnityEngine;

/// <summary>
/// Start and Update hold no code, so attaching this has no effect.
/// </summary>
public class follow : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
