/*
 * Bobs the object around its starting height along a sine wave of amplitude 1; maxSpeed, forced to
 * 4 in Start, sets its angular rate.
 */
using UnityEngine;

public class indication : MonoBehaviour {

public int	maxSpeed;
Vector3 startPosition;

	// Use this for initialization
	void Start () {
		
		maxSpeed = 4;
		startPosition = transform.position;
	
	}
	
	// Update is called once per frame
	void Update () {
		
		MoveVertical();
	
	}
	
	
	 void MoveVertical()
    {
        // Offset peaks at +1 when Time.time*4 reaches π/2, near 0.39 seconds.
        transform.position = new Vector3(transform.position.x, startPosition.y + (Mathf.Sin(Time.time*maxSpeed)), transform.position.z);

        if (transform.position.y > 1)
        {
            transform.position = new Vector3(transform.position.x, transform.position.y, transform.position.z);
        }
        else if (transform.position.y < -1)
        {
            transform.position = new Vector3(transform.position.x, transform.position.y, transform.position.z);
        }
    }
}
