using UnityEngine;

/// <summary>
/// Sits on the exit panel; when the back key opens the panel, it shows the panel's ad.
/// </summary>
public class exitAds : MonoBehaviour {

	public void activePanel() {
		StartApp.StartAppWrapper.showAd();
		// Loads the next ad right after showing one so a later show has one ready.
		StartApp.StartAppWrapper.loadAd();
	}
}
