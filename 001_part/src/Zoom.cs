using UnityEngine;

[System.Serializable]
public class Zoom : MonoBehaviour 
{
	public GameObject tex;
	
	 private Vector3 myscale;
    // Use this for initialization
	public virtual void Start () 
	{

	}
	
	// Update is called once per frame
	public virtual void Update () 
	{            
		myscale = tex.transform.localScale;
       	myscale /= 1.5f;
       	tex.transform.localScale = myscale; 
	}
}
