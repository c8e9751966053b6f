/*
 * Shows a language code in the attached UI Text. When the Menu scene loads, the device language is
 * mapped to an index into langTxt, and every physics step writes that entry into the Text. In
 * other scenes the index keeps its default of 0.
 */
using UnityEngine;

public class ChangeLang : MonoBehaviour {

	UnityEngine.UI.Text txt;
	int setLang;

	public string[] langTxt = new string[]{"en", "tr", "es", "ru", "pt", "bl"};

	// Use this for initialization
	void Awake () {
		txt = GetComponent <UnityEngine.UI.Text> ();
		if (Application.loadedLevelName == "Menu") {
			populateLang ();
		}
	}
	
	void populateLang(){

		if (Application.systemLanguage.ToString () == "English") {
			setLang = 0;
		}
		else if (Application.systemLanguage.ToString () == "Turkish") {
			setLang = 1;
		}
		else if (Application.systemLanguage.ToString () == "Spanish") {
			setLang = 2;
		}
		else if (Application.systemLanguage.ToString () == "Russian") {
			setLang = 3;
		}
		else if (Application.systemLanguage.ToString () == "Portuguese") {
			setLang = 4;
		}
		else if (Application.systemLanguage.ToString () == "Belarusian") {
			setLang = 5;
		}

		else {
			// Any other language falls back to the first entry.
			setLang = 0;
		}


	}



	void FixedUpdate () {
		txt.text = langTxt [setLang];
	}
}
