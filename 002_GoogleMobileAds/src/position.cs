using UnityEngine;

public class position : MonoBehaviour 
{ 
	public Transform trailaa;
	private bool make_solid;
	
	// Use this for initialization  
	void Start() 
	{ 
		make_solid = false;
		Invoke ("followw", 5);
	}
	
	void followw()
	{
		make_solid = true;
		
	} 
	
	// Update is called once per frame 
	void Update() 
	{ 
		gameObject.transform.position = trailaa.position;
		gameObject.transform.eulerAngles = trailaa.rotation.eulerAngles;
		
		if(make_solid)
		{
			gameObject.GetComponent<BoxCollider>().isTrigger = false ;
		}
	} 
} //TELOS
