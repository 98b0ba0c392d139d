using UnityEngine;

public class PoliceCarMovement : MonoBehaviour {
	
	public GameObject PoliceCar;

	public GameObject PoliceEnd;

	public GameObject PlayerCar;

	// Use this for initialization
	void Start () {
	
	}

	// Update is called once per frame
	void Update () {
		// Moves at 10 units per second and stops on PoliceEnd without overshooting.
		transform.position = Vector3.MoveTowards (transform.position, PoliceEnd.transform.position, 10 * Time.deltaTime);
	}
}
