/*
 * Switches the menu between the barrack and battle canvases and the camera's "Main" animation
 * state, and opens the exit panel on Escape. An "isBackGame" flag makes LateUpdate jump straight
 * to the battle canvas once. Pointer handlers only track and log a held state.
 */
using UnityEngine;

public class MenuFinish : MonoBehaviour {

	public GameObject battleCanvas, barrackCanvas, exitPanel;

	public Animator anim;

	// Use this for initialization
	void Start () {

		anim = GetComponent <Animator> ();
		print (PlayerPrefsX.GetBool ("isBackGame"));
		anaCanvasButton ();

		exitPanel.SetActive (false);

	}
	
	// Update is called once per frame
	void Update () {

		if (Input.GetKeyDown (KeyCode.Escape)) {
			
			exitPanel.SetActive (true);
			// exitPanel must carry an exitAds component; each Escape press calls it again.
			exitPanel.GetComponent <exitAds>().activePanel();
		}
	}

	void LateUpdate() {

		if (ispress)
						P ("basıyorlarrr");

		if (PlayerPrefsX.GetBool ("isBackGame")) {
			battleButton ();
		}
		// Cleared every frame, so the jump to battle happens only on the first frame that sees the
		// flag.
		PlayerPrefsX.SetBool ("isBackGame", false);
			}


	public void anaCanvasButton(){
		anim.SetBool("Main",true);
		// Shows the saved tank without changing the selection, because tankAnaMenu never writes
		// SelectedTankCount.
		GetComponent <CurrentTank>().tankAnaMenu(PlayerPrefs.GetInt ("SelectedTankCount", 0));
		battleCanvas.SetActive (false);
		barrackCanvas.SetActive (true);
	}

	public void battleButton(){
		barrackCanvas.SetActive (false);
		battleCanvas.SetActive (true);
	}

	public void barracButton(){
		anim.SetBool("Main",false);
		GetComponent <CurrentTank>().tankAnaMenu(PlayerPrefs.GetInt ("SelectedTankCount", 0));
		battleCanvas.SetActive (false);
		barrackCanvas.SetActive (true);
	}

	public void voteButton(){
		Application.OpenURL ("market://details?id=com.garnobex.worldoftanks");
	}


	#region pointer
	bool ispress;
	public void onPointerDown(){
		ispress = true;
		P ("  on pointer down");
	}

	public void onPointerUp(){
		ispress = false;

		P ("  on pointer up");
	}

	void P(string message){
		
		print ("[ Menu Finish ] : " + message);
		
	}
	#endregion
}
