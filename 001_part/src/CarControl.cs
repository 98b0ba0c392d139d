using UnityEngine;

/// <summary>
/// The player's race car input, which finish sets when the race ends.
/// </summary>
public class CarControl : MonoBehaviour {

	public float brakeInput;
	public float steerInput;
}
