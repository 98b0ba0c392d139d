/*
 * Makes a stopped AI car back up: three seconds after carAI.stop is seen, it reverses for three
 * seconds, halts, then resumes driving after a random 1 to 5 seconds. reverseON stops Update from
 * rescheduling this cycle.
 */
using UnityEngine;

[System.Serializable]
public class TrafficCarAI_2 : MonoBehaviour 
{
	
	public AICarScript carAI;
	private bool reverseON;
	// Use this for initialization
	public virtual void Start () 
	{
		reverseON = false;
	}
	
	// Update is called once per frame
	public virtual void Update () 
	{
		if(this.carAI.stop)
		{
			if(!reverseON)
			{
				Invoke("ActivateReverse", 3);
				reverseON = true;
			}
			
			if(this.carAI.reversing)
			this.carAI.stop = false;
		}

	}
	
	public virtual void ActivateReverse ()
	{
		this.carAI.stop = false;
		this.carAI.reversing = true;
		Invoke("StopCar", 3);
	}
	
	
	public virtual void CancelReverse ()
	{
		CancelInvoke("ActivateReverse");

		// Clears reverseON only if neither a reverse nor a halt phase is under way.
		if(!this.carAI.reversing && !this.carAI.stop)
		reverseON = false;
 	}
	
	public virtual void StopCar ()
	{
		this.carAI.stop = true;
		this.carAI.reversing = false;
		Invoke("DeactivateReverse", Random.Range(1, 6));
	}
	
	public virtual void DeactivateReverse ()
	{
		this.carAI.reversing = false;
		this.carAI.stop = false;
		reverseON = false;
	}
}
