using UnityEngine;

public class changecolor : MonoBehaviour
{
	public Renderer rend;
	public Color colorStart= default(Color);
	public Color colorEnd = default(Color);
	public float duration=2.0F;
	
	// Use this for initialization
	void Start ()
	{
		rend = GetComponent<Renderer>();
		
	}
	
	// Update is called once per frame
	void Update ()
	{
		// With duration 2, lerp rises from 0 to 1 over two seconds, then falls back.
		float lerp = Mathf.PingPong(Time.time, duration) / duration;
        rend.material.color = Color.Lerp(colorStart, colorEnd, lerp);

		
	}
}
