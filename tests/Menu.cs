using System;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

// The tests share the engine's, the saved data's and the ad SDKs' static state: one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Starts the menu as the example does, on fresh saved data, and types the example's commands.
/// </summary>
static class Menu {
	public static StringWriter output;

	public static void Start(string prefs = "", ExtendedButtonControls.ExtendedButtonType type = ExtendedButtonControls.ExtendedButtonType.Show, ExtendedButtonControls.ExtendedButtonsMode mode = ExtendedButtonControls.ExtendedButtonsMode.OnlyMoreButton) {
		PlayerPrefs.DeleteAll();
		output = new StringWriter();
		Console.SetOut(output);
		foreach (string pref in prefs.Split(';', StringSplitOptions.RemoveEmptyEntries))
			Program.Run("pref " + pref);
		Program.Start(type, mode);
	}

	public static void Run(params string[] lines) {
		foreach (string line in lines)
			Program.Run(line);
	}

	// What was printed since the last call.
	public static string Printed() {
		string printed = output.ToString();
		output.GetStringBuilder().Clear();
		return printed;
	}

	public static GameObject Find(string name) {
		return GameObject.Find(name);
	}

	public static bool Shown(string name) {
		return Find(name);
	}

	public static string Text(string name) {
		return Find(name).GetComponent<Text>().text;
	}

	public static string[] Clones() {
		return UnityEngine.Object.FindObjectsOfType(typeof(GameObject)).Select(g => g.name).Where(n => n.EndsWith("(Clone)")).ToArray();
	}
}
