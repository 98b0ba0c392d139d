/*
 * Waypoints form a chain through next, and the one marked isStart publishes itself in the static
 * start during Awake. CalculateTargetPosition steers a follower toward this point until it comes
 * within 6 units, then toward the next point.
 */
using UnityEngine;

[System.Serializable]
public class WayPoint : UnityEngine.MonoBehaviour {

	/// <summary>
	/// Shared by every waypoint; if several are marked isStart, the last one to run Awake is kept.
	/// </summary>
	[System.NonSerialized]
	public static WayPoint start;
	public WayPoint next;
	public bool isStart;

	public WayPoint(){
	 
	}

	public virtual UnityEngine.Vector3 CalculateTargetPosition(UnityEngine.Vector3 position)
	{
		// At distance 6.0 this point is returned; at 5.9 the next point's position is returned
		// instead.
		if(Vector3.Distance(transform.position, position) >= 6)
			return transform.position;

		// Requires next to be set; Awake only logs a message when it is missing.
		return next.transform.position;
	}

	public virtual void Awake () {
		if (!next){
			UnityEngine.Debug.Log("This waypoint is not connected,you need to set the next waypoint!", this);
		}
	
		if(isStart)
			start = this;
	}
	public virtual void OnDrawGizmos(){
		Gizmos.color = new Color(1, 0, 0, 0.3f);
		Gizmos.DrawCube(transform.position, new Vector3(3, 3, 3));
		
		if(next) {
			Gizmos.color = Color.green;
			Gizmos.DrawLine(transform.position, next.transform.position);
		}
	}

	public virtual void Main() {
	}
}
