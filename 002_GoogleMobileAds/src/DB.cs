/*
 * Keeps the ad choice for five game moments (onLoad, onPause, onGameOver, onLevelClear,
 * onRewardVideo) as integer strings in PlayerPrefs. Start seeds any missing key from the inspector
 * defaults. GET and POST start a request, and WaitForRequest later overwrites all five keys from a
 * comma-separated reply, but only if every field passes isValidConfig.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class DB : MonoBehaviour {

	/// <summary>
	/// Field positions in the reply, so "1,0,3,3,6" sets onLoad to 1, onPause to 0 and
	/// onRewardVideo to 6.
	/// </summary>
	private int onLoadPlace = 0;
	private int onPausePlace = 1;
	private int onGameOverPlace = 2;
	private int onLevelClearPlace = 3;
	private int onRewardVideoPlace = 4;

	/// <summary>
	/// Index 0 is the blank name, and the array length of 9 is the exclusive upper bound that
	/// isValidConfig accepts.
	/// </summary>
	private string[] AdNetworks = new string[] { string.Empty, "Admob", "Heyzap Interstitial", "Chartboost Interstitial", "Heyzap Video", "Unity Ads", "Chartboost Reward", "Heyzap Reward", "Leadbolt" };

	public int DefaultLoad;
	public int DefaultPause;
	public int DefaultGameOver;
	public int DefaultLevelClear;
	public int DefaultReward;
	// Use this for initialization
	void Start () 
	{
		// Only an absent key is filled, so a value saved from an earlier reply survives later
		// launches.
		if (!keyExists ("onLoad") )
		{
			PlayerPrefs.SetString ("onLoad", DefaultLoad.ToString());
		}

		if (!keyExists ("onPause"))
		{
			PlayerPrefs.SetString ("onPause", DefaultPause.ToString());
		}

		if (!keyExists ("onGameOver"))
		{
			PlayerPrefs.SetString ("onGameOver", DefaultGameOver.ToString());
		}

		if (!keyExists ("onLevelClear"))
		{
			PlayerPrefs.SetString ("onLevelClear", DefaultLevelClear.ToString());
		}

		if (!keyExists ("onRewardVideo"))
		{
			PlayerPrefs.SetString ("onRewardVideo", DefaultReward.ToString());
		}
	}
	// Update is called once per frame
	void Update () {	
	}

	public WWW GET(string url)
	{
		WWW www = new WWW(url);
		// Returns at once, before the download ends; the coroutine writes PlayerPrefs later.
		StartCoroutine(WaitForRequest(www));
		return www;
	}
		
	public WWW POST(string url, Dictionary<string,string> post)
	{
		WWWForm form = new WWWForm();
		foreach(KeyValuePair<string,string> post_arg in post)
		{
			form.AddField(post_arg.Key, post_arg.Value);
		}
		WWW www = new WWW(url, form);
		
		StartCoroutine(WaitForRequest(www));
		return www;
	}
	
	private IEnumerator WaitForRequest(WWW www)
	{
		// Yielding the WWW suspends the coroutine until the request finishes.
		yield return www;
		// check for errors
		if (www.error == null)
		{
			string[] splitDataString = www.text.Split (',');

			// A rejected reply leaves the stored values as they were; fields after the fifth are
			// ignored.
			if (!isValidConfig (splitDataString))
			{
				Debug.Log ("Connection Successful, but received data is invalid = " + www.text);
				yield break;
			}

			PlayerPrefs.SetString ("onLoad", splitDataString [onLoadPlace]);
			PlayerPrefs.SetString ("onPause", splitDataString [onPausePlace]);
			PlayerPrefs.SetString ("onGameOver", splitDataString [onGameOverPlace]);
			PlayerPrefs.SetString ("onLevelClear", splitDataString [onLevelClearPlace]);
			PlayerPrefs.SetString ("onRewardVideo", splitDataString [onRewardVideoPlace]);

			Debug.Log ("Connection Successful!");
			Debug.Log ("Received data = " + www.text);
			// After validation each stored value parses and falls inside AdNetworks, so these
			// lookups stay in range.
			Debug.Log ("On Launch = " + AdNetworks [int.Parse (PlayerPrefs.GetString ("onLoad"))]);
			Debug.Log ("On Pause = " + AdNetworks [int.Parse (PlayerPrefs.GetString ("onPause"))]);
			Debug.Log ("On Game Over = " + AdNetworks [int.Parse (PlayerPrefs.GetString ("onGameOver"))]);
			Debug.Log ("On Level Clear = " + AdNetworks [int.Parse (PlayerPrefs.GetString ("onLevelClear"))]);
			Debug.Log ("Reward Video = " + AdNetworks [int.Parse (PlayerPrefs.GetString ("onRewardVideo"))]);

		}
		else {
			// On a failed request existing keys are kept and only missing ones get defaults.
			if (!keyExists ("onLoad") )
			{
				PlayerPrefs.SetString ("onLoad", DefaultLoad.ToString());
			}

			if (!keyExists ("onPause"))
			{
				PlayerPrefs.SetString ("onPause", DefaultPause.ToString());
			}

			if (!keyExists ("onGameOver"))
			{
				PlayerPrefs.SetString ("onGameOver", DefaultGameOver.ToString());
			}

			if (!keyExists ("onLevelClear"))
			{
				PlayerPrefs.SetString ("onLevelClear", DefaultLevelClear.ToString());
			}

			if (!keyExists ("onRewardVideo"))
			{
				PlayerPrefs.SetString ("onRewardVideo", DefaultReward.ToString());
			}
			Debug.Log ("Connection Failed!");
			Debug.Log("WWW Error: "+ www.error);
			// These lookups expect each Default field to lie between 0 and 8.
			Debug.Log ("On Launch = " + AdNetworks [int.Parse (PlayerPrefs.GetString ("onLoad"))]);
			Debug.Log ("On Pause = " + AdNetworks [int.Parse (PlayerPrefs.GetString ("onPause"))]);
			Debug.Log ("On Game Over = " + AdNetworks [int.Parse (PlayerPrefs.GetString ("onGameOver"))]);
			Debug.Log ("On Level Clear = " + AdNetworks [int.Parse (PlayerPrefs.GetString ("onLevelClear"))]);
			Debug.Log ("Reward Video = " + AdNetworks [int.Parse (PlayerPrefs.GetString ("onRewardVideo"))]);
		}
	}


	private bool keyExists(string keyID)
	{
		return PlayerPrefs.HasKey (keyID);
	}

	private bool isValidConfig(string[] values)
	{
		if (values == null)
			return false;
		int[] places = { onLoadPlace, onPausePlace, onGameOverPlace, onLevelClearPlace, onRewardVideoPlace };
		foreach (int place in places)
		{
			int value;
			// For "1,2,9,0,0" the third field fails because 9 is not below AdNetworks.Length; a
			// reply with only four fields fails on the range check.
			if (place < 0 || place >= values.Length || !int.TryParse (values [place], out value) || value < 0 || value >= AdNetworks.Length)
				return false;
		}
		return true;
	}
}
