/*
 * When it starts, it sets timing to 4 and enables the car controller; Update does nothing.
 */
using UnityEngine;

[System.Serializable]
public class Counter : MonoBehaviour
{
	
	public CarControl Car;
	
	private Vector3 TexScale;
	
	public float timing = 4;
	public virtual void  Start()
	{
		timing = 4;
		Car.enabled = true;
	}
	
	public virtual void  Update()
	{
	}
}
