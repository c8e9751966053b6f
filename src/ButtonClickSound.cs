using UnityEngine;

public class ButtonClickSound : MonoBehaviour {

	public AudioClip[] hitsound;
	public GameObject camera;


	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}


	/// <summary>
	/// An index past the clip array plays nothing; camera must be assigned.
	/// </summary>
	public void clickSound(int clipCount=0){

		if (hitsound.Length > clipCount) {
			AudioSource.PlayClipAtPoint(hitsound [clipCount], camera.transform.position);	
		}
	}
}
