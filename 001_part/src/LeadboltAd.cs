using UnityEngine;

[System.Serializable]
public class LeadboltAd : MonoBehaviour
{
	public virtual void Start()    {    }

	public virtual void Update()    {    }
	
	public virtual void onModuleFailedEvent()
	{
		loadDisplayAd();
	}
	
	public static void loadDisplayAd()
	{
		// Initializes a display ad for the section id, caches it, then loads it; a failed module
		// event repeats this whole sequence.
		AdController.initAdWithSectionId("YOUR_SECTION_ID", AdController.TYPE_DISPLAY);
		AdController.loadAdToCache();
		AdController.loadAd();
	}
}
