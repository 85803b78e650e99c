// Stand-in for the Unity engine's player loop, 2D trigger physics, time, input, levels and saved
// prefs: only what the scripts and the start call.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace UnityEngine {

public static class Engine {
	const float step = 0.02f;
	public static readonly List<GameObject> scene = new List<GameObject>();
	public static readonly Dictionary<string, Action> levels = new Dictionary<string, Action>();
	public static bool quit;
	internal static string levelAsked;
	internal static double time;
	internal static readonly List<(GameObject obj, double due)> doomed = new List<(GameObject, double)>();
	static HashSet<(Collider2D, Collider2D)> touching = new HashSet<(Collider2D, Collider2D)>();
	static double clock;

	static IEnumerable<MonoBehaviour> Behaviours () =>
		scene.ToList().SelectMany(o => o.components).OfType<MonoBehaviour>();

	// Destroys the scene and runs the builder registered under name.
	public static void Load (string name) {
		foreach (var obj in scene) obj.destroyed = true;
		scene.Clear();
		doomed.Clear();
		touching.Clear();
		levelAsked = null;
		levels[name]();
		Wake();
	}

	static void Wake () {
		var fresh = Behaviours().Where(b => !b.started).ToList();
		foreach (var behaviour in fresh) {
			behaviour.started = true;
			behaviour.Send("Awake");
		}
		foreach (var behaviour in fresh) behaviour.Send("Start");
	}

	// One frame of 0.02 s real time.
	public static void Frame () {
		Wake();
		var live = Behaviours().ToList();
		// Each frame is a fixed 0.02 s of real time here, where Unity's frame time varies.
		clock += step * Time.timeScale;
		while (clock >= step - 1e-6) {
			clock -= step;
			Time.deltaTime = step;
			foreach (var behaviour in live) behaviour.Send("FixedUpdate");
			Physics();
		}
		Time.deltaTime = step * Time.timeScale;
		foreach (var behaviour in live) behaviour.Send("Update");
		time += step * Time.timeScale;
		foreach (var d in doomed.Where(d => d.due <= time + 1e-6).ToList()) {
			doomed.Remove(d);
			d.obj.destroyed = true;
			scene.Remove(d.obj);
		}
		Input.buttonDown = null;
		if (levelAsked != null) Load(levelAsked);
	}

	static Vector3 Centre (Collider2D c) {
		var t = c.transform;
		float x = c.offset.x * t.localScale.x, y = c.offset.y * t.localScale.y;
		float turn = t.eulerAngles.z * MathF.PI / 180;
		return t.position + new Vector3(x * MathF.Cos(turn) - y * MathF.Sin(turn), x * MathF.Sin(turn) + y * MathF.Cos(turn), 0);
	}

	static void Physics () {
		foreach (var obj in scene) {
			var body = obj.GetComponent<Rigidbody2D>();
			// Bodies only move at their set velocity here, whereas a dynamic Rigidbody2D in Unity
			// also falls under gravity.
			if (body != null) obj.transform.position += new Vector3(body.velocity.x, body.velocity.y, 0) * step;
		}
		var colliders = scene.Select(o => o.GetComponent<Collider2D>()).Where(c => c != null).ToList();
		var moving = colliders.Select(c => c.GetComponent<Rigidbody2D>() != null).ToList();
		var now = new HashSet<(Collider2D, Collider2D)>();
		for (int i = 0; i < colliders.Count; i++) {
			for (int j = i + 1; j < colliders.Count; j++) {
				Collider2D a = colliders[i], b = colliders[j];
				if (!moving[i] && !moving[j]) continue;
				// Every collider is a circle scaled by x alone, and every overlap sends trigger
				// messages; Unity sends these only for colliders marked as triggers.
				float reach = a.radius * Math.Abs(a.transform.localScale.x) + b.radius * Math.Abs(b.transform.localScale.x);
				if (Vector3.Distance(Centre(a), Centre(b)) >= reach) continue;
				now.Add((a, b));
				if (touching.Contains((a, b))) continue;
				a.gameObject.Send("OnTriggerEnter2D", b);
				b.gameObject.Send("OnTriggerEnter2D", a);
			}
		}
		foreach (var (a, b) in touching.Where(p => !now.Contains(p) && p.Item1 && p.Item2)) {
			a.gameObject.Send("OnTriggerExit2D", b);
			b.gameObject.Send("OnTriggerExit2D", a);
		}
		touching = now;
	}
}

public static class Time {
	public static float deltaTime;
	public static float timeScale = 1;
}

public static class Input {
	public static Vector3 mousePosition;
	// Set by the start for one frame.
	public static string buttonDown;

	public static bool GetButtonDown (string buttonName) => buttonDown == buttonName;
}

public static class Application {
	public static void LoadLevel (string name) { Engine.levelAsked = name; }
	public static void Quit () { Engine.quit = true; }
}

// Kept in a file as key=value lines.
public static class PlayerPrefs {
	static string file = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData, Environment.SpecialFolderOption.Create), "playerprefs.txt");
	static Dictionary<string, int> prefs;

	public static string path {
		get => file;
		set { file = value; prefs = null; }
	}

	static Dictionary<string, int> Prefs => prefs ??= File.Exists(file)
		? File.ReadAllLines(file).Select(l => l.Split('=')).ToDictionary(p => p[0], p => int.Parse(p[1]))
		: new Dictionary<string, int>();

	public static bool HasKey (string key) => Prefs.ContainsKey(key);
	public static int GetInt (string key) => Prefs.TryGetValue(key, out int value) ? value : 0;
	public static void SetInt (string key, int value) { Prefs[key] = value; }
	public static void Save () { File.WriteAllLines(file, Prefs.Select(p => p.Key + "=" + p.Value)); }
}
}
