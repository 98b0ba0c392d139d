using UnityEngine;

/// <summary>
/// The car's controller, braked by TochScript.
/// </summary>
public class CarControleScript : MonoBehaviour {

	public bool braked;
}
