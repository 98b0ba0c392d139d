/*
 * Polls the followw flag every 0.3 s. The first time it reads 1, it enables the follow script on
 * the 1st Trailer object, clears the flag, and stops reacting for good.
 */
using System;
using UnityEngine;

	[Serializable]
	public class enabling : MonoBehaviour{
		
		private bool once;
		// Use this for initialization
		void Start () {
			once = false;
			InvokeRepeating("trailerr",0.3f,0.3f);
			// Clears any value left from an earlier run.
			PlayerPrefs.SetInt ("followw",0);
		}
		
		// Update is called once per frame
		void Update () {
			
			
		}
		public void trailerr(){
			if(PlayerPrefs.GetInt ("followw") ==1 && !once){
				(GameObject.Find ("1st Trailer").GetComponent(typeof(check_follow)) as check_follow).enabled =true;
				PlayerPrefs.SetInt ("followw",0);
				once = true;	
			}
		}
		public void Main() {
		}
	}
