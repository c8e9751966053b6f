using UnityEngine;

public class Banner : MonoBehaviour {

	// Use this for initialization
	void Start () {

		StartApp.StartAppWrapper.loadAd();
	
	}
	
	// Update is called once per frame
	void Update () {
		
		if (exitPanel.activeSelf) {
		}

	}


	public void setBanner() {

	}

	public  GameObject exitPanel;


	public void setImpression() {
	
		// Quits only when the StartApp back-press call returns false; a true result leaves the app
		// running.
		if (!StartApp.StartAppWrapper.onBackPressed(gameObject.name)) {
			exit();
		}

	}


	void exit() {
		
		Application.Quit();
		
	}

}
