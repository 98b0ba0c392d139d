using UnityEngine;

public class TestScript : MonoBehaviour {

	// Use this for initialization
	void Start () 
	{
	
	}
	
	// Update is called once per frame
	void Update () 
	{
	
	}

	void OnTriggerEnter(Collider other)
	{
		// Logs the root object's name for anything entering this trigger.
		print(other.transform.root.name);
	}
}
