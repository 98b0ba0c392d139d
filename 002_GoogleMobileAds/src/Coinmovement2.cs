using UnityEngine;

public class Coinmovement2 : MonoBehaviour {

	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		transform.Translate(2 * Time.deltaTime, 2 * Time.deltaTime, -2 * Time.deltaTime);
	}
}
