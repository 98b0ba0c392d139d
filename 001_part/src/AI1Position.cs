using UnityScript.Lang;
using Boo.Lang.Runtime;
using UnityEngine;
using System;

[System.Serializable]
public class AI1Position : MonoBehaviour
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
		AIDistance = Vector3.Distance(gameObject.transform.position, ChkPoint.transform.position);
		// AILapEnd makes this reset run once a lap, not on every frame after the lap count exceeds one.
		if (FinishScript.AI1Laps > 1 && !AILapEnd)
		{
			i = 0;
			ChkPoint = GameObject.Find("Point0");
			NextPoint = RuntimeServices.op_Addition("Point", i / 2);
			AILapEnd = true;
		}
	}

	public virtual void OnTriggerEnter(Collider box)
	{
		if (box.gameObject.tag == "CheckPoint")
		{
			i++;
			// Integer halving: i of 2 and 3 both name Point1, so two entries advance one point.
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
