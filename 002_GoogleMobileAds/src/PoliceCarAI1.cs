/*
 * Moves this car toward the points given to GetDistance at 20 units per second, advancing once it
 * is within 5 units. A call to NearPolice stops that and keeps the car facing the supplied point,
 * until GetDistance switches following back on.
 */
using UnityEngine;

public class PoliceCarAI1 : MonoBehaviour
{
		Vector3[] carTransform;
		bool goCargo;
		int counter;
		int counterCar;
		public float distance;
		Vector3 nearPoliceCar;

		// Use this for initialization
		void Start ()
		{
				goCargo = false;
				carTransform = new Vector3[30];
				counter = -1;
				counterCar = -1;
		}

		// Update is called once per frame
		void Update ()
		{
				if (goCargo) {
						distance = Vector3.Distance (carTransform [counterCar + 1], gameObject.transform.position);
						transform.forward = carTransform [counterCar + 1] - gameObject.transform.position;
						Vector3 targetDir = carTransform [counterCar + 1] - transform.position;
						Quaternion targetRotation = Quaternion.LookRotation (targetDir);
						transform.rotation = Quaternion.Lerp (transform.rotation, targetRotation, Time.smoothDeltaTime * 0.000001f);
						transform.Translate (Vector3.forward * 20 * Time.deltaTime);
						if (distance < 5) {
								// counterCar climbs to 18, so slots up to 19 are used; after that
								// it returns to 0, and the route continues from slot 1 rather than
								// slot 0.
								if (counterCar < 18) {
									counterCar++;
						} else {
							counterCar = 0;
						}
				}
				} else {
						transform.forward = nearPoliceCar - gameObject.transform.position;
				}
		}

		public void GetDistance (Vector3 carArray)
		{
		// With counter starting at -1, calls 1 through 30 store slots 0 through 29; call 31 stores
		// nothing and sets counter to 0, so call 32 writes slot 1.
		if (counter < 29) {
			carTransform [counter + 1] = carArray;
			goCargo = true;
			counter++;
		} else {
			counter = 0;
			}

		}

		public void NearPolice (Vector3 police)
		{
				nearPoliceCar = police;
				goCargo = false;
		}
}
