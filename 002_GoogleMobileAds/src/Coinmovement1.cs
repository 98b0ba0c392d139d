using UnityEngine;

public class Coinmovement1 : MonoBehaviour {

	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		transform.Translate(2 * Time.deltaTime, 2 * Time.deltaTime, -2 * Time.deltaTime);
		transform.Rotate(0, 0, 0.5f * Time.deltaTime);
	}
}
