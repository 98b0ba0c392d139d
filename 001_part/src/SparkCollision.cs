/*
 * On each collision with another transform, spawns the CollisionSound and Sparks prefabs unrotated
 * at every contact point, then logs if the other object is tagged Street.
 */
using UnityEngine;

[System.Serializable]
public class SparkCollision : MonoBehaviour 
{
	
	public GameObject Sparks;
	public GameObject CollisionSound;
	// Use this for initialization
	public virtual void Start () 
	{

	}
	
	// Update is called once per frame
	public virtual void Update () 
	{

	}

	public virtual void OnCollisionEnter (Collision box)
	{
		if(box.transform != this.transform && box.contacts.Length != 0) 
		{
			Debug.Log("Spark1");
			for(int i = 0; i < box.contacts.Length; i++)
			{
				Instantiate(CollisionSound, box.contacts[i].point, Quaternion.identity);
				Instantiate(Sparks, box.contacts[i].point, Quaternion.identity);
				Debug.Log("Spark");
			}
		}
		
		// The tag check runs whether or not any contact spawned effects.
		if(box.gameObject.tag != null && box.gameObject.tag == "Street")
		{Debug.Log("Collding with road");}
	}
}
