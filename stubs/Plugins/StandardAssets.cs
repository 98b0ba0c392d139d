// Stand-ins for Unity's Standard Assets camera scripts SmoothFollow and MouseOrbit, written from
// how CamManager uses them.
using UnityEngine;

/// <summary>Keeps the camera distance behind its target's heading and height above it, looking at it.</summary>
public class SmoothFollow : MonoBehaviour
{
	public Transform target;
	public float distance = 10, height = 5;

	void LateUpdate()
	{
		if (!target) return;
		transform.position = target.position - Quaternion.Euler(0, target.eulerAngles.y, 0) * Vector3.forward * distance + Vector3.up * height;
		transform.LookAt(target);
	}
}

/// <summary>Orbits its target at distance, turned by the "Mouse X" and "Mouse Y" axes.</summary>
public class MouseOrbit : MonoBehaviour
{
	public Transform target;
	public float distance = 10, xSpeed = 250, ySpeed = 120;
	float x, y;

	void LateUpdate()
	{
		if (!target) return;
		x += Input.GetAxis("Mouse X") * xSpeed * 0.02f;
		y -= Input.GetAxis("Mouse Y") * ySpeed * 0.02f;
		Quaternion rotation = Quaternion.Euler(y, x, 0);
		transform.rotation = rotation;
		transform.position = target.position + rotation * new Vector3(0, 0, -distance);
	}
}
