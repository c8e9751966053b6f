/*
 * Shows flame objects for the tank numbered TankCount based on its stored health ratio. All flames
 * are hidden first, then the first flamesCount items are enabled.
 */
using UnityEngine;

public class MenuTankHealth : MonoBehaviour {

	public int TankCount;
	public GameObject[] flamesItem;
	public int flamesCount;
	float HealthRatio = 1.0f;

	public float healthRatio;

	// Use this for initialization
	void Awake () {
		
		calculateFlames ();

	}
	
	void Start () {


}
	
	// Update is called once per frame
	void Update () {

	}


	public void calculateFlames(){
		for (int i=0; i<flamesItem.Length; i++) {

			flamesItem[i].active = false;
		}

		// A missing key gives 0.3, which yields 1 flame; 0.75 yields 3, and 0.9 or more yields
		// every item.
		HealthRatio = PlayerPrefs.GetFloat("TankHealth"+TankCount+"Ratio",0.3f);

		if (HealthRatio <= 0.1f) {
			flamesCount=0;}

		else if (HealthRatio>0.1f && HealthRatio < 0.4f) {
			flamesCount=1;}

		else if (HealthRatio>=0.4f && HealthRatio <= 0.7f) {
			flamesCount=2;}

		else if (HealthRatio>0.7f && HealthRatio <= 0.8f) {
			flamesCount=3;}

		else if (HealthRatio>0.8f && HealthRatio < 0.9f) {
			flamesCount=4;}

		else if (HealthRatio >= 0.9f) {
			flamesCount=flamesItem.Length;}

		// Caps the count so the enabling loop stays inside flamesItem; with three items, a ratio
		// of 0.85 shows three.
		if (flamesCount >= flamesItem.Length) {
			flamesCount=flamesItem.Length;

		}


		for (int i=0; i<flamesCount; i++) {
		
			flamesItem[i].SetActive(true);
		
		}
	}

}
