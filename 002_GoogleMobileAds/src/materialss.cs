/*
 * Tints this object red, and turns it green while the shared "park" PlayerPrefs flag is 1.
 */
using UnityEngine;

public class materialss : MonoBehaviour {

	void Start ()
	{
		PlayerPrefs.SetInt ("park", 0);
		// The flag is checked every 0.1 seconds.
		InvokeRepeating ("rpt", 0.1f, 0.1f);
		this.gameObject.renderer.material.color = Color.red;
	}

	void again_red()
	{
		PlayerPrefs.SetInt ("park", 0);
	}

	
	void Update () {
	
	}

	void rpt()
	{
		if (PlayerPrefs.GetInt ("park") == 1) {
			this.gameObject.renderer.material.color = Color.green;
				// The IsInvoking check keeps a single reset pending, so green lasts four seconds
				// from the first hit.
				if (!IsInvoking("again_red"))
				Invoke("again_red",4f);
			}
		else {
			this.gameObject.renderer.material.color = Color.red;		}
		}
}
