using UnityEngine;

public class GameBgSound : MonoBehaviour {

	public GameObject mainCamera;
	static bool created = false;

	/// <summary>
	/// The static flag keeps one music object across scene loads; copies made by reloading a scene
	/// destroy themselves.
	/// </summary>
	void Start () {
		if (!created) {
			// this is the first instance - make it persist
			DontDestroyOnLoad(this.gameObject);
			created = true;
		} else {
			// this must be a duplicate from a scene reload - DESTROY!
			Destroy(this.gameObject);
		} 


		}

	void Update () {

		// Looked up every frame because the camera changes with each scene while this object
		// persists.
		mainCamera = GameObject.Find ("Main Camera");

		if (mainCamera) {
			gameObject.transform.position = mainCamera.transform.position;
				}
	}

}
