/*
 * Turns this object toward one of sixteen Transforms, chosen by the integer stored under the
 * "Counter" PlayerPrefs key, easing each frame with Slerp by rotationSpeed times frame time. Start
 * resets that key to 0, so the first target is used until the key is rewritten. After the turn,
 * the local X angle is forced to 10 degrees, so pitch stays fixed while yaw and roll follow the
 * chosen target.
 */
using UnityEngine;

public class ArrowDirection1 : MonoBehaviour {
	
	/// <summary>
	/// Fields target through target16 map in order to stored values 0 through 15; the one for the
	/// current value must be assigned, as it is read without a null check.
	/// </summary>
	public Transform target;
	public Transform target2;
	public Transform target3;
	public Transform target4;
	public Transform target5;
	public Transform target6;
	public Transform target7;
	public Transform target8;
	public Transform target9;
	public Transform target10;
	public Transform target11;
	public Transform target12;
	public Transform target13;
	public Transform target14;
	public Transform target15;
	public Transform target16;
	/// <summary>
	/// Set only from outside this script. A value of 0 gives a Slerp factor of 0 and the arrow
	/// never turns; 5 at a 0.02 s frame gives 0.1, a tenth of the remaining angle per frame.
	/// </summary>
	public float rotationSpeed;
	
	// Use this for initialization
	void Start(){
		
		PlayerPrefs.SetInt ("Counter", 0);
		
	}
	
	void Update ()
		
	{
		// A stored value outside 0–15 matches no case, so only the fixed pitch below is applied
		// that frame.
		switch(PlayerPrefs.GetInt ("Counter"))
		{
			
		// LookRotation uses the full direction, height difference included, but the pitch it
		// yields is replaced by the fixed angle after the switch.
		case 0:    transform.rotation = Quaternion.Slerp(transform.rotation, Quaternion.LookRotation (target.position - transform.position), rotationSpeed * Time.deltaTime);
			break;
		case 1:    transform.rotation = Quaternion.Slerp(transform.rotation, Quaternion.LookRotation (target2.position - transform.position), rotationSpeed * Time.deltaTime);
			break;
		case 2:    transform.rotation = Quaternion.Slerp(transform.rotation, Quaternion.LookRotation (target3.position - transform.position), rotationSpeed * Time.deltaTime);
			break;
		case 3:    transform.rotation = Quaternion.Slerp(transform.rotation, Quaternion.LookRotation (target4.position - transform.position), rotationSpeed * Time.deltaTime);
			break;
		case 4:    transform.rotation = Quaternion.Slerp(transform.rotation, Quaternion.LookRotation (target5.position - transform.position), rotationSpeed * Time.deltaTime);
			break;
		case 5:    transform.rotation = Quaternion.Slerp(transform.rotation, Quaternion.LookRotation (target6.position - transform.position), rotationSpeed * Time.deltaTime);
			break;
		case 6:    transform.rotation = Quaternion.Slerp(transform.rotation, Quaternion.LookRotation (target7.position - transform.position), rotationSpeed * Time.deltaTime);
			break;
		case 7:    transform.rotation = Quaternion.Slerp(transform.rotation, Quaternion.LookRotation (target8.position - transform.position), rotationSpeed * Time.deltaTime);
			break;
		case 8:    transform.rotation = Quaternion.Slerp(transform.rotation, Quaternion.LookRotation (target9.position - transform.position), rotationSpeed * Time.deltaTime);
			break;
		case 9:    transform.rotation = Quaternion.Slerp(transform.rotation, Quaternion.LookRotation (target10.position - transform.position), rotationSpeed * Time.deltaTime);
			break;
		case 10:    transform.rotation = Quaternion.Slerp(transform.rotation, Quaternion.LookRotation (target11.position - transform.position), rotationSpeed * Time.deltaTime);
			break;
		case 11:    transform.rotation = Quaternion.Slerp(transform.rotation, Quaternion.LookRotation (target12.position - transform.position), rotationSpeed * Time.deltaTime);
			break;
		case 12:    transform.rotation = Quaternion.Slerp(transform.rotation, Quaternion.LookRotation (target13.position - transform.position), rotationSpeed * Time.deltaTime);
			break;
		case 13:    transform.rotation = Quaternion.Slerp(transform.rotation, Quaternion.LookRotation (target14.position - transform.position), rotationSpeed * Time.deltaTime);
			break;
		case 14:    transform.rotation = Quaternion.Slerp(transform.rotation, Quaternion.LookRotation (target15.position - transform.position), rotationSpeed * Time.deltaTime);
			break;
		case 15:    transform.rotation = Quaternion.Slerp(transform.rotation, Quaternion.LookRotation (target16.position - transform.position), rotationSpeed * Time.deltaTime);
			break;
		}
		
		// Yaw and roll are read back from the eased rotation and kept. Since X is forced to 10
		// each frame, the next Slerp always starts from a rotation with that pitch.
		transform.localEulerAngles = new Vector3(10, transform.localEulerAngles.y, transform.localEulerAngles.z);
	}
}
