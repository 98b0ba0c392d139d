/*
 * Update points the object at "truck", found in Start; LateUpdate then moves it along world Z and
 * eases its rotation toward the truck's.
 */
using UnityEngine;

public class traila_rotate : MonoBehaviour 
{
	private GameObject mini_truck;
	private bool check_steer_bool;
	
	// Use this for initialization  
	void Start() 
	{ 
		check_steer_bool = false;
		mini_truck = GameObject.Find("truck");
	} 
	
	
	void LateUpdate () {
		transform.position += Vector3.forward * Time.deltaTime;
		// Lerp clamps t to 1, so at 100 fps or below the rotation copies the truck's exactly.
		transform.rotation = Quaternion.Lerp(transform.rotation,mini_truck.transform.rotation,Time.deltaTime*100);
	}
	
	// Update is called once per frame 
	void Update() 
	{ 
		transform.LookAt(mini_truck.transform);
	} 
}
