using UnityEngine;

/// <summary>
/// Needs a GameObject named "DB" with a DB component on it or a child. results is set before the
/// reply arrives.
/// </summary>
class dataFetchScript : MonoBehaviour {
	
	private DB db;				// we will keep a reference to DB
	public WWW results;			// results returned from a GET or POST
	public string gameAbbrev = string.Empty;				// game abbreviation

	public string Account = string.Empty;

	// Use this for initialization
	void Start()
	{
		// find the object named DB and look up the db component on it
		db = GameObject.Find("DB").GetComponentInChildren<DB>();
		// we can make a GET call (params are appended to the url)
		results = db.GET ("http://www.adconfig.example/getdata/" + Account + ".php?ID=" + gameAbbrev);
	}
}
