using System;
using System.Globalization;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;
using ButtonsType = ExtendedButtonControls.ExtendedButtonType;
using ButtonsMode = ExtendedButtonControls.ExtendedButtonsMode;

/// <summary>
/// Plays the engine's part: loads the scene "Menu", then reads commands from standard input, one a
/// line, and prints the screen after each. Its arguments set the More Games and Vote buttons' type
/// and mode, as the inspector does.
/// </summary>
public static class Program {

	public static void Main(string[] args) {
		Start(args.Length > 0 ? (ButtonsType)Enum.Parse(typeof(ButtonsType), args [0]) : ButtonsType.Show,
			args.Length > 1 ? (ButtonsMode)Enum.Parse(typeof(ButtonsMode), args [1]) : ButtonsMode.OnlyMoreButton);
		Print();
		string line;
		while ((line = Console.ReadLine()) != null) {
			Run(line);
			Print();
		}
	}

	// The missions are not part of this code: any scene but "Menu" is empty.
	public static void Start(ButtonsType buttonsType, ButtonsMode buttonsMode) {
		Engine.sceneLoader = name => name == "Menu" ? MenuScene.Build(buttonsType, buttonsMode) : 1;
		Application.LoadLevel("Menu");
		Engine.Frame();
	}

	public static void Run(string line) {
		string[] words = line.Split(new char[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
		float seconds;
		if (words.Length == 2 && words [0] == "key" && Enum.IsDefined(typeof(KeyCode), words [1])) {
			Engine.Press((KeyCode)Enum.Parse(typeof(KeyCode), words [1]));
		} else if (words.Length == 2 && words [0] == "wait" && float.TryParse(words [1], NumberStyles.Float, CultureInfo.InvariantCulture, out seconds)) {
			Engine.Wait(seconds);
		} else if (words.Length == 3 && words [0] == "pref") {
			Pref(words [1], words [2]);
		} else if (words.Length == 2 && words [0] == "load") {
			Application.LoadLevel(words [1]);
			Engine.Frame();
		} else if (words.Length >= 2) {
			Click(words);
		} else {
			Console.WriteLine("not understood: " + line);
		}
	}

	// A saved value is an int, a float or a string by its form.
	static void Pref(string key, string value) {
		int i;
		float f;
		if (int.TryParse(value, out i))
			PlayerPrefs.SetInt(key, i);
		else if (float.TryParse(value, NumberStyles.Float, CultureInfo.InvariantCulture, out f))
			PlayerPrefs.SetFloat(key, f);
		else
			PlayerPrefs.SetString(key, value);
	}

	// "<object> <method> [int]": calls the public method of a script on that active object, as a
	// button's click does, then runs one frame. A missing int is 0, as a click's is.
	static void Click(string[] words) {
		int arg;
		int end = int.TryParse(words [words.Length - 1], out arg) ? words.Length - 1 : words.Length;
		string name = string.Join(" ", words, 0, end - 1);
		GameObject target = GameObject.Find(name);
		if (!target) {
			Console.WriteLine("no object here named " + name);
			return;
		}
		foreach (MonoBehaviour script in target.GetComponents<MonoBehaviour>()) {
			MethodInfo method = script.GetType().GetMethod(words [end - 1]);
			if (method != null && method.GetParameters().Length <= 1) {
				try {
					method.Invoke(script, method.GetParameters().Length == 1 ? new object[] { arg } : null);
				} catch (TargetInvocationException e) {
					Console.WriteLine(e.InnerException);
				}
				Engine.Frame();
				return;
			}
		}
		Console.WriteLine(name + " has no method " + words [end - 1]);
	}

	// The screen: each active object that holds a Text, with its text; each Button that cannot be
	// pressed; each Animator's flags.
	public static void Print() {
		Console.WriteLine("-- screen --");
		foreach (GameObject g in UnityEngine.Object.FindObjectsOfType(typeof(GameObject))) {
			Text text = g.GetComponent<Text>();
			Button button = g.GetComponent<Button>();
			Animator animator = g.GetComponent<Animator>();
			string shown = (text ? " " + text.text : "") + (button && !button.interactable ? " [cannot be pressed]" : "");
			if (animator) {
				foreach (var flag in animator.flags)
					shown += " " + flag.Key + "=" + flag.Value;
			}
			if (shown != "")
				Console.WriteLine(g.name + ":" + shown);
		}
	}
}
