using UnityEngine;

/// <summary>
/// Keeps this object turned toward the Player-tagged object each frame.
/// </summary>
public class MaxMovement : MonoBehaviour
{
	GameObject Player;

	// Use this for initialization
	void Start ()
	{
		Player = GameObject.FindWithTag ("Player");
	}
	
	// Update is called once per frame
	void Update ()
	{  	
		transform.LookAt(Player.transform.position);
	}
}
