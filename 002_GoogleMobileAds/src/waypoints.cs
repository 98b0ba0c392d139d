/*
 * Steers this object toward the object tagged Target each frame. It turns smoothly and moves
 * forward faster the further ahead the target lies.
 */
using UnityEngine;

public class waypoints : MonoBehaviour {

	// Use this for initialization
	public Transform point;
	void Start () {
		point = GameObject.FindWithTag ("Target").transform;
	}
	
	// Update is called once per frame
	void Update () {
		follow ();
	}
	void follow(){
		Quaternion target = Quaternion.LookRotation (point.position - transform.position);
		transform.rotation = Quaternion.Slerp (transform.rotation, target, Time.deltaTime * 6.0f);
		Vector3 forward = point.position - transform.position;
		float dotProduct = Vector3.Dot (forward, transform.forward);
		// The dot product uses the unnormalized offset, so a target 2 units straight ahead gives
		// speed 3.8. A target far behind can make the speed negative, moving the object backward.
		float newSpeed = 1.8f + dotProduct;
		transform.Translate (0, 0, Time.deltaTime * newSpeed);
	}
}
