/*
 * Drives the car forward for its first 60 seconds and then holds it still with its four tyre
 * components turned off.
 */
using UnityEngine;


public class CarTranslate : MonoBehaviour {

	private float time;
	public TyreRotate Tyre1;
	public TyreRotate Tyre2;
	public TyreRotate Tyre3;
	public TyreRotate Tyre4;

	// Use this for initialization
	void Start () {
		time = 0;
		Tyre1.enabled = true;
		Tyre2.enabled = true;
		Tyre3.enabled = true;
		Tyre4.enabled = true;
	}
	
	// Update is called once per frame
	void Update () {
		time += Time.deltaTime;
		// time keeps growing after 60, so the else branch runs on every later frame.
		if(time <= 60)
			this.transform.Translate(0,0, 5 * Time.deltaTime);  
		else
		{
			Tyre1.enabled = false;
			Tyre2.enabled = false;
			Tyre3.enabled = false;
			Tyre4.enabled = false;
		}
	}
}
