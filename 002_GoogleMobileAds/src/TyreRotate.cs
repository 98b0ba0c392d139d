using UnityEngine;

/// <summary>
/// Spins at a fixed 500 degrees per second, whatever the vehicle speed.
/// </summary>
public class TyreRotate : MonoBehaviour {
	public TyreRotate() {}
	
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		transform.Rotate(500 * Time.deltaTime, 0, 0);	
	}
}
