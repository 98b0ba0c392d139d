using UnityEngine;

[System.Serializable]
public class TrackSelector : MonoBehaviour 
{
	public GUITexture track1, track2, track3;
	// Use this for initialization
	public virtual void Start () 
	{}
	
	// Update is called once per frame
	public virtual void Update () 
	{
	}

	public virtual void OnGUI ()
	{
		// Hier aus Performance Gründen eine Variable, die speichert, wie viele Touches auf dem Display sind
		var TouchCount = Input.touchCount;
		for (int i = 0; i<TouchCount; i++)
		{
			// Folgender Code wird nur ausgeführt wenn mindestens ein Touch vorliegt.
			var t = Input.GetTouch(i);
			if(track1.HitTest(t.position))
			Application.LoadLevel(4);
			if (track2.HitTest(t.position))
			Application.LoadLevel (3);  
			if (track3.HitTest(t.position))
			Application.LoadLevel (5);  

		}
	}
}
