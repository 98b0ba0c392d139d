/*
 * Grows the UI text while fading it out: each frame the scale eases toward 2.5 and alpha toward 0.
 */
using UnityEngine;
using UnityEngine.UI;

public class TextGrowScript : MonoBehaviour 
{
	public Text thisText;

	float val;
	float alpha;

	void Start ()
	{
		thisText.fontSize = Screen.width*25/1000;
		val = 1;
		alpha = 1;
	}
	
	void Update () 
	{
		val = Mathf.Lerp(val,2.5f,0.02f);
		alpha = Mathf.Lerp(alpha,0,0.01f);

		thisText.color = new Color(thisText.color.r,thisText.color.g,thisText.color.b,alpha);
		thisText.rectTransform.localScale = new Vector3(val,val,val);
	}
}
