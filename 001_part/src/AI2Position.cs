using UnityScript.Lang;
using Boo.Lang.Runtime;
using UnityEngine;
using System;

[System.Serializable]
public class AI2Position : MonoBehaviour
{
	public GameObject ChkPoint;

	public float AIDistance;

	public int i;

	public int CurrentPoint;

	public object NextPoint;

	public finish FinishScript;

	public bool AILapEnd;

	public virtual void Update()
	{
		// ChkPoint must not be null here, and GameObject.Find returns null for a missing or
		// inactive name.
		AIDistance = Vector3.Distance(gameObject.transform.position, ChkPoint.transform.position);
		if (FinishScript.AI2Laps > 1 && !AILapEnd)
		{
			i = 0;
			ChkPoint = GameObject.Find("Point0");
			AILapEnd = true;
		}
	}

	public virtual void OnTriggerEnter(Collider box)
	{
		if (box.gameObject.tag == "CheckPoint")
		{
			i++;
			// i is halved, so i = 4 names Point2.
			NextPoint = RuntimeServices.op_Addition("Point", i / 2);
			ChkPoint = GameObject.Find((string)RuntimeServices.Coerce(NextPoint, typeof(string)));
			// Past the lap's last point the finish line is next.
			if (!ChkPoint)
				ChkPoint = FinishScript.gameObject;
		}
		// Crossing the finish line lets the lap reset in Update run again.
		if (box.gameObject == FinishScript.gameObject)
			AILapEnd = false;
	}

	public virtual void Main()
	{
	}
}
