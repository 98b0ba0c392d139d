using UnityEngine;

public class bg : MonoBehaviour {
	
	// Use this for initialization
	void Start () {
	
		// Scale equals screen pixels: a 1920x1080 screen gives 1920 by 1080.
		gameObject.transform.localScale = new Vector3(Screen.width,Screen.height,1.0f);
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
