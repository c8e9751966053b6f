/*
 * Shows the selected tank's name, stats, price or repair cost, and gold, and handles paid repair.
 * Per-tank values come from PlayerPrefs keys that include the tank index. populateTankAttb calls
 * TankValuePublish, which calls populateTankRatio, so the fields are reloaded before each redraw.
 * ServiceButton charges gold, clears the damage ratios, tells the tank's scene clone to
 * recalculate its flames, and redraws the texts.
 */
using UnityEngine;
using UnityEngine.UI;

public class TankAttbValuePublish : MonoBehaviour {
	private int TankCoin = 0;
	/// <summary>
	/// These start at 1, but populateTankRatio reads 0 when the keys are missing.
	/// </summary>
	private float ArmorRatio = 1f;
	private float HealthRatio = 1f;
	public UnityEngine.UI.Text goldText;
	public UnityEngine.UI.Text goldText2;
	public int currentTankCount = 0;
	private int TankHealth = 200;
	private int TankArmor = 200;
	private int TankDamage = 200;
	private int TankSpeed = 200;
	private string TankName = "tank";
	public Text[] _textArray;
	public UnityEngine.UI.Text coinText;

	// Use this for initialization
	private void Start () {
		this.currentTankCount = PlayerPrefs.GetInt ("CurrentTank", 0);
		populateTankAttb();
		// Seeds 5000 gold on the first run. Other reads fall back to 1000 if the key is absent.
		if (!PlayerPrefs.HasKey ("goldCount")) {
			PlayerPrefs.SetInt ("goldCount", 5000);
		}
	}

	// Update is called once per frame
	private void Update () {
		int gold = PlayerPrefs.GetInt ("goldCount", 1000);
		if (this.goldText) {
			this.goldText.text = gold + string.Empty;
		}
		if (this.goldText2) {
			this.goldText2.text = gold + string.Empty;
		}
	}

	public void populateTankRatio() {
		this.currentTankCount = PlayerPrefs.GetInt ("CurrentTank", 0);
		this.ArmorRatio = PlayerPrefs.GetFloat ("TankArmor" + this.currentTankCount + "Ratio", 0f);
		this.HealthRatio = PlayerPrefs.GetFloat ("TankHealth" + this.currentTankCount + "Ratio", 0f);
		this.TankHealth = PlayerPrefs.GetInt ("Tank" + this.currentTankCount + "Health", 200);
		this.TankArmor = PlayerPrefs.GetInt ("Tank" + this.currentTankCount + "Armor", 200);
		this.TankDamage = PlayerPrefs.GetInt ("Tank" + this.currentTankCount + "Damage", 200);
		this.TankSpeed = PlayerPrefs.GetInt ("Tank" + this.currentTankCount + "Speed", 200);
		this.TankName = PlayerPrefs.GetString ("Tank" + this.currentTankCount + "Name", "Tank1");
		this.TankCoin = PlayerPrefs.GetInt ("Tank" + this.currentTankCount + "Coin", 75000);

	}

	public void ServiceButton() {
		int repairCost = TankValuePublish ();
		// The check is strict, so gold equal to the cost does not pay for the repair.
		if (repairCost < PlayerPrefs.GetInt ("goldCount", 1000)) {
			PlayerPrefs.SetInt ("goldCount", PlayerPrefs.GetInt ("goldCount", 1000) - repairCost);
			this.currentTankCount = PlayerPrefs.GetInt ("CurrentTank", 0);
			PlayerPrefs.SetFloat ("TankArmor" + this.currentTankCount + "Ratio", 0f);
			PlayerPrefs.SetFloat ("TankHealth" + this.currentTankCount + "Ratio", 0f);
			// The tank in the scene is found by its prefab name from CurrentTank plus "(Clone)".
			GameObject.Find (base.GetComponent<CurrentTank> ().tank [this.currentTankCount].name + "(Clone)").GetComponent<MenuTankHealth> ().calculateFlames ();
			this.populateTankAttb ();
		}
	}

	public int TankValuePublish() {
		this.populateTankRatio ();
		// Cost grows with the tank index and the damage ratios. For example, index 1 with health
		// ratio 0.5 and armor ratio 0.2 gives floor(3*500*0.5)=750 plus floor(3*200*0.2)=120, so
		// 870. Both ratios at 0 give a cost of 0.
		int result = Mathf.FloorToInt ((2 + this.currentTankCount) * 500f * this.HealthRatio);
		result += Mathf.FloorToInt ((2 + this.currentTankCount) * 200f * this.ArmorRatio);
		return result;
	}

	private void butonAcKapa(bool acKapa) {
		// Searches every GameObject in the scene for the increase and reduce buttons and sets
		// whether they can be clicked.
		GameObject[] sceneObjects = UnityEngine.Object.FindObjectsOfType (typeof(GameObject)) as GameObject[];
		for (int i = 0; i < sceneObjects.Length; i++) {
			GameObject sceneObject = sceneObjects [i];
			if (sceneObject.name == "Button_azalt" || sceneObject.name == "Button_artir") {
				sceneObject.GetComponent<Button> ().interactable = acKapa;
			}
		}
	}

	public void populateTankAttb() {
		int repairCost = TankValuePublish ();
		// Reads 8 flags. Tanks 0 and 1 count as owned here, but only in this local copy.
		bool[] owned = PlayerPrefsX.GetBoolArray ("tankLocekd", false, 8);
		if (!owned[0] || !owned[1]) {
			owned[0] = true;
			owned[1] = true;
		}
		// An owned tank shows its repair cost and enables the upgrade buttons. Any other tank
		// shows its price and disables them.
		if (owned [currentTankCount]) {
			this._textArray [5].text = ": " + repairCost;
			this.coinText.text = "repair";
			butonAcKapa (true);
		} else {
			butonAcKapa (false);
			this.coinText.text = "coin";
			this._textArray [5].text = ": " + this.TankCoin;
		}
		int[] attbValues = PlayerPrefsX.GetIntArray ("Tank" + this.currentTankCount + "AttbValue", 0, 4);

		this._textArray [0].text = this.TankName;

		// Half the base stat is always kept, and the other half is scaled by (1 - ratio). For
		// example, armor 200 with ratio 0.25 gives 100 + floor(100*0.75) = 175. Each armor level
		// then adds 20.
		int stat = this.TankArmor / 2;
		stat += Mathf.FloorToInt (stat * (1f - this.ArmorRatio));
		this._textArray [1].text = ": " + (stat + attbValues [0] * 20);

		stat = this.TankHealth / 2;
		stat += Mathf.FloorToInt (stat * (1f - this.HealthRatio));
		this._textArray [2].text = ": " + (stat + attbValues [1] * 20);

		stat = this.TankDamage / 2;
		// Damage and speed are scaled by the armor ratio, like armor.
		stat += Mathf.FloorToInt (stat * (1f - this.ArmorRatio));
		this._textArray [3].text = ": " + (stat + attbValues [2] * 10);

		stat = this.TankSpeed / 2;
		stat += Mathf.FloorToInt (stat * (1f - this.ArmorRatio));
		// Each speed level adds 3.
		this._textArray [4].text = ": " + (stat + attbValues [3] * 3) + " km/h";
	}
}
