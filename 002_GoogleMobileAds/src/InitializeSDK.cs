/*
 * Starts the Heyzap and Unity Ads SDKs and saves the AdMob ad unit IDs from the inspector into
 * PlayerPrefs.
 */
using UnityEngine;
using GoogleMobileAds.Api;

public class InitializeSDK : MonoBehaviour {

	public  string HeyzapID;
	public string AdmobInter; 
	public string AdmobBanner; 
	public string UnityID; 

	// Use this for initialization
	void Start () 
	{
		HeyzapAds.start (HeyzapID, HeyzapAds.FLAG_NO_OPTIONS);

		// AdCallerScript reads these keys when it builds its banner and interstitial, so they must
		// be set before those requests.
		PlayerPrefs.SetString ("AdmobInter",AdmobInter);
		PlayerPrefs.SetString ("AdmobBanner",AdmobBanner);

		// Unity Ads starts only on supported platforms; the false argument turns test mode off.
		if (UnityEngine.Advertisements.Advertisement.isSupported)
		{
			UnityEngine.Advertisements.Advertisement.allowPrecache = true;
			UnityEngine.Advertisements.Advertisement.Initialize(UnityID, false);
		}
		else
		{
			Debug.Log("Platform not supported for Unity ADs");
		}
	}
	// Update is called once per frame
	void Update () {	
	}
}
