// The host's part of the two scenes: in the engine, scene and prefab files make these objects and
// fill the scripts' public fields; here they are made in code, with just what the scripts read.
using System;
using UnityEngine;
using UnityEngine.UI;

public static class Scenes {
	static readonly Color grey = new Color(0.5f, 0.5f, 0.5f, 1), white = new Color(1, 1, 1, 1);

	public static void Intro () {
		var splash = Ui(NewCanvas("intro"), "splash");
		splash.AddComponent<Image>().color = new Color(1, 1, 1, 0);
		splash.AddComponent<IntroScript>();
	}

	public static void MainGame () {
		var camera = new GameObject("camera").AddComponent<Camera>();
		// With the camera at x and y 0, size 6 and 1000 × 1000 pixels, ScreenToWorldPoint maps
		// pixel (0, 0) to world (-6, -6), (500, 500) to (0, 0) and (1000, 1000) to (6, 6).
		camera.transform.position = new Vector3(0, 0, -10);
		camera.orthographicSize = 6;
		camera.pixelWidth = camera.pixelHeight = 1000;

		var controller = new GameObject("controller").AddComponent<ControllerScript>();
		controller.audioObj = Speaker("buy");
		controller.musicObj = Speaker("music");
		// Music is already playing when the scripts get Awake and Start, because Engine.Load wakes
		// them only after this builder returns.
		controller.musicObj.GetComponent<AudioSource>().Play();
		var bpsub = new GameObject("bpsub").AddComponent<SpawnBPSubScript>();
		controller.BPSub = bpsub.gameObject;
		bpsub.BPSub = Prefab("popup");
		bpsub.BPSub.AddComponent<RectTransform>();
		bpsub.BPSub.AddComponent<Text>();
		bpsub.BPSub.AddComponent<BPSubScript>();

		controller.ballObj = Prefab("ball");
		controller.ballObj.tag = "Ball";
		controller.ballObj.AddComponent<BallScript>();
		controller.ballObj.AddComponent<Rigidbody2D>();
		// The Rigidbody2D makes ball clones the moving side of each trigger check; they touch
		// another collider when the centres are closer than 0.25 plus that collider's radius times
		// its x scale.
		controller.ballObj.AddComponent<Collider2D>().radius = 0.25f;

		var center = new GameObject("center").AddComponent<CenterScript>();
		center.collect = Prefab("collect");
		center.collect.AddComponent<SpriteRenderer>();
		center.collect.AddComponent<CollectScript>();
		center.audioObj = Speaker("vibrate");
		center.benchmark1 = 10;
		center.benchmark2 = 25;
		center.benchmark3 = 50;
		center.gameObject.AddComponent<AudioSource>();
		// The collider keeps the default radius of 0.5 and has no Rigidbody2D, so only moving
		// bodies such as balls can trigger it.
		center.gameObject.AddComponent<Collider2D>();

		var player = new GameObject("player").AddComponent<PlayerScript>();
		player.exp = Prefab("explosion");
		player.exp.AddComponent<ParticleScript>().delay = 1;
		player.controller = controller.gameObject;
		player.gameObject.AddComponent<AudioSource>();
		// The offset is turned by the player's z angle before the distance test, so the circle
		// sits 1.5 units along the barrel: at z = 90 it is at (-1.5, 0) from the player.
		player.gameObject.AddComponent<Collider2D>().offset = new Vector2(0, 1.5f);

		var bubble = new GameObject("bubble").AddComponent<BubbleScript>();
		bubble.transform.localScale = new Vector3(3, 3, 3);
		bubble.cost = 50;
		bubble.audioObj = controller.audioObj;
		bubble.BPSub = bpsub.gameObject;
		// Physics multiplies this radius by the x scale, so the bubble's reach grows and shrinks
		// with its scale: 3 units at the scale of 3 set above.
		bubble.gameObject.AddComponent<Collider2D>().radius = 1;
		var tracker = new GameObject("tracker").AddComponent<TrackerScript>();
		tracker.audioObj = controller.audioObj;
		tracker.BPSub = bpsub.gameObject;
		tracker.gameObject.AddComponent<LineRenderer>();

		controller.startCan = NewCanvas("start");
		NewButton(controller.startCan, "start0", controller.StartGame0);
		NewButton(controller.startCan, "start1", controller.StartGame1);
		NewButton(controller.startCan, "highscores", controller.ToggleHsMenu);
		NewButton(controller.startCan, "options", controller.OptionsButton);

		// Both play canvases get the same children, so a press by name finds whichever of them is
		// shown.
		foreach (var ui in new[] { controller.ui0Can = NewCanvas("ui0"), controller.ui1Can = NewCanvas("ui1") }) {
			Label(ui, "bp").AddComponent<BPScript>();
			Label(ui, "time").AddComponent<ScoreScript>();
			Ui(ui, "taparea").AddComponent<TapAreaScript>();
			Upgrade(ui, "bubble", 50, bubble.Activate);
			Upgrade(ui, "tracker", 25, tracker.Pressed);
			Upgrade(ui, "slowspawn", 75, controller.SlowSpawn);
			Upgrade(ui, "slowtime", 100, controller.SlowTime);
			string[] marks = { "bubble-on", "tracker-on", "slowtime-on" };
			// upg runs from 1 to 3 and picks marks[upg - 1]: 1 is bubble-on, 2 is tracker-on and 3
			// is slowtime-on; slow spawn has no mark.
			for (int upg = 1; upg <= 3; upg++) {
				var mark = Ui(ui, marks[upg - 1]);
				mark.AddComponent<Image>();
				mark.AddComponent<UpgAvailScript>().upg = upg;
			}
			NewButton(ui, "options", controller.OptionsButton);
			NewButton(ui, "video", controller.AddBP);
		}

		var gameover = controller.gameOverCan = NewCanvas("gameover");
		Label(gameover, "time").AddComponent<ScoreScript>();
		Best(gameover, 0, controller);
		Best(gameover, 1, controller);
		var newHighScore = Label(gameover, "newhs");
		newHighScore.GetComponent<Text>().text = "NEW HIGHSCORE";
		newHighScore.AddComponent<NewHSScript>();
		NewButton(gameover, "restart", controller.Restart);
		NewButton(gameover, "options", controller.OptionsButton);

		var options = controller.optionsCan = NewCanvas("options");
		// It is made with no action, and SoundScript.Pressed is added afterwards, so a click plays
		// the button's sound before that method runs.
		var sound = NewButton(options, "sound").AddComponent<SoundScript>();
		sound.onImage = NewSprite("on");
		sound.offImage = NewSprite("off");
		sound.controller = controller.gameObject;
		sound.GetComponent<Button>().onClick += sound.Pressed;
		var music = NewButton(options, "music").AddComponent<MusicScript>();
		// Both toggles show sprites named on and off, and those names are what the status prints.
		music.onImage = sound.onImage;
		music.offImage = sound.offImage;
		music.controller = controller.gameObject;
		music.GetComponent<Button>().onClick += music.Pressed;
		NewButton(options, "resume", controller.Resume);
		NewButton(options, "restart", controller.Restart);
		NewButton(options, "quit", controller.QuitGame);

		var highscore = controller.highscoreCan = NewCanvas("highscore");
		for (int mode = 0; mode < 3; mode++) Best(highscore, mode, controller);
		NewButton(highscore, "back", controller.ToggleHsMenu);
		NewButton(highscore, "clear", controller.ClearHighScore);

		bpsub.myCan = NewCanvas("popups").GetComponent<Canvas>();
	}

