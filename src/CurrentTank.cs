/*
 * Drives a selection screen of eight tanks. Ownership is read as an eight-entry bool array under
 * "tankLocekd". Choosing a tank spawns its preview at tankTransform and has the
 * TankAttbValuePublish and TankAttbControl components on the same object refresh for it.
 * "SelectedTankCount" holds the last owned tank chosen, while "CurrentTank" holds whichever tank
 * is being browsed, owned or not. Update mirrors this state each frame onto the highlights, the
 * buy or repair button and the lock overlays.
 */
using UnityEngine;

public class CurrentTank : MonoBehaviour {

	public int currentTankCount=0, pageCount, tankTotalCount=8;
	int selectTankCount=0;
	public GameObject[] tank;
	public Transform tankTransform;
	public GameObject[] selectTankAnimObj;
	public GameObject[] holdObj;
	GameObject BackTankObj;
	/// <summary>
	/// True for each owned tank; tanks 0 and 1 are always forced owned.
	/// </summary>
	bool[] owned = new bool[]{false,false,false,false,false,false,false,false};
	public GameObject buyButton,repairButton;

	public float version=1.0f;

	void Awake() {

		// The stored array replaces the field initializer, with false and 8 passed as the fallback
		// value and length.
		owned = PlayerPrefsX.GetBoolArray ("tankLocekd", false, 8);

		if (!owned [0] || !owned [1]) {
			owned[0]=true;
			owned[1]=true;
		}
	}
	// Use this for initialization
	void Start () {
		// Restores the last owned selection; tankSelected below then spawns its preview and saves
		// it again.
		currentTankCount = PlayerPrefs.GetInt ("SelectedTankCount", 0);
		PlayerPrefs.SetInt ("CurrentTank", currentTankCount);
		print (currentTankCount+"...");

		if (PlayerPrefs.GetFloat("gameVersion",1) !=  version) {
		}
		buyButton.SetActive (false);
		repairButton.SetActive (false);

		tankSelected(currentTankCount);
	}
	
	// Update is called once per frame
	void Update () {

		// Only the entry matching currentTankCount is highlighted, and the buttons follow its
		// ownership: an owned tank shows repair and an unowned one shows buy.
		for (int i=0; i<selectTankAnimObj.Length; i++) {

			if (currentTankCount==i) {
			
				selectTankAnimObj[i].SetActive(true);

				if (owned[currentTankCount]) {
					buyButton.SetActive(false);
					repairButton.SetActive (true);
				}

				else {
					buyButton.SetActive(true);
					repairButton.SetActive (false);
				}
			}
			else
			selectTankAnimObj[i].SetActive(false);
		}

		for (int q=0; q<holdObj.Length; q++) {
		
			// holdObj[q] is shown over tanks not owned; holdObj must not be longer than the
			// 8-entry owned array.
			if (owned[q])
				holdObj[q].SetActive(false);
			else
				holdObj[q].SetActive(true);
		
		}

	}

	/// <summary>
	/// Ownership is reread here, so a purchase saved by buyTank is seen. An unowned tank is still
	/// previewed and stored as CurrentTank, but it does not replace SelectedTankCount.
	/// </summary>
	public void tankSelected(int count){
		

		owned = PlayerPrefsX.GetBoolArray ("tankLocekd", false, 8);
		
		if (!owned [0] && !owned [1]) {
			owned[0]=true;
			owned[1]=true;
		}

		currentTankCount = count;

		if (owned [currentTankCount]) {
			
			PlayerPrefs.SetInt ("SelectedTankCount", currentTankCount);
			print ("select tank: " + currentTankCount);
		}

		PlayerPrefs.SetInt ("CurrentTank", currentTankCount);
		setTank (currentTankCount);
		GetComponent <TankAttbValuePublish> ().populateTankAttb ();
		GetComponent <TankAttbControl> ().populateCurrentTankAttbArray (currentTankCount);
	}

	/// <summary>
	/// Same steps as tankSelected except that SelectedTankCount is never written, so the saved
	/// choice is only shown, not changed.
	/// </summary>
	public void tankAnaMenu(int count){
		
		
		owned = PlayerPrefsX.GetBoolArray ("tankLocekd", false, 8);
		
		if (!owned [0] && !owned [1]) {
			owned[0]=true;
			owned[1]=true;
		}

		currentTankCount = count;


		PlayerPrefs.SetInt ("CurrentTank", currentTankCount);
		setTank (currentTankCount);
		GetComponent <TankAttbValuePublish> ().populateTankAttb ();
		GetComponent <TankAttbControl> ().populateCurrentTankAttbArray (currentTankCount);
	}
	

	public void setTank(int currT){
		
		// Removes the previous preview so that one spawned tank exists at a time.
		Destroy(BackTankObj);
		
		Quaternion rotationValue = tankTransform.rotation;
		
		BackTankObj = Instantiate(tank [currT], tankTransform.position, rotationValue) as GameObject;
		
	}



	public void buyTank(){
		// The price comes from "Tank<n>Coin" (default 75000) and must be strictly below the gold.
		// With 80000 gold a 75000 tank leaves 5000, while exactly 75000 gold is not enough.
		if (!owned [currentTankCount] && PlayerPrefs.GetInt ("goldCount", 1000) > PlayerPrefs.GetInt ("Tank" + currentTankCount + "Coin", 75000)) {

			PlayerPrefs.SetInt ("goldCount", PlayerPrefs.GetInt ("goldCount", 1000) - PlayerPrefs.GetInt ("Tank" + currentTankCount + "Coin", 75000));
			
			owned[currentTankCount]=true;
			// Saving the whole array keeps the purchase for later loads and for tankSelected,
			// which rereads it.
			PlayerPrefsX.SetBoolArray ("tankLocekd", owned);
			
			if (owned [currentTankCount]) {
				
				PlayerPrefs.SetInt ("SelectedTankCount", currentTankCount);
				print ("select tank: " + currentTankCount);
			}
			
			PlayerPrefs.SetInt ("CurrentTank", currentTankCount);
			setTank (currentTankCount);
			GetComponent <TankAttbValuePublish> ().populateTankAttb ();
			GetComponent <TankAttbControl> ().populateCurrentTankAttbArray(currentTankCount);
			}
	}

}
