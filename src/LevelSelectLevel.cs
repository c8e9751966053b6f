using UnityEngine;

public class LevelSelectLevel : MonoBehaviour {

	/// <summary>
	/// Page index a button hands to the mission menu.
	/// </summary>
	public int LevelMenuCount;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
