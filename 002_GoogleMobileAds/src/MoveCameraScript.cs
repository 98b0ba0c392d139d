using UnityEngine;

public class MoveCameraScript : MonoBehaviour
{

		void Start ()
		{
	
		}
	
		// Update is called once per frame
		void Update ()
		{
		// Only logs a fixed message, once every frame.
		Debug.Log ("Field of view is here");
		}
}
