/*
 * Scrolls the material's main texture diagonally, offset growing 0.1 per second on both axes.
 */
using UnityEngine;

public class RotateGlow : MonoBehaviour {
	
	Material mat;
	
    Vector2 rate;
    Vector2 val;

	void Start () {
		mat = renderer.material;
		
		rate = new Vector2(1.0F, 1.0F);

        val = Vector2.zero;
    }


    void Update() {
        val += (rate * Time.deltaTime * 0.1F);
        mat.SetTextureOffset("_MainTex", val);
    }
	
}
