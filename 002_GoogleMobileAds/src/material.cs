/*
 * Attaches a component whose Start and Update do nothing.
 */
using UnityEngine;

public class material : MonoBehaviour {

	void Start ()
	{
		

	}
	
	void Update () {
	
	}
}
