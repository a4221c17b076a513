// A stand-in for the Unity engine: only what the scripts, the start and the tests call.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using N = System.Numerics;

namespace UnityEngine {

public class Object {
	public string name;
	bool destroyed;

	public static implicit operator bool (Object o) => o is not null && !o.destroyed;

	public static Object Instantiate (Object original) {
		var o = (GameObject)original;
		var clone = new GameObject (o.name + "(Clone)");
		// Only the component list is copied, with each component shallow-cloned, and child objects
		// are not cloned, unlike Unity's Instantiate.
		clone.components = o.components.Select (c => c.CopyTo (clone)).ToList ();
		return clone;
	}

	/// <summary>
	/// The object counts as gone at once, unlike Unity, which still treats it as alive until the
	/// end of the current frame.
	/// </summary>
	public static void Destroy (Object o) => o.destroyed = true;

	public static T FindObjectOfType<T> () where T : Object => PlayerLoop.Live<T> ().FirstOrDefault ();
}

public class GameObject : Object {
	internal List<Component> components = new ();

	public GameObject (string name) {
		this.name = name;
		AddComponent<Transform> ();
		PlayerLoop.scene.Add (this);
	}

	public Transform transform => GetComponent<Transform> ();
	public T GetComponent<T> () => components.OfType<T> ().FirstOrDefault ();

	public T AddComponent<T> () where T : Component, new () {
		var c = new T { gameObject = this };
		components.Add (c);
		return c;
	}
}

public class Component : Object {
	public GameObject gameObject;
	public Transform transform => gameObject.transform;
	public T GetComponent<T> () => gameObject.GetComponent<T> ();

	internal Component CopyTo (GameObject g) {
		var c = (Component)MemberwiseClone ();
		c.gameObject = g;
		return c;
	}
}

public class MonoBehaviour : Component {
	// Unity calls the scripts' private messages by name, as SendMessage does.
	internal void Send (string message, params object[] args) =>
		GetType ().GetMethod (message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)?.Invoke (this, args);
}

public class Transform : Component {
	public Transform parent;
	public Vector3 localPosition;
	public Quaternion rotation = Quaternion.Euler (default);

	public Vector3 position {
		// Only the parent's position is added, so a parent's rotation and scale are ignored,
		// unlike Unity.
		get => parent ? parent.position + localPosition : localPosition;
		set => localPosition = parent ? value - parent.position : value;
	}

	public Vector3 forward => rotation * Vector3.forward;
	public void Translate (Vector3 v) => position += rotation * v;
	public Transform Find (string name) => PlayerLoop.Live<Transform> ().Find (t => t.parent == this && t.gameObject.name == name);
}

public class Rigidbody : Component {
	public Vector3 velocity;
	public void AddForce (Vector3 force) => velocity += force * Time.deltaTime;
}

public class Collider : Component { }

public class Collision {
	public GameObject gameObject;
}

public class Texture : Object { }

public static class PlayerLoop {
	public static List<GameObject> scene = new ();
	static HashSet<MonoBehaviour> started = new ();

	internal static List<T> Live<T> () => scene.Where (g => g).SelectMany (g => g.components).OfType<T> ().ToList ();

	// One frame: Start and Update, physics, OnGUI, then destroyed objects leave the scene.
	public static void Frame () {
		foreach (var b in Live<MonoBehaviour> ()) {
			if (started.Add (b)) b.Send ("Start");
			b.Send ("Update");
		}
		var colliders = Live<Collider> ();
		foreach (var body in Live<Rigidbody> ()) {
			body.velocity.y -= 9.81f * Time.deltaTime;
			body.transform.position += body.velocity * Time.deltaTime;
			// Any collider within 1 unit counts as a hit, sent again on every frame the two stay
			// close, unlike Unity's single OnCollisionEnter per contact.
			foreach (var c in colliders)
				if (body.gameObject && c.gameObject && c.gameObject != body.gameObject && Vector3.Distance (c.transform.position, body.transform.position) < 1)
					foreach (var b in body.gameObject.components.OfType<MonoBehaviour> ())
						b.Send ("OnCollisionEnter", new Collision { gameObject = c.gameObject });
		}
		foreach (var b in Live<MonoBehaviour> ()) b.Send ("OnGUI");
		scene.RemoveAll (g => !g);
	}
}

public struct Vector3 {
	public float x, y, z;

