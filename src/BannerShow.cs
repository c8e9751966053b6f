using UnityEngine;
using System.Collections;

public class BannerShow : MonoBehaviour {

	// Use this for initialization
	void Start () {

		StartApp.StartAppWrapper.loadAd();
	
	}
	
	// Update is called once per frame
	void Update () {
	
		// The flag is cleared right after starting the coroutine so one set flag gives one ad.
		if (PlayerPrefsX.GetBool("showImpression")) {
			StartCoroutine (SplashAd (1.5f));
			PlayerPrefsX.SetBool("showImpression", false);

		
		}
	}

		IEnumerator SplashAd(float waitTime)

	{
		yield return new WaitForSeconds(waitTime);

		StartApp.StartAppWrapper.showAd();
		// Loads the next ad right after showing one so a later show has one ready.
		StartApp.StartAppWrapper.loadAd();
	}
}
