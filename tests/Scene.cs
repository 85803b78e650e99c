using System.IO;
using System.Linq;
using UnityEngine;

[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

// Each test starts the program afresh, through the start, with its own prefs file.
public abstract class Scene {
	readonly StringWriter output = new StringWriter();

	protected Scene () {
		System.Console.SetOut(output);
		PlayerPrefs.path = Path.GetTempFileName();
		ControllerScript.bp = 0;
		ControllerScript.score = 0;
		ControllerScript.plays = 0;
		ControllerScript.sound = ControllerScript.music = true;
		ControllerScript.gamePlay = ControllerScript.bubble = ControllerScript.tracker = ControllerScript.slowTime = false;
		NewHSScript.vis = BubbleScript.decrease = TapAreaScript.look = false;
		Time.timeScale = 1;
		Program.Boot();
	}

	// What was printed since the last Clear.
	protected string Said => output.ToString();
	protected void Clear () => output.GetStringBuilder().Clear();

	protected static string Run (params string[] commands) {
		foreach (var command in commands) Program.Run(command);
		return Program.Status();
	}

	protected static ControllerScript Controller => Engine.scene.Select(o => o.GetComponent<ControllerScript>()).First(c => c != null);
	protected static GameObject Named (string name) => Engine.scene.First(o => o.name == name);

	// A ball at a known place, spawned as the controller spawns them.
	protected static GameObject Ball (float x, float y) =>
		(GameObject)Object.Instantiate(Controller.ballObj, new Vector3(x, y, 0), Quaternion.identity);
}