	public Vector3 (float x, float y, float z) {
		this.x = x;
		this.y = y;
		this.z = z;
	}

	public static Vector3 forward => new Vector3 (0, 0, 1);
	public float magnitude => MathF.Sqrt (x * x + y * y + z * z);
	public static float Distance (Vector3 a, Vector3 b) => (a - b).magnitude;
	public static Vector3 operator + (Vector3 a, Vector3 b) => new Vector3 (a.x + b.x, a.y + b.y, a.z + b.z);
	public static Vector3 operator - (Vector3 a, Vector3 b) => new Vector3 (a.x - b.x, a.y - b.y, a.z - b.z);
	public static Vector3 operator * (Vector3 a, float f) => new Vector3 (a.x * f, a.y * f, a.z * f);
	public override string ToString () => $"({x:F2}, {y:F2}, {z:F2})";
}

public struct Quaternion {
	const float Deg = MathF.PI / 180;
	N.Quaternion q;

	// Unity's order: z, then x, then y.
	public static Quaternion Euler (Vector3 e) =>
		new Quaternion { q = N.Quaternion.CreateFromYawPitchRoll (e.y * Deg, e.x * Deg, e.z * Deg) };

	public static Quaternion LookRotation (Vector3 f) =>
		Euler (new Vector3 (-MathF.Asin (f.y / f.magnitude) / Deg, MathF.Atan2 (f.x, f.z) / Deg, 0));

	public Vector3 eulerAngles {
		get => new Vector3 (Angle (MathF.Asin (2 * (q.W * q.X - q.Y * q.Z))),
			Angle (MathF.Atan2 (2 * (q.X * q.Z + q.W * q.Y), 1 - 2 * (q.X * q.X + q.Y * q.Y))),
			Angle (MathF.Atan2 (2 * (q.X * q.Y + q.W * q.Z), 1 - 2 * (q.X * q.X + q.Z * q.Z))));
		set => this = Euler (value);
	}

	static float Angle (float radians) => (radians / Deg + 360) % 360;

	public static Vector3 operator * (Quaternion r, Vector3 v) {
		var t = N.Vector3.Transform (new N.Vector3 (v.x, v.y, v.z), r.q);
		return new Vector3 (t.X, t.Y, t.Z);
	}
}

public static class Input {
	// What the host holds this frame, keys under their KeyCode name.
	public static Dictionary<string, float> held = new ();
	/// <summary>
	/// The raw held value comes back with no smoothing, unlike Unity, where key-driven axes ramp
	/// toward their target.
	/// </summary>
	public static float GetAxis (string axisName) => held.GetValueOrDefault (axisName);
	public static float GetAxisRaw (string axisName) => GetAxis (axisName);
	public static bool GetKey (KeyCode key) => GetAxis (key.ToString ()) != 0;
}

public enum KeyCode { R }

public enum CursorLockMode { None, Locked }

public static class Cursor {
	public static CursorLockMode lockState;
}

public static class Time {
	/// <summary>
	/// A fixed step, unlike Unity, where the frame time varies.
	/// </summary>
	public static float deltaTime => 0.02f;
}

public static class Mathf {
	public static float Min (float a, float b) => MathF.Min (a, b);
	public static float Abs (float f) => MathF.Abs (f);
}

public static class Random {
	static System.Random rng = new ();
	public static float value => (float)rng.NextDouble ();
}

public static class Debug {
	public static void Log (object message) => Console.WriteLine (message);
}

public static class Application {
	public static bool isPlaying = true;
	public static void Quit () => isPlaying = false;
}

public static class Screen {
	/// <summary>
	/// A fixed 800 by 600 screen, unlike Unity, which reports the real window size.
	/// </summary>
	public static int width = 800, height = 600;
}

public struct Rect {
	public float x, y, width, height;

	public Rect (float x, float y, float width, float height) {
		this.x = x;
		this.y = y;
		this.width = width;
		this.height = height;
	}

	public override string ToString () => $"(x:{x}, y:{y}, width:{width}, height:{height})";
}

public static class GUI {
	// The renderer's stand-in: one line a texture drawn.
	public static void DrawTexture (Rect position, Texture image) => Console.WriteLine ($"{image.name} {position}");
}

}
