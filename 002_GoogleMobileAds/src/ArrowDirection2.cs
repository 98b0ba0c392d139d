/*
 * Turns this object each frame toward one of five targets, chosen by the integer stored under the
 * PlayerPrefs key "Counter": 0 picks target, 1 picks target2, and so on up to 4 for target5. Any
 * other value, or a missing key (read as 0), is handled by the same checks, and values outside 0
 * to 4 leave the rotation unchanged.
 */
using UnityEngine;

public class ArrowDirection2 : MonoBehaviour {

	public Transform target;
	public Transform target2;
	public Transform target3;
	public Transform target4;
	public Transform target5;

	public float rotationSpeed;

	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {

		if(PlayerPrefs.GetInt("Counter") == 0)
		{
			Debug.Log(0);
			// Slerp moves a fraction rotationSpeed * deltaTime of the remaining angle, clamped to
			// 1, so with rotationSpeed 2 and deltaTime 0.02 the arrow turns 4% of the gap each
			// frame and eases in.
			transform.rotation = Quaternion.Slerp(transform.rotation, Quaternion.LookRotation(target.position - transform.position), rotationSpeed * Time.deltaTime);
		}
		if(PlayerPrefs.GetInt("Counter") == 1)
		{
			Debug.Log(1);
			transform.rotation = Quaternion.Slerp(transform.rotation, Quaternion.LookRotation(target2.position - transform.position), rotationSpeed * Time.deltaTime);
		}
		if(PlayerPrefs.GetInt("Counter") == 2)
		{
			Debug.Log(2);
			transform.rotation = Quaternion.Slerp(transform.rotation, Quaternion.LookRotation(target3.position - transform.position), rotationSpeed * Time.deltaTime);
		}
		if(PlayerPrefs.GetInt("Counter") == 3)
		{
			Debug.Log(3);
			transform.rotation = Quaternion.Slerp(transform.rotation, Quaternion.LookRotation(target4.position - transform.position), rotationSpeed * Time.deltaTime);
		}
		if(PlayerPrefs.GetInt("Counter") == 4)
		{
			Debug.Log(4);
			transform.rotation = Quaternion.Slerp(transform.rotation, Quaternion.LookRotation(target5.position - transform.position), rotationSpeed * Time.deltaTime);
		}
	}
}
