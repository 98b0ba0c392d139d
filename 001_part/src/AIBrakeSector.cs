/*
 * While an object tagged "AI" stays in this trigger, the AICarScript on that collider's root is
 * read every physics step. At or above minCarSpeed, the rear wheels get maxBreakTorque and
 * inSector is set; below it, rear torque is released and inSector is cleared. isBreaking stays
 * true in both cases until exit, which zeroes rear torque and clears both flags.
 */
using System;
using UnityEngine;

[Serializable]
[AddComponentMenu("CarPhys/AIScripts/AIBrakeSector")]
public class AIBrakeSector : MonoBehaviour {
	public float maxBreakTorque;
	public float minCarSpeed;

	public AIBrakeSector () {
	}

	public void OnTriggerStay (Collider other) {
		if (other.tag == "AI") {
			var spd = ((AICarScript) other.transform.root.GetComponent(typeof(AICarScript))).currentSpeed;
			// The bound is inclusive: with minCarSpeed 40, a car at exactly 40 is braked and one
			// at 39.9 is released.
			if (spd >= minCarSpeed) {
				((AICarScript) other.transform.root.GetComponent(typeof(AICarScript))).inSector = true;
				((AICarScript) other.transform.root.GetComponent(typeof(AICarScript))).wheelRR.brakeTorque = maxBreakTorque;
				((AICarScript) other.transform.root.GetComponent(typeof(AICarScript))).wheelRL.brakeTorque = maxBreakTorque;
			} else {
				((AICarScript) other.transform.root.GetComponent(typeof(AICarScript))).inSector = false;
				((AICarScript) other.transform.root.GetComponent(typeof(AICarScript))).wheelRR.brakeTorque = 0;
				((AICarScript) other.transform.root.GetComponent(typeof(AICarScript))).wheelRL.brakeTorque = 0;
			}
			((AICarScript) other.transform.root.GetComponent(typeof(AICarScript))).isBreaking = true;
		}
	}

	public void OnTriggerExit (Collider other) {
		if (other.tag == "AI") {
			((AICarScript) other.transform.root.GetComponent(typeof(AICarScript))).inSector = false;
			((AICarScript) other.transform.root.GetComponent(typeof(AICarScript))).wheelRR.brakeTorque = 0;
			((AICarScript) other.transform.root.GetComponent(typeof(AICarScript))).wheelRL.brakeTorque = 0;
			((AICarScript) other.transform.root.GetComponent(typeof(AICarScript))).isBreaking = false;
		}
	}
}
