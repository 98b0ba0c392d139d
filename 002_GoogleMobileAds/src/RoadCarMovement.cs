/*
 * Moves this object toward point1 at 10 units per second while RoadCar is at least one unit from
 * point1, then hides RoadCar.
 */
using UnityEngine;

public class RoadCarMovement : MonoBehaviour {

public GameObject point1;
public GameObject point2;
public GameObject point3;
public GameObject point4;
public GameObject RoadCar;
void Start()
{
RoadCar.SetActive (true);
}

// Update is called once per frame
void Update () {
	if (Vector3.Distance (RoadCar.transform.position, point1.transform.position) >= 1) {
		transform.position = Vector3.MoveTowards(transform.position, point1.transform.position, 10* Time.deltaTime);
		}
	else
	{
	RoadCar.SetActive (false);

	}
}
}
