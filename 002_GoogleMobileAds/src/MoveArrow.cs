using UnityEngine;

public class MoveArrow : MonoBehaviour {
	float time1;
	// Use this for initialization
	void Start () {
		time1=0;
	}
	
	// Update is called once per frame
	void Update () {
		time1=time1+Time.deltaTime;
		
		// Each four-second cycle moves back along local z for two seconds, then forward for two,
		// spinning at 30 degrees per second throughout.
		if(time1<=2){
			transform.Translate (0,0,-4 * Time.deltaTime);
			transform.Rotate (0,0,30 * Time.deltaTime);
		}
		if(time1>=2 && time1<=4){
			transform.Translate (0,0,4 * Time.deltaTime);
			transform.Rotate (0,0,30 * Time.deltaTime);
		}
		if(time1>=4){
			time1=0;
		}
	
	}
}
