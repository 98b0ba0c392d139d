using UnityEngine;

public class BrakeLights : MonoBehaviour {
	public GameObject[] brakeLight;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	

	/// <summary>
	/// Shows or hides every brake light object together. An empty array does nothing.
	/// </summary>
	public void SetBrakeLights(bool state)
	{
		for (int i=0; i<brakeLight.Length; i++)
		{
			brakeLight[i].SetActive(state);
		}
	}
}
