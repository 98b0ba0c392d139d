/*
 * Drives two camera components on this object from one target and one distance. Each frame it
 * copies both into SmoothFollow, with height set to dist/3 (10 gives about 3.33), and into
 * MouseOrbit. The C key cycles a mode 0→1→2→0 that enables follow only, orbit only, or neither.
 */
using UnityEngine;

public class CamManager : MonoBehaviour
{
		private SmoothFollow cameraScript;
		private MouseOrbit orbitScript;

		public int cameraChangeCount;
		public GameObject target;
		public float dist=10;

		// Use this for initialization
		void Start ()
		{
				cameraScript = gameObject.GetComponent<SmoothFollow> ();
				orbitScript = gameObject.GetComponent<MouseOrbit> ();
		}

		// Update is called once per frame
		void Update ()
		{
				cameraScript.target = target.transform;
				cameraScript.distance = dist;
				cameraScript.height = dist / 3;
				orbitScript.target = target.transform;	
				orbitScript.distance = dist;
				if (Input.GetKeyDown (KeyCode.C)) {
						cameraChangeCount++;
			if (cameraChangeCount == 3)
			{
				cameraChangeCount = 0;
			}
		}

		switch(cameraChangeCount)
		{
			case 0:
				orbitScript.enabled = false;
				cameraScript.enabled = true;
				break;

			case 1:
				orbitScript.enabled = true;
				cameraScript.enabled = false;
				break;

			case 2:
				orbitScript.enabled = false;
				cameraScript.enabled = false;
				break;
		}
	}
}
