using UnityEngine;

public class checkconn : MonoBehaviour {
	
	GameObject player;
	float x_distance,z_distance;
	
	// Use this for initialization
	void Start () {
	player = GameObject.Find("truck");
		
	}
	
	// Update is called once per frame
	void Update () {
	// Keeps this object 15 units along negative x from the truck every frame.
	transform.position =new Vector3(player.transform.position.x - 15,player.transform.position.y,player.transform.position.z);	
	
	}
}
