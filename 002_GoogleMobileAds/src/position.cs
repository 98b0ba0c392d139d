using UnityEngine;

public class position : MonoBehaviour 
{ 
	public Transform trailaa;
	private bool check_book;
	
	// Use this for initialization  
	void Start() 
	{ 
		check_book = false;
		Invoke ("followw", 5);
	}
	
	void followw()
	{
		check_book = true;
		
	} 
	
	// Update is called once per frame 
	void Update() 
	{ 
		gameObject.transform.position = trailaa.position;
		gameObject.transform.eulerAngles = trailaa.rotation.eulerAngles;
		
		if(check_book)
		{
			gameObject.GetComponent<BoxCollider>().isTrigger = false ;
		}
	} 
} //TELOS
