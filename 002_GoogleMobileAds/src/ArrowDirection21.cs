/*
 * Keeps an arrow hovering at a fixed world offset from the truck and turning toward one of four
 * targets, selected by the "Counter_arrow" PlayerPrefs key that Start resets to 0. For stages 1–3
 * it also switches off the previous navigator and arrow-point objects and switches on the current
 * ones.
 */
using UnityEngine;

public class ArrowDirection21 : MonoBehaviour
{
		public GameObject truck;
		public static  int counter_arrow;
		public Transform[] target;
		public GameObject[] arrow_points;
		public GameObject[] navigator;
		public float rotationSpeed;
		bool length_bool;
		int i,j;
		  
		// Use this for initialization
		void Start ()
		{  
				PlayerPrefs.SetInt ("Counter_arrow", 0);
				// i starts at 1 and is never reset, so the loop in Update hides every arrow point
				// except the first on the first frame and does nothing on later frames.
				i = 1;
				j = 0;
				rotationSpeed = 3;
				counter_arrow = 1;
				length_bool = true;
  		}
		// Update is called once per frame
		void Update ()
		{    
				while(i<arrow_points.Length)
				{
					arrow_points[i].SetActive(false);
					i++;
				}
				// The offset is in world axes, 2 back on X and Z and 8 up; a truck at (10, 0, 10)
				// puts the arrow at (8, 8, 8).
				transform.position = new Vector3 (truck.transform.position.x-2,
				                                  truck.transform.position.y + 8,
				                                  truck.transform.position.z-2);
				if (PlayerPrefs.GetInt ("Counter_arrow") == 0) {

						if (target [0] != null) {
								transform.rotation = Quaternion.Slerp (transform.rotation, Quaternion.LookRotation (target [0].position - transform.position), rotationSpeed * Time.deltaTime);
						}
				}
				// These toggles repeat every frame while the stage holds. For stage 3, navigator
				// and arrow_points need at least four entries.
				if (PlayerPrefs.GetInt ("Counter_arrow") == 1) {
					navigator[0].SetActive(false);
					navigator[1].SetActive(true);
					arrow_points[0].SetActive(false);
					arrow_points[1].SetActive(true);

						if (target [1] != null) {
								transform.rotation = Quaternion.Slerp (transform.rotation, Quaternion.LookRotation (target [1].position - transform.position), rotationSpeed * Time.deltaTime);
						}
				}

				if (PlayerPrefs.GetInt ("Counter_arrow") == 2) {
						navigator[1].SetActive(false);
					navigator[2].SetActive(true);
					arrow_points[1].SetActive(false);
					arrow_points[2].SetActive(true);

						if (target [2] != null) {
								transform.rotation = Quaternion.Slerp (transform.rotation, Quaternion.LookRotation (target [2].position - transform.position), rotationSpeed * Time.deltaTime);
						}
				}

				if (PlayerPrefs.GetInt ("Counter_arrow") == 3) {
						navigator[2].SetActive(false);
					navigator[3].SetActive(true);
					arrow_points[2].SetActive(false);
					arrow_points[3].SetActive(true);
						if (target [3] != null) {
								transform.rotation = Quaternion.Slerp (transform.rotation, Quaternion.LookRotation (target [3].position - transform.position), rotationSpeed * Time.deltaTime);
						}
				}

		}
}
