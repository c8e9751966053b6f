/*
 * Builds every object of the menu scene through three helpers: Make for a bare object, Label for
 * one that holds a Text, and Button for a Label that also holds a Button. It then stores the made
 * objects, arrays and placeholder clips and sprites in the scripts' public fields. Top-level
 * objects come first, then the barrack canvas with its four attribute rows and eight tank prefabs,
 * then the battle canvas with three level pages and five mission buttons. No script runs here:
 * Awake and Start come later, from Engine.Load's Wake and the caller's Engine.Frame.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The scene "Menu" (scene 0), built in code as the scene holds it: each script on the object it
/// expects, with its inspector fields wired. Missing art (tank models, sprites, clips) is blank
/// placeholders; a Text stands in for what a placeholder would show.
/// </summary>
public static class MenuScene {

	/// <summary>
	/// Returns 0, which Engine.Load stores as Application.loadedLevel, the build index of "Menu".
	/// </summary>
	public static int Build(ExtendedButtonControls.ExtendedButtonType buttonsType, ExtendedButtonControls.ExtendedButtonsMode buttonsMode) {
		GameObject camera = Make("Main Camera", null);
		camera.AddComponent<Camera>();
		camera.AddComponent<Animator>();
		camera.AddComponent<CameraMenu>();

		Make("Music", null).AddComponent<GameBgSound>().mainCamera = camera;

		ButtonClickSound sounds = Make("Sounds", null).AddComponent<ButtonClickSound>();
		sounds.hitsound = new AudioClip[] { new AudioClip { name = "click" }, new AudioClip { name = "buy" } };
		sounds.camera = camera;

		// Even with empty text this object is listed by Program.Print, because any Text makes its
		// line " " plus the text, which is never empty.
		Label("Lang", null, "").gameObject.AddComponent<ChangeLang>();

		GameObject exitPanel = Make("ExitPanel", null);
		exitPanel.AddComponent<exitAds>();
		Label("ExitQuestion", exitPanel, "Exit the game?");
		Button("ExitYes", exitPanel, "Yes");

		GameObject ads = Make("Ads", null);
		ads.AddComponent<Banner>().exitPanel = exitPanel;
		ads.AddComponent<BannerShow>();

		ExtendedButtonControls buttons = Make("ExtendedButtons", null).AddComponent<ExtendedButtonControls>();
		buttons.ButtonsType = buttonsType;
		buttons.ButtonsMode = buttonsMode;
		// Both panels are Labels, so while active they show their text on the printed screen.
		buttons.PnlLoading = Label("PnlLoading", null, "Loading...").gameObject;
		buttons.PnlSplash = Label("PnlSplash", null, "Splash").gameObject;
		buttons.BtnMoreGames = Button("BtnMoreGames", null, "More Games");
		buttons.BtnVoteGame = Button("BtnVoteGame", null, "Vote");
		buttons.BtnNotificationCount = Label("BtnNotificationCount", null, "").gameObject;
		buttons.NotificationSound = new AudioClip { name = "notification" };
		buttons.NotificationSound_2 = new AudioClip { name = "notification 2" };

		GameObject barrack = Make("Barrack", null);
		// TankAttbControl comes first: the game runs its Start before the others on this object
		// (script execution order), since theirs reach its bars.
		TankAttbControl attbControl = barrack.AddComponent<TankAttbControl>();
		TankAttbValuePublish publish = barrack.AddComponent<TankAttbValuePublish>();
		CurrentTank currentTank = barrack.AddComponent<CurrentTank>();
		MenuFinish menuFinish = barrack.AddComponent<MenuFinish>();
		barrack.AddComponent<Animator>();
		menuFinish.exitPanel = exitPanel;

		GameObject barrackCanvas = menuFinish.barrackCanvas = Make("BarrackCanvas", null);
		publish.goldText = Label("Gold", barrackCanvas, "");
		publish.coinText = Label("Coin", barrackCanvas, "");
		// Six slots: 0 is TankName, 5 is Price, and 1 to 4 are filled in the loop below as i + 1,
		// so Armor lands in 1 and Speed in 4.
		publish._textArray = new Text[6];
		publish._textArray [0] = Label("TankName", barrackCanvas, "");
		publish._textArray [5] = Label("Price", barrackCanvas, "");
		attbControl.countText = Label("Points", barrackCanvas, "");
		string[] rows = { "Armor", "Health", "Damage", "Speed" };
		attbControl.tankImageObject = new GameObject[rows.Length];
		for (int i = 0; i < rows.Length; i++) {
			// Each row is both tankImageObject[i] and the parent of "bar", whose children are
			// bar_1 to bar_5. A path such as "Armor/bar/bar_3" therefore resolves through
			// GameObject.Find's parent matching.
			GameObject row = attbControl.tankImageObject [i] = Make(rows [i], barrackCanvas);
			GameObject bar = Make("bar", row);
			for (int j = 1; j <= 5; j++)
				Make("bar_" + j, bar);
			publish._textArray [i + 1] = Label(rows [i] + "Value", row, "");
			Button("Button_azalt", row, "-");
			Button("Button_artir", row, "+");
		}
		currentTank.buyButton = Button("BuyButton", barrackCanvas, "Buy");
		currentTank.repairButton = Button("RepairButton", barrackCanvas, "Repair");
		Button("BtnVoteFor", barrackCanvas, "Vote for us");

		currentTank.tankTransform = Make("TankPoint", null).transform;
		// Three parallel arrays indexed by tank number 0 to 7.
		currentTank.tank = new GameObject[8];
		currentTank.selectTankAnimObj = new GameObject[8];
		currentTank.holdObj = new GameObject[8];
		for (int i = 0; i < 8; i++) {
			currentTank.selectTankAnimObj [i] = Make("Selected" + i, barrackCanvas);
			currentTank.holdObj [i] = Make("Hold" + i, barrackCanvas);
			// The model is a root object, and its Text stands in for the missing art; its five
			// flame Labels become its children.
			GameObject model = currentTank.tank [i] = Label("Model" + i, null, "tank model " + i).gameObject;
			MenuTankHealth health = model.AddComponent<MenuTankHealth>();
			health.TankCount = i;
			health.flamesItem = new GameObject[5];
			for (int j = 0; j < 5; j++)
				health.flamesItem [j] = Label("flame_" + (j + 1), model, "fire").gameObject;
			// Prefab takes the model and its flames out of the scene, so the player loop never
			// wakes its MenuTankHealth. An Instantiate copy keeps TankCount = i, because public
			// fields are copied, and its flamesItem points at the copy's own flames.
			Engine.Prefab(model);
		}

		GameObject battleCanvas = menuFinish.battleCanvas = Make("BattleCanvas", null);
		publish.goldText2 = Label("Gold2", battleCanvas, "");
		LevelMenuChoose missions = Make("Missions", battleCanvas).AddComponent<LevelMenuChoose>();
		missions.LevelName = Label("LevelName", battleCanvas, "");
		missions.LevelText = Label("LevelNumber", battleCanvas, "");
		missions.LevelImage = Make("LevelImage", battleCanvas).AddComponent<Image>();
		string[] pages = { "Desert", "Forest", "Winter" };
		missions.levelsName = new Text[pages.Length];
		missions.levelBackGround = new Sprite[pages.Length];
		for (int i = 0; i < pages.Length; i++) {
			GameObject page = Button("Page" + i, battleCanvas, pages [i]);
			page.AddComponent<LevelSelectLevel>().LevelMenuCount = i;
			// The page is a Label underneath, so its own Text is the level name.
			missions.levelsName [i] = page.GetComponent<Text>();
			missions.levelBackGround [i] = new Sprite { name = pages [i] };
		}
		missions.levelButton = new Button[5];
		missions.levelPlayed = new GameObject[5];
		for (int i = 0; i < 5; i++) {
			// Captions run 1 to 5 for indexes 0 to 4; each gets a "New" label as a child.
			GameObject mission = Button("Mission" + i, battleCanvas, "" + (i + 1));
			missions.levelButton [i] = mission.GetComponent<Button>();
			missions.levelPlayed [i] = Label("New" + i, mission, "new").gameObject;
		}
		missions.closeGameObj = Label("Closing", battleCanvas, "Loading the mission...").gameObject;
		// With 0.02 s frames, isPlaying stays true for about 50 Update calls once the object is
		// shown.
		missions.closeGameObj.AddComponent<Animation>().length = 1f;
		// Hidden until activated, so Find, Print and the player loop all skip it; SetActive(false)
		// wakes nothing.
		missions.closeGameObj.SetActive(false);
		return 0;
	}

	/// <summary>
	/// The GameObject constructor registers the object in the scene. A root object (no parent) is
	/// destroyed by the next Engine.Load unless DontDestroyOnLoad keeps it.
	/// </summary>
	static GameObject Make(string name, GameObject parent) {
		GameObject g = new GameObject(name);
		if (parent)
			g.transform.parent = parent.transform;
		return g;
	}

	static Text Label(string name, GameObject parent, string text) {
		Text label = Make(name, parent).AddComponent<Text>();
		label.text = text;
		return label;
	}

	/// <summary>
	/// The Button sits beside the Label's Text, so Print shows the caption, and
	/// GetComponent&lt;Text&gt; on the returned object finds it.
	/// </summary>
	static GameObject Button(string name, GameObject parent, string text) {
		GameObject button = Label(name, parent, text).gameObject;
		button.AddComponent<Button>();
		return button;
	}
}
