using UnityEngine;

[System.Serializable]
public class CarPosition : MonoBehaviour
{
	
	public GameObject ChkPoint;

	public float CarDistance;
	
	public int i;

	public bool LapEnd;
	
	public finish finishScript;

	public int CurrentPoint;

	public string NextPoint = "Point0";

	public bool[] checkPointFlag;

	public virtual void  Start()
	{
		// checkPointFlag needs at least 18 entries.
		for(int a = 0; a < 18; a++)
			checkPointFlag[a] = false;
	}
	
	public virtual void  Update()
	{
		CarDistance = Vector3.Distance(gameObject.transform.position, ChkPoint.transform.position);

		// LapEnd makes this reset run once a lap: flags cleared and tracking restarted at Point0.
		// Crossing the finish line clears LapEnd for the next lap.
		if(finishScript.CarLaps > 1 && LapEnd == false)
		{
			uncheckAllFlags();
			ChkPoint = GameObject.Find("Point0");
			i = 0;
			NextPoint = "Point" + i;
			LapEnd = true;
		}
	}
	
	public virtual void  OnTriggerEnter(Collider box)
	{
		// Only the object named NextPoint counts, so checkpoints must be crossed in order.
		if (box.gameObject.tag == "CheckPoint" && checkPointFlag[i] == false && box.gameObject.name == NextPoint)
		{
			checkPointFlag[i] = true;
			i++;
			NextPoint = "Point" + i;
			ChkPoint = GameObject.Find(NextPoint);
			// Past the lap's last point the finish line is next.
			if (!ChkPoint)
				ChkPoint = finishScript.gameObject;
		}
		if (box.gameObject == finishScript.gameObject)
			LapEnd = false;
	}
	
	public virtual void  uncheckAllFlags()
	{
		for(int i = 0; i < 18; i++)
			checkPointFlag[i] = false;
	}
}
