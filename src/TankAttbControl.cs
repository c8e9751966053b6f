/*
 * Tracks upgrade points for the selected tank. Each tank has a point budget saved under
 * "Tank{n}AttbCount" (4 if the key is absent) and four attribute levels saved under
 * "Tank{n}AttbValue". Start collects and hides the bar images, then populateCurrentTankAttbArray
 * lights one bar per level and sums the points spent. Update shows how many points are left. The
 * increase and reduce methods change one saved level, then redraw the bars and ask
 * TankAttbValuePublish on the same object to refresh the stat texts.
 */
using UnityEngine;
using UnityEngine.UI;

public class TankAttbControl : MonoBehaviour {
	private int currentTankAttbCount = 4;
	private int currentTankUsedAttbCount = 0;
	public int currentTankCount = 0;
	public UnityEngine.UI.Text countText;
	private GameObject[,] tankAttbImage;
	public GameObject[] tankImageObject;

	// Use this for initialization
	private void Start () {
		// One row per attribute and one column per bar. This must be filled before
		// populateCurrentTankAttbArray runs, because that method checks entry [0,0].
		this.tankAttbImage = new GameObject[4, 5];
		for (int i = 0; i < this.tankAttbImage.GetLength(0); i++) {
			// j starts at 1 to match the child names bar_1 to bar_5, and each bar is stored at
			// j-1. Bars that are not found leave a null entry.
			for (int j = 1; j <= this.tankAttbImage.GetLength(1); j++) {
				GameObject bar = GameObject.Find(this.tankImageObject [i].name + "/bar/bar_" + j);
				if (bar) {
					this.tankAttbImage [i, j - 1] = bar;
					this.tankAttbImage [i, j - 1].SetActive (false);
				}
			}
		}
		this.currentTankCount = PlayerPrefs.GetInt ("CurrentTank", 0);

		this.populateCurrentTankAttbArray (this.currentTankCount);
		base.GetComponent<TankAttbValuePublish> ().populateTankAttb ();
	}

	private void Update() {
		// Shows the remaining points. For example, a budget of 4 with levels {1,2,0,0} displays
		// "1".
		this.countText.text = string.Empty + (this.currentTankAttbCount - this.currentTankUsedAttbCount);
	}

	/// <summary>
	/// attbCount is the attribute index. Values above 3 are ignored.
	/// </summary>
	public void currentTankAttbDuplicates(int attbCount) {
		if (attbCount <= 3) {
			// Refreshing first makes the used-point total match the saved levels before the check
			// below.
			this.populateCurrentTankAttbArray (this.currentTankCount);
			if (this.currentTankAttbCount - this.currentTankUsedAttbCount > 0) {
				int[] attbValues = PlayerPrefsX.GetIntArray ("Tank" + this.currentTankCount + "AttbValue", 0, 4);
				// A level of 4 or less can be raised, so the highest level is 5, one per bar.
				if (attbValues[attbCount] <= 4) {
					attbValues [attbCount] = attbValues [attbCount] + 1;
					PlayerPrefsX.SetIntArray ("Tank" + this.currentTankCount + "AttbValue", attbValues);
				}
			}

			this.populateCurrentTankAttbArray (this.currentTankCount);
			base.GetComponent<TankAttbValuePublish> ().populateTankAttb ();
		}
	}

	public void currentTankAttbReduce(int attbCount) {
		if (attbCount <= 3) {
			// This refresh keeps the count current. Reducing is allowed even when no points are
			// left.
			this.populateCurrentTankAttbArray (this.currentTankCount);
			int[] attbValues = PlayerPrefsX.GetIntArray ("Tank" + this.currentTankCount + "AttbValue", 0, 4);
			if (attbValues[attbCount] > 0) {
				attbValues [attbCount] = attbValues [attbCount] - 1;
				PlayerPrefsX.SetIntArray ("Tank" + this.currentTankCount + "AttbValue", attbValues);
			}

			this.populateCurrentTankAttbArray (this.currentTankCount);
			base.GetComponent<TankAttbValuePublish> ().populateTankAttb ();
		}
	}

	public void currentTankPopulateAttbList(int currentTank) {
		if (PlayerPrefs.HasKey ("Tank" + currentTank + "AttbValue")) {
			int[] attbValues = PlayerPrefsX.GetIntArray ("Tank" + currentTank + "AttbValue");
		} else {
			this.P ("tank bulunamıyor.");
		}
	}

	/// <summary>
	/// The tank index is read again from PlayerPrefs. The currentTank argument only appears in the
	/// log message.
	/// </summary>
	public void populateCurrentTankAttbArray(int currentTank) {
		this.currentTankCount = PlayerPrefs.GetInt ("CurrentTank", 0);
		this.currentTankUsedAttbCount = 0;
		this.currentTankAttbCount = 4;
		if (PlayerPrefs.HasKey ("Tank" + this.currentTankCount + "AttbCount")) {
			this.currentTankAttbCount = PlayerPrefs.GetInt ("Tank" + this.currentTankCount + "AttbCount", 4);
		} else {
			// On first use, the budget of 4 is saved.
			PlayerPrefs.SetInt ("Tank" + this.currentTankCount + "AttbCount", 4);
			this.currentTankAttbCount = 4;
		}
		int[] attbValues = PlayerPrefsX.GetIntArray ("Tank" + this.currentTankCount + "AttbValue", 0, 4);
		if (attbValues.Length == 4) {
			// Bars are only changed, and spent points only counted, when the first bar was found.
			// Otherwise the used total stays 0.
			if (this.tankAttbImage [0, 0]) {
				for (int i = 0; i < attbValues.Length; i++) {
					for (int j = 1; j <= 5; j++) {
						this.tankAttbImage [i, j - 1].SetActive (false);
					}

					// A level outside 1 to 5 lights no bars but still counts toward the used
					// points.
					if (attbValues [i] < 6 && attbValues [i] > 0) {
						for (int k = 1; k <= attbValues [i]; k++) {
							this.tankAttbImage [i, k - 1].SetActive (true);
						}
					}

					this.currentTankUsedAttbCount += attbValues [i];
				}
			}
		} else {
			// If the saved array does not hold exactly four entries, it is replaced with four
			// zeros.
			attbValues = new int[4];
			for (int l = 0; l < attbValues.Length; l++) {
				attbValues [l] = 0;
			}

			PlayerPrefsX.SetIntArray ("Tank" + this.currentTankCount + "AttbValue", attbValues);
			this.P (currentTank + " id li tankın attb listi yanlış atanmış.. herşeyi sıfırlandı.");
		}
	}

	private void P(string message) {
		print ("[TankAttbControl]" + message);
	}
}
