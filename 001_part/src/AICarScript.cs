using UnityEngine;

/// <summary>
/// An AI car's wheels and state, which AIBrakeSector, TrafficCarAI_2 and finish drive.
/// </summary>
public class AICarScript : MonoBehaviour {

	public WheelCollider wheelFL;
	public WheelCollider wheelFR;
	public WheelCollider wheelRL;
	public WheelCollider wheelRR;
	public float currentSpeed;
	public bool inSector;
	public bool isBreaking;
	public bool stop;
	public bool reversing;

	void Update () {
		// km/h from the Rigidbody's speed in m/s.
		currentSpeed = rigidbody.velocity.magnitude * 3.6f;
	}
}
