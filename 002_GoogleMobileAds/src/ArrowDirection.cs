/*
 * Moves a pointer object to sit above one of five player objects and turns it toward a matching
 * target, with the stage picked each frame from the integer stored under the "Counter_arrow"
 * PlayerPrefs key. For stage k from 1 to 4 it also deactivates target k-1 while stage k holds.
 * Stored values outside 0–4 match no branch, so the object stays where it is. This component only
 * ever writes 0 to that key.
 */
using UnityEngine;

public class ArrowDirection : MonoBehaviour
{
		public GameObject[] player;
		public Transform[] target;
		public float rotationSpeed;
		bool length_bool;

		// Use this for initialization
		void Start ()
		{
				// Resets the stage key on start, so a value saved by an earlier run is not picked
				// up; from here on, the stage changes only when that key is rewritten.
				PlayerPrefs.SetInt ("Counter_arrow", 0);

				// Overrides any Inspector value. With 3 and a 0.02 s frame, each Slerp call covers
				// 6% of the remaining angle, so turning eases off as the arrow nears the target.
				rotationSpeed = 3;
				length_bool = true;
		}
	
		// Update is called once per frame
		void Update ()
		{
				if (PlayerPrefs.GetInt ("Counter_arrow") == 0) {

				// The 6-unit lift is added on world Y, so the arrow stays directly above the
				// player whatever way the player faces.
				transform.position = new Vector3 (player [0].transform.position.x,
		                                                   player [0].transform.position.y + 6,
		                                                   player [0].transform.position.z);

				// Only the target is null-checked; player[k] for the active stage must be
				// assigned, since its position is read unconditionally.
				if (target [0] != null) {
								transform.rotation = Quaternion.Slerp (transform.rotation, Quaternion.LookRotation (target [0].position - transform.position), rotationSpeed * Time.deltaTime);
						}
				}
				if (PlayerPrefs.GetInt ("Counter_arrow") == 1) {
						transform.position = new Vector3 (player [1].transform.position.x,
		                                                   player [1].transform.position.y + 6,
		                                                   player [1].transform.position.z);
						// Because this runs every frame while stage 1 holds, the call repeats, but
						// deactivating an already inactive object changes nothing.
						target [0].gameObject.SetActive (false);

						if (target [1] != null) {
								transform.rotation = Quaternion.Slerp (transform.rotation, Quaternion.LookRotation (target [1].position - transform.position), rotationSpeed * Time.deltaTime);
						}
				}

				if (PlayerPrefs.GetInt ("Counter_arrow") == 2) {
						transform.position = new Vector3 (player [2].transform.position.x,
		                                                   player [2].transform.position.y + 6,
		                                                   player [2].transform.position.z);

						target [1].gameObject.SetActive (false);

						if (target [2] != null) {
								transform.rotation = Quaternion.Slerp (transform.rotation, Quaternion.LookRotation (target [2].position - transform.position), rotationSpeed * Time.deltaTime);
						}
				}

				if (PlayerPrefs.GetInt ("Counter_arrow") == 3) {
						transform.position = new Vector3 (player [3].transform.position.x,
		                                                   player [3].transform.position.y + 6,
		                                                   player [3].transform.position.z);

						target [2].gameObject.SetActive (false);

						if (target [3] != null) {
								transform.rotation = Quaternion.Slerp (transform.rotation, Quaternion.LookRotation (target [3].position - transform.position), rotationSpeed * Time.deltaTime);
						}
				}

				if (PlayerPrefs.GetInt ("Counter_arrow") == 4) {
						transform.position = new Vector3 (player [4].transform.position.x,
		                                                   player [4].transform.position.y + 6,
		                                                   player [4].transform.position.z);

						target [3].gameObject.SetActive (false);

						if (target [4] != null) {
								transform.rotation = Quaternion.Slerp (transform.rotation, Quaternion.LookRotation (target [4].position - transform.position), rotationSpeed * Time.deltaTime);
						}
				}

		}
}
