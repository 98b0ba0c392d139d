using UnityEngine;

/// <summary>
/// An AI car: it follows the WayPoint chain from WayPoint.start, steering the front wheels toward
/// its aim and driving the rear ones. AIBrakeSector, TrafficCarAI_2 and finish drive its wheels
/// and state.
/// </summary>
public class AICarScript : MonoBehaviour {

	public WheelCollider wheelFL;
	public WheelCollider wheelFR;
	public WheelCollider wheelRL;
	public WheelCollider wheelRR;
	public float maxSteerAngle = 30;
	public float maxMotorTorque = 100;
	public float currentSpeed;
	public bool inSector;
	public bool isBreaking;
	public bool stop;
	public bool reversing;
	private WayPoint waypoint;
	private float stuckTimer;

	void Start () {
		waypoint = WayPoint.start;
	}

	void Update () {
		// km/h from the Rigidbody's speed in m/s.
		currentSpeed = rigidbody.velocity.magnitude * 3.6f;

		// Once the waypoint hands on its next point, that point becomes the car's waypoint.
		Vector3 target = waypoint.CalculateTargetPosition(transform.position);
		if(target != waypoint.transform.position)
			waypoint = waypoint.next;

		// The aim's side in the car's own frame: straight ahead steers 0, square to the side the
		// full angle.
		Vector3 relative = transform.InverseTransformDirection(target - transform.position);
		wheelFL.steerAngle = maxSteerAngle * relative.x / relative.magnitude;
		wheelFR.steerAngle = wheelFL.steerAngle;

		float torque = stop ? 0 : reversing ? -maxMotorTorque : maxMotorTorque;
		wheelRL.motorTorque = torque;
		wheelRR.motorTorque = torque;

		// Nearly still for 3 s while driving forward, the car is stuck: stop lets TrafficCarAI_2
		// back it up.
		if(!stop && !reversing && currentSpeed < 1)
			stuckTimer += Time.deltaTime;
		else
			stuckTimer = 0;
		if(stuckTimer >= 3)
		{
			stop = true;
			stuckTimer = 0;
		}
	}
}