	static GameObject Prefab (string name) {
		var prefab = new GameObject(name);
		// The GameObject constructor adds every object to the scene; taking the template out keeps
		// it out of frames, physics and the status, so only its Instantiate clones act.
		Engine.scene.Remove(prefab);
		return prefab;
	}

	static GameObject Speaker (string name) {
		var speaker = new GameObject(name);
		speaker.AddComponent<AudioSource>();
		return speaker;
	}

	static Sprite NewSprite (string name) => new Sprite { name = name };

	static GameObject NewCanvas (string name) {
		var canvas = new GameObject(name);
		canvas.AddComponent<RectTransform>();
		canvas.AddComponent<Canvas>();
		// The CanvasScaler starts with a scale factor of 1, so each canvas counts as shown until a
		// script changes it.
		canvas.AddComponent<CanvasScaler>();
		canvas.AddComponent<GraphicRaycaster>();
		return canvas;
	}

	static GameObject Ui (GameObject canvas, string name) {
		var ui = new GameObject(name);
		ui.AddComponent<RectTransform>();
		// This direct parent link is what Program.OnCanvas looks for when it lists a canvas's
		// items.
		ui.transform.SetParent(canvas.transform);
		return ui;
	}

	static GameObject Label (GameObject canvas, string name) {
		var label = Ui(canvas, name);
		label.AddComponent<Text>();
		return label;
	}

	static void Best (GameObject canvas, int mode, ControllerScript controller) {
		var best = Label(canvas, "best" + mode).AddComponent<HighScoreScript>();
		best.mode = mode;
		best.controller = controller.gameObject;
	}

	// A click plays the button's sound, then runs its action.
	static GameObject NewButton (GameObject canvas, string name, Action action = null) {
		var button = Ui(canvas, name);
		button.AddComponent<Image>();
		button.AddComponent<AudioSource>();
		// The = replaces any listener, so it must come before the += below; a null action added
		// there leaves only the sound.
		button.AddComponent<Button>().onClick = button.AddComponent<SoundPlayScript>().Pressed;
		button.GetComponent<Button>().onClick += action;
		return button;
	}

	static void Upgrade (GameObject canvas, string name, int cost, Action action) {
		var upgrade = NewButton(canvas, name, action).AddComponent<UpgUIScript>();
		upgrade.cost = cost;
		// Each upgrade gets fresh sprites named normal and available, so the status shows it as
		// [bubble:normal] or [bubble:available].
		upgrade.normal = NewSprite("normal");
		upgrade.available = NewSprite("available");
		upgrade.normalCol = grey;
		upgrade.availCol = white;
	}
}
