/*
 * Spawns short bursts of coin objects at a fixed point while the PlayerPrefs flags
 * AudianceDropped, AudianceDropped1 or AudianceDropped2 read "True". Each flag has its own timer,
 * so each burst lasts about 2 seconds after that flag turns on.
 */
using UnityEngine;

public class CoinMovement : MonoBehaviour {
	public GameObject CoinsPrefab;	
	public GameObject CoinsPosition;
	private float time, time1, time2, time3;	

	// Use this for initialization
	void Start () {
		PlayerPrefs.SetString ("AudianceDropped", "False");
		PlayerPrefs.SetString ("AudianceDropped1", "False");
		PlayerPrefs.SetString ("AudianceDropped2", "False");
		PlayerPrefs.SetString ("AudianceDropped3", "False");
		PlayerPrefs.SetString ("AudianceDropped4", "False");
		PlayerPrefs.SetString ("AudianceDropped5", "False");
		time = 0;
		time1 = 0;
		time2 = 0;
		time3 = 0;
	}
	
	// Update is called once per frame
	void Update () {
		if (PlayerPrefs.GetString ("AudianceDropped") == "True") {			
			time += Time.deltaTime;
			// Spawns on every 15th frame within the 2-second window; at 60 fps that is 120 frames
			// and about 8 coins.
			if(time <= 2 && Time.frameCount % 15 == 0){			
				InstantiateCoins ();
			}				
		}
		if (PlayerPrefs.GetString ("AudianceDropped1") == "True") {			
			time1 += Time.deltaTime;
			if(time1 <= 2 && Time.frameCount % 15 == 0){			
				InstantiateCoins ();
			}				
		}
		if (PlayerPrefs.GetString ("AudianceDropped2") == "True") {			
			time2 += Time.deltaTime;
			if(time2 <= 2 && Time.frameCount % 15 == 0){			
				InstantiateCoins ();
			}				
		}
	}

	void InstantiateCoins(){
		GameObject clone = Instantiate (CoinsPrefab, CoinsPosition.transform.position, Quaternion.identity) as GameObject;
		// Each coin removes itself 3 seconds after spawning.
		Destroy (clone, 3f);
	}
}
