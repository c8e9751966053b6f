/*
 * Shows one level group at a time with its background, one-based number and name, and enables each
 * level button whose stored unlock flag is set. Picking a level builds a scene name and activates
 * the closing object. Update then loads that scene once the closing object's animation stops
 * playing.
 */
using UnityEngine;

public class LevelMenuChoose : MonoBehaviour {

	public int LevelMenuCount, selectedTank;
	public GameObject closeGameObj;
	public UnityEngine.UI.Button[] levelButton;


	public Sprite[] levelBackGround;

	public  GameObject[] levelPlayed;

	public UnityEngine.UI.Image LevelImage;
	public UnityEngine.UI.Text LevelText, LevelName;

	public UnityEngine.UI.Text[] levelsName;

	bool levelChange=false;

	string ChangeLevelName = "Menu";
	// Use this for initialization
	void Start () {

		selectedTank = PlayerPrefs.GetInt ("SelectedTankCount", 0);
		print ("Gelen tankın id'si : " + selectedTank);

		for (int i=0; i<levelPlayed.Length; i++) {
		
			levelPlayed[i].SetActive(false);
		
		}

		setALevel (0);
	}
	
	// Update is called once per frame
	void Update () {

		if (levelChange) {

			if (!closeGameObj.animation.isPlaying) {

				Application.LoadLevel(ChangeLevelName);

			}
		
		}
	}

	public void levelMenuSelected(int levelCount){
		LevelMenuCount = levelCount;

		setALevel (LevelMenuCount);
	}


	void setALevel(int levelCount){

		for (int i=0; i<levelPlayed.Length; i++) {
			
			levelPlayed[i].SetActive(false);
			
		}

		LevelName.text = levelsName [levelCount].text;

		selectedTank = PlayerPrefs.GetInt ("SelectedTankCount", 0);
		
		// Both arrays have five entries, so levelButton must hold at most five buttons and
		// levelPlayed at least as many as levelButton.
		bool[] levelUnLocked = PlayerPrefsX.GetBoolArray ("levelLocked" + levelCount, false, 5);
		
		bool[] playedGame = PlayerPrefsX.GetBoolArray ("levelLockedGamePlayed" + levelCount, false, 5);
		
		// The first level of each group is unlocked the first time the group is shown, and that is
		// saved.
		if (!levelUnLocked [0]) {
			levelUnLocked [0] = true;
			PlayerPrefsX.SetBoolArray ("levelLocked" + levelCount, levelUnLocked);
		}
		
		LevelImage.sprite = levelBackGround [levelCount];
		// Group 0 displays "1".
		LevelText.text = "" + (levelCount + 1);
		
		for (int i=0; i<levelButton.Length; i++) {
			
			if (levelUnLocked [i]) {
				
				// The marker appears only on unlocked levels not yet played.
				if (!playedGame[i])
					levelPlayed[i].SetActive(true);
				
				levelButton [i].interactable = true;
				
			} else {
				levelButton [i].interactable = false;
			}
		}
	}

	public void setLevelClick(int levelCount){

		setALevel (LevelMenuCount);

		closeGameObj.SetActive (true);
		levelChange = true;
		// The group comes from LevelMenuCount, which levelMenuSelected sets; group 2 and level 3
		// give "game_2_3".
		ChangeLevelName = "game_" + LevelMenuCount + "_"+ levelCount;
		print (ChangeLevelName);

	}


}
