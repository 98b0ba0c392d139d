/*
 * The collision check for objects tagged "Majic" has an empty body, so collisions change no state.
 */
using UnityEngine;

public class PickPartyPersons : MonoBehaviour
{
	float time;
	void Start ()
	{
		time = 0;
	}

	void Update ()
	{
	}

	void OnCollisionEnter (Collision other)
	{
		if (other.gameObject.tag == "Majic") {
		}
	}


}
