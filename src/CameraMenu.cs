using UnityEngine;

public class CameraMenu : MonoBehaviour {
	Animator anim;

	// Use this for initialization
	void Start () {
		anim = GetComponent <Animator> ();
	}
	
	// Update is called once per frame
	void Update () {
		
	}


	/// <summary>
	/// Both buttons drive the same "Main" animator bool, true for main and false for barracks.
	/// </summary>
	public void mainButton (){
		anim.SetBool("Main",true);
	}

	public void barrackButton (){
		anim.SetBool("Main",false);
	}



}
