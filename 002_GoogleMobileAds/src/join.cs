/*
 * Hinges object_A to object_B's rigidbody, reassigning the connection every frame after Start adds
 * the joint.
 */
using UnityEngine;

public class join : MonoBehaviour
{

	public GameObject object_A;

	public GameObject object_B;

	HingeJoint joint;

	void Start ()
	{
		object_A.AddComponent<HingeJoint>();
		joint = object_A.GetComponent<HingeJoint>();

	}

	void Update ()
	{
		joint.connectedBody = object_B.rigidbody;
	}
}
