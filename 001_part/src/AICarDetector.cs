/*
 * Keeps the two side flags exclusive every frame, in the editor too: if both are set, thisRight
 * wins because its block clears thisLeft before the thisLeft check runs.
 */
using System;
using UnityEngine;

[Serializable]
[ExecuteInEditMode]
public class AICarDetector : MonoBehaviour {
	public bool thisRight;
	public bool thisLeft;
	public bool turnLeft;
	public bool turnRight;

	public AICarDetector () {
		thisRight = false;
		thisLeft = false;
	}

	public void Update () {
		if (thisRight) {
			thisLeft = false;
			thisRight = true;
		}
		if (thisLeft) {
			thisRight = false;
			thisLeft = true;
		}
	}

	public void OnTriggerEnter (Collider other) {
		if (other.collider.tag == "Car") {
		}
	}
}
