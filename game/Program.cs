// The start: the host's part that the engine's player does. It loads the scenes, runs the frame
// loop and takes typed commands in place of touches and clicks.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

public static class Program {
	/// <summary>
	/// The tap area that got the last touch is kept so that release calls TapUp on that same one,
	/// even if the shown canvases have changed since.
	/// </summary>
	static TapAreaScript touched;

	public static void Main () {
		Boot();
		// Input ends at end of stream or once a frame has set Engine.quit; the check comes before
		// each read, so no line after a quit is run.
		for (string line; !Engine.quit && (line = Console.ReadLine()) != null;) Run(line);
	}

	// Loads the intro and runs its first frame.
	public static void Boot () {
		Engine.quit = false;
		Engine.levels["Intro"] = Scenes.Intro;
		Engine.levels["MainGame"] = Scenes.MainGame;
		Engine.Load("Intro");
		Engine.Frame();
		Console.WriteLine(Status());
	}

	// One command, then one frame, then the status.
	public static void Run (string command) {
		string[] words = command.Split(' ', StringSplitOptions.RemoveEmptyEntries);
		switch (words.FirstOrDefault()) {
		case "wait":
			// A frame is 0.02 s, so S seconds is S × 50 frames: wait 1.5 gives 75, plus the one
			// frame that every command ends with.
			for (int i = (int)Math.Round(Number(words[1]) * 50); i > 0; i--) Engine.Frame();
			break;
		case "press":
			// Only shown canvases are searched, so same-named buttons on hidden canvases, such as
			// options, are skipped; of two shown, the first in scene order wins.
			var button = Shown().Select(o => o.GetComponent<Button>()).FirstOrDefault(b => b != null && b.gameObject.name == words[1]);
			if (button == null) Console.WriteLine("no shown canvas has " + words[1]);
			else button.onClick();
			break;
		case "touch":
			Input.mousePosition = new Vector3(Number(words[1]), Number(words[2]), 0);
			// There is no hit test: the first shown tap area gets the touch, and the position
			// reaches scripts only through Input.mousePosition.
			touched = Shown().Select(o => o.GetComponent<TapAreaScript>()).FirstOrDefault(t => t != null);
			touched?.TapDown();
			break;
		case "release":
			touched?.TapUp();
			break;
		case "back":
			Input.buttonDown = "Cancel";
			break;
		default:
			Console.WriteLine("commands: wait S, press NAME, touch X Y, release, back");
			break;
		}
		Engine.Frame();
		Console.WriteLine(Status());
	}

	static float Number (string word) => float.Parse(word, CultureInfo.InvariantCulture);

	static string Show (float value) => value.ToString("0.##", CultureInfo.InvariantCulture);

	/// <summary>
	/// A canvas counts as shown only when its scale factor is exactly 1; any other value hides it
	/// and its children from press, touch and the status.
	/// </summary>
	static IEnumerable<GameObject> ShownCanvases () =>
		Engine.scene.Where(o => o.GetComponent<Canvas>() != null && o.GetComponent<CanvasScaler>().scaleFactor == 1);

	/// <summary>
	/// Only direct children count, and a child with zero or negative x scale counts as hidden.
	/// </summary>
	static IEnumerable<GameObject> OnCanvas (GameObject canvas) =>
		Engine.scene.Where(o => o.transform.parent == canvas.transform && o.transform.localScale.x > 0);

	static IEnumerable<GameObject> Shown () => ShownCanvases().SelectMany(OnCanvas);

	// A line for each shown canvas; in MainGame a line for the world too.
	public static string Status () {
		var lines = ShownCanvases().Select(c => c.name + ": " + string.Join(" | ", OnCanvas(c).Select(Describe).Where(s => s != null))).ToList();
		var player = Engine.scene.FirstOrDefault(o => o.name == "player");
		if (player != null) {
			var laser = Engine.scene.First(o => o.name == "tracker").GetComponent<LineRenderer>().GetPosition(1);
			int balls = ControllerScript.enemies.Count(e => e != null);
			lines.Add($"world: balls {balls}, barrel {Show(player.transform.eulerAngles.z)}, bubble {Show(Engine.scene.First(o => o.name == "bubble").transform.localScale.x)}, laser {Show(laser.x)},{Show(laser.y)}, speed {Show(Time.timeScale)}");
		}
		return string.Join("\n", lines);
	}

	static string Describe (GameObject o) {
		var text = o.GetComponent<Text>();
		// Text is checked before Image; a child with neither, such as the tap area, gives null and
		// is dropped from the status.
		if (text != null) return text.text.Replace("\n", " ");
		var image = o.GetComponent<Image>();
		if (image == null) return null;
		if (o.GetComponent<Button>() == null) return o.name;
		return "[" + o.name + (image.sprite != null ? ":" + image.sprite.name : "") + "]";
	}
}
