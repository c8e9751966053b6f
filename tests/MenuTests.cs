/*
 * Drives the menu scene through Menu's helpers and checks canvases, animator flags, saved data,
 * printed lines and scene loads after each command. Each test starts from wiped saved data and a
 * fresh console capture. Calling Printed() before a command drops earlier output, so the later
 * asserts see only that command's lines.
 */
using System;
using UnityEngine;
using Xunit;

public class MenuTests {

	/// <summary>
	/// Reads the Animator's "Main" flag on the named object. If the object is not in the scene,
	/// Find returns null and this throws, so call it only on shown objects.
	/// </summary>
	static bool MainFlag(string name) {
		return Menu.Find(name).GetComponent<Animator>().flags ["Main"];
	}

	[Fact]
	public void CanvasButtonsSwitchCanvasesAndMainFlag() {
		Menu.Start();
		Menu.Run("Barrack battleButton");
		Assert.True(Menu.Shown("BattleCanvas"));
		Assert.False(Menu.Shown("BarrackCanvas"));
		Menu.Run("Barrack barracButton");
		Assert.True(Menu.Shown("BarrackCanvas") && !Menu.Shown("BattleCanvas") && !MainFlag("Barrack"));
		Menu.Run("Barrack anaCanvasButton");
		Assert.True(MainFlag("Barrack"));
	}

	[Fact]
	public void BackFromMissionOpensBattleCanvasOnce() {
		// The saved isBackGame flag makes the start open the battle canvas, and the start clears
		// the flag, as the next assert checks.
		Menu.Start("isBackGame 1");
		Assert.True(Menu.Shown("BattleCanvas"));
		Assert.False(PlayerPrefsX.GetBool("isBackGame"));
		Menu.Run("Barrack barracButton");
		Assert.True(Menu.Shown("BarrackCanvas"));
	}

	[Fact]
	public void EscapeOpensExitPanelWithItsAd() {
		Menu.Start();
		Assert.False(Menu.Shown("ExitPanel"));
		// Drops what the start printed, so the ad line below can only come from the Escape key.
		Menu.Printed();
		Menu.Run("key Escape");
		Assert.True(Menu.Shown("ExitPanel"));
		Assert.Contains("StartApp: ad shown", Menu.Printed());
	}

	[Fact]
	public void VoteAndPointerButtonsPrintTheirLines() {
		Menu.Start();
		Menu.Printed();
		Menu.Run("Barrack voteButton", "Barrack onPointerDown", "Barrack onPointerUp");
		string printed = Menu.Printed();
		Assert.Contains("open URL: market://details?id=", printed);
		Assert.Contains("[ Menu Finish ] :   on pointer down", printed);
		Assert.Contains("[ Menu Finish ] :   on pointer up", printed);
	}

	[Fact]
	public void CameraButtonsSetMainFlag() {
		Menu.Start();
		Menu.Run("Main Camera barrackButton");
		Assert.False(MainFlag("Main Camera"));
		Menu.Run("Main Camera mainButton");
		Assert.True(MainFlag("Main Camera"));
	}

	[Fact]
	public void MissionPageShowsUnlockedMissionsAndLoadsTheClickedOne() {
		// Page 1 has missions 0 and 1 unlocked and only mission 0 played. So Mission1 is
		// interactable, Mission2 is not, and only the unlocked, unplayed mission shows its New
		// mark.
		Menu.Start("levelLocked1 1,1,0,0,0;levelLockedGamePlayed1 1,0,0,0,0");
		Menu.Run("Barrack battleButton", "Missions levelMenuSelected 1");
		Assert.Equal("Forest", Menu.Text("LevelName"));
		// The label shows page index 1 as 2.
		Assert.Equal("2", Menu.Text("LevelNumber"));
		Assert.Equal("Forest", Menu.Find("LevelImage").GetComponent<UnityEngine.UI.Image>().sprite.name);
		Assert.True(Menu.Find("Mission1").GetComponent<UnityEngine.UI.Button>().interactable);
		Assert.False(Menu.Find("Mission2").GetComponent<UnityEngine.UI.Button>().interactable);
		Assert.False(Menu.Shown("New0"));
		Assert.True(Menu.Shown("New1"));

		// After 0.9 s the closing screen is up but the scene is still Menu. After 0.2 s more, 1.1
		// s in total, the game_1_1 scene is loaded, named from the page and the mission.
		Menu.Run("Missions setLevelClick 1", "wait 0.9");
		Assert.True(Menu.Shown("Closing"));
		Assert.Equal("Menu", Application.loadedLevelName);
		Menu.Run("wait 0.2");
		Assert.Equal("game_1_1", Application.loadedLevelName);
	}

	[Fact]
	public void MissionZeroOfAPageIsUnlockedAndSaved() {
		Menu.Start();
		// Page 2 has no saved locks, so opening it writes mission 0 as unlocked and the rest as
		// locked.
		Menu.Run("Barrack battleButton", "Missions levelMenuSelected 2");
		Assert.Equal("1,0,0,0,0", PlayerPrefs.GetString("levelLocked2"));
		Assert.True(Menu.Shown("New0"));
	}

	[Theory]
	[InlineData("be_BY.UTF-8", "bl")]
	[InlineData("de_DE.UTF-8", "en")]
	public void LanguageLabelShowsTheDevicesLanguage(string locale, string label) {
		// LANG is process-wide, so the old value is restored in finally even when an assert fails,
		// which keeps later tests on the original locale.
		string before = Environment.GetEnvironmentVariable("LANG");
		Environment.SetEnvironmentVariable("LANG", locale);
		try {
			Menu.Start();
			Assert.Equal(label, Menu.Text("Lang"));
		} finally {
			Environment.SetEnvironmentVariable("LANG", before);
		}
	}

	[Fact]
	public void ClickSoundPlaysItsClipOnly() {
		Menu.Start();
		Menu.Printed();
		// Both clips are requested, but exactly one line may be printed.
		Menu.Run("Sounds clickSound 1", "Sounds clickSound 2");
		Assert.Equal("sound: buy", Menu.Printed().Trim());
	}

	[Fact]
	public void OneMusicObjectFollowsTheCameraAcrossScenes() {
		Menu.Start();
		Menu.Run("load game_0_0");
		Assert.True(Menu.Shown("Music"));
		Menu.Run("load Menu");
		// Loading Menu again must not add a second Music object.
		Assert.Single(UnityEngine.Object.FindObjectsOfType(typeof(GameObject)), g => g.name == "Music");
		Menu.Find("Main Camera").transform.position = new Vector3(1, 2, 3);
		// One frame is enough for Music to take the camera's position.
		Engine.Frame();
		Assert.Equal(new Vector3(1, 2, 3), Menu.Find("Music").transform.position);
	}
}
