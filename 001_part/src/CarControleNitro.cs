using UnityEngine;

/// <summary>
/// The car's nitro, which TochScript looks up.
/// </summary>
public class CarControleNitro : MonoBehaviour {
}
