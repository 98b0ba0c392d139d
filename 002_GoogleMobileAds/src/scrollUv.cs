using UnityEngine;

/// <summary>
/// Uv animation rate.
/// Animation of the texture offset within a material by modifying the main texture offset.
/// It is up to the material to make use of this main offset value.
/// </summary>
public class scrollUv : MonoBehaviour {
	
	public Material mat = null;
	
	/// <summary>
	/// Uv animation rate (set in inspector).
	/// </summary>
	public Vector2 uvAnimationRate = new Vector2( 0.0f, 1.0f );
	
	/// <summary>
	/// The name of the texture to change (e.g. "_MainTex").
	/// </summary>
	public string textureName = "_MainTex";
	
	Vector2 uvOffset = Vector2.zero;
	
	/// <summary>
	/// Cache the material if not provided.
	/// </summary>
	void Start ()
	{
		if ( mat == null ) {
			mat = renderer.material;
		}
	}
	
	/// <summary>
	/// Activates the offset.
	/// </summary>
	void LateUpdate ()
	{
		uvOffset += ( uvAnimationRate * Time.deltaTime );
		
		mat.SetTextureOffset ( textureName, uvOffset );
	}
}
