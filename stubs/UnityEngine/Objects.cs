// Stand-in for the Unity engine's objects and components: only the members that the scripts and
// the start call.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine {

public class Object {
	public string name;
	internal bool destroyed;

	internal virtual bool alive => !destroyed;

	// A destroyed object equals null, as in the engine.
	public static bool operator == (Object a, Object b) {
		bool aGone = a is null || !a.alive, bGone = b is null || !b.alive;
		return aGone || bGone ? aGone && bGone : ReferenceEquals(a, b);
	}
	public static bool operator != (Object a, Object b) => !(a == b);
	public static implicit operator bool (Object o) => o != null;
	public override bool Equals (object o) => base.Equals(o);
	public override int GetHashCode () => base.GetHashCode();

	// The clone joins the scene; its components are copies that point at it.
	public static Object Instantiate (Object original, Vector3 position, Quaternion rotation) {
		var source = (GameObject)original;
		var clone = new GameObject(source.name + "(Clone)") { tag = source.tag };
		clone.components.Clear();
		foreach (var component in source.components) {
			var copy = component.Clone();
			copy.gameObject = clone;
			clone.components.Add(copy);
			if (copy is Transform transform) clone.transform = transform;
			if (copy is MonoBehaviour behaviour) behaviour.started = false;
		}
		clone.transform.position = position;
		return clone;
	}

	// Removed at the end of the frame, or after t seconds of game time.
	public static void Destroy (Object obj, float t = 0) {
		Engine.doomed.Add(((GameObject)obj, Engine.time + t));
	}
}

public class GameObject : Object {
	public string tag = "Untagged";
	public Transform transform;
	internal readonly List<Component> components = new List<Component>();

	public GameObject (string name) {
		this.name = name;
		AddComponent<Transform>();
		Engine.scene.Add(this);
	}

	public T GetComponent<T> () where T : class => components.OfType<T>().FirstOrDefault();

	// A Transform added, such as a RectTransform, takes the place of the one there.
	public T AddComponent<T> () where T : Component, new() {
		var component = new T { gameObject = this };
		if (component is Transform t) {
			components.Remove(transform);
			transform = t;
		}
		components.Add(component);
		return component;
	}

	internal void Send (string message, params object[] args) {
		foreach (var behaviour in components.OfType<MonoBehaviour>().ToList()) behaviour.Send(message, args);
	}
}

public class Component : Object {
	public GameObject gameObject;

	internal override bool alive => gameObject.alive;
	public Transform transform => gameObject.transform;

	public T GetComponent<T> () where T : class => gameObject.GetComponent<T>();
	public Component GetComponent (string type) => gameObject.components.FirstOrDefault(c => c.GetType().Name == type);

	internal Component Clone () => (Component)MemberwiseClone();
}

public class Behaviour : Component {
	public bool enabled = true;
}

public class MonoBehaviour : Behaviour {
	static readonly Dictionary<(Type, string), MethodInfo> messages = new Dictionary<(Type, string), MethodInfo>();
	internal bool started;

	// Message methods are found by name, private ones too, once for each type.
	internal void Send (string message, params object[] args) {
		var key = (GetType(), message);
		if (!messages.TryGetValue(key, out var method))
			messages[key] = method = key.Item1.GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
		method?.Invoke(this, BindingFlags.DoNotWrapExceptions, null, args, null);
	}
}

public class Transform : Component {
	public Vector3 position;
	public Vector3 localScale = new Vector3(1, 1, 1);
	public Transform parent;
	Vector3 angles;

	// Degrees, each within [0, 360).
	public Vector3 eulerAngles {
		get => angles;
		set => angles = new Vector3(Wrap(value.x), Wrap(value.y), Wrap(value.z));
	}

	static float Wrap (float degrees) => (degrees % 360 + 360) % 360;

	public void SetParent (Transform p) { parent = p; }

	// Turns forward toward target, in the engine's Z-X-Y order of angles.
	public void LookAt (Vector3 target, Vector3 up) {
		var f = target - position;
		f.Normalize();
		var r = Vector3.Cross(up, f);
		r.Normalize();
		var u = Vector3.Cross(f, r);
		const float degrees = 180 / MathF.PI;
		eulerAngles = new Vector3(MathF.Asin(-f.y) * degrees, MathF.Atan2(f.x, f.z) * degrees, MathF.Atan2(r.y, u.y) * degrees);
	}
}

public class RectTransform : Transform {
	public Vector2 anchorMin, anchorMax, sizeDelta;
}

// Orthographic, looking along +z; the start sets its size in world units and pixels.
public class Camera : Behaviour {
	public float orthographicSize = 5;
	public int pixelWidth, pixelHeight;

	public static Camera main => Engine.scene.Select(o => o.GetComponent<Camera>()).FirstOrDefault(c => c != null);

	public Vector3 ScreenToWorldPoint (Vector3 p) {
		float aspect = (float)pixelWidth / pixelHeight;
		return transform.position + new Vector3((2 * p.x / pixelWidth - 1) * orthographicSize * aspect, (2 * p.y / pixelHeight - 1) * orthographicSize, p.z);
	}
}

public class Rigidbody2D : Component {
	public Vector2 velocity;
}

// A circle trigger; radius and offset are set by the start.
public class Collider2D : Behaviour {
	public float radius = 0.5f;
	public Vector2 offset;
}

// The speaker's stand-in: Play and Pause each print a line.
public class AudioSource : Behaviour {
	public float pitch = 1;
	public bool isPlaying;

	public void Play () {
		isPlaying = true;
		Console.WriteLine("play " + gameObject.name);
	}

	public void Pause () {
		isPlaying = false;
		Console.WriteLine("pause " + gameObject.name);
	}
}

public class SpriteRenderer : Component {
	public Color color = new Color(1, 1, 1, 1);
}

public class LineRenderer : Component {
	readonly Vector3[] positions = new Vector3[2];

	public void SetPosition (int index, Vector3 position) { positions[index] = position; }
	public Vector3 GetPosition (int index) => positions[index];
}

public class Sprite : Object {
}

public class Canvas : Behaviour {
}
}
