/*
 * Spins the object about z and bobs it between heights 303.5 and 305 at 2 units per second.
 */
using UnityEngine;

public class arrowScript : MonoBehaviour {
	
	public bool up = true;
	
	float y;
	
	// Use this for initialization
	void Start ()
	{
		y = transform.position.y;
	}
	
	// Update is called once per frame
	void FixedUpdate ()
	{
		transform.Rotate(0, 0, Time.deltaTime * 50);
		if (up)
		{
			y += Time.deltaTime * 2;	
		} else {
			y -= Time.deltaTime * 2;
		}
		
		// Limits test last frame's position, so y can overshoot by one step.
		if (transform.position.y >= 305)
		{
			up = false;
		} else if (transform.position.y <= 303.5) {
			up = true;
		}
		
		transform.position = new Vector3(transform.position.x, y, transform.position.z);
	}
}
