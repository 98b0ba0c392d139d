/*
 * Moves this object toward EndPointGirl1 at 2 units per second and writes "True" to the "Walk"
 * PlayerPrefs key while the tagged Girl is still away from that point. Once her distance is zero,
 * it writes "False" and deactivates her.
 */
using UnityEngine;

public class MoveGirl : MonoBehaviour {
	
	public GameObject EndPointGirl1;

	GameObject Girl;
	// Use this for initialization
	void Start () {
		Girl = GameObject.FindWithTag ("Girl");
		PlayerPrefs.SetString ("Walk", "False");
		Girl.SetActive (true);

	}
	
	// Update is called once per frame
	void Update () {

		
		if(Vector3.Distance(Girl.transform.position, EndPointGirl1.transform.position) > 0){
			transform.position = Vector3.MoveTowards (transform.position, EndPointGirl1.transform.position, 2 * Time.deltaTime);
			PlayerPrefs.SetString ("Walk", "True");
		}
			else
		{
			PlayerPrefs.SetString ("Walk", "False");	
			Girl.SetActive (false);
		
		}
		
		
	}
}
