/*
 * Turns the object 20 degrees per second about its local Y axis.
 */
using System;
using UnityEngine;

[Serializable]
public class rotator : MonoBehaviour {

	public rotator () {
	}

	public void Start () {
	}

	public void Update () {
		transform.Rotate (0, Time.deltaTime * 20, 0);
	}
}
