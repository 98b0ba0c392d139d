using UnityEngine;

public class DollarsSymbolMovement : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {

		this.transform.Translate (0.0f, 1.0f * Time.deltaTime, 1.0f * Time.deltaTime);
		this.transform.Rotate(0.0f, 100 * Time.deltaTime, 0.0f);
	}
}
