// A stand-in for the Unity engine, not Unity: only what Ralrorio's scripts call, and a plain frame loop (Engine) for a host.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine.SceneManagement;

namespace UnityEngine {
	public class Object {
		/// <summary>
		/// This cast throws for a component here, while Unity also accepts a component and keeps
		/// its whole GameObject.
		/// </summary>
		public static void DontDestroyOnLoad (Object target) { Engine.kept.Add ((GameObject) target); }
		public static T[] FindObjectsOfType<T> () { return Engine.objects.SelectMany (o => o.GetComponents<T> ()).ToArray (); }
	}

	public class GameObject : Object {
		public Transform transform;
		List<Component> components = new List<Component> ();
		public GameObject () { Engine.objects.Add (this); transform = AddComponent<Transform> (); }
		public T AddComponent<T> () where T : Component, new () {
			T component = new T ();
			component.gameObject = this;
			components.Add (component);
			return component;
		}
		public IEnumerable<T> GetComponents<T> () { return components.OfType<T> (); }
		public T GetComponent<T> () { return GetComponents<T> ().FirstOrDefault (); }
	}

	public class Component : Object {
		public GameObject gameObject;
		public Transform transform { get { return gameObject.transform; } }
		public T GetComponent<T> () { return gameObject.GetComponent<T> (); }
	}

	public class MonoBehaviour : Component {}
	public class Collider2D : Component {}
	public class AudioClip {}
	public class AudioSource : Component {
		public bool isPlaying;
		public void Play () { isPlaying = true; }
	}
	public class Animator : Component {
		Dictionary<string, float> floats = new Dictionary<string, float> ();
		public void SetFloat (string name, float value) { floats[name] = value; }
		/// <summary>
		/// A name never set throws KeyNotFoundException here, while Unity returns 0 for an unknown
		/// parameter.
		/// </summary>
		public float GetFloat (string name) { return floats[name]; }
	}
	public class Rigidbody2D : Component {
		public Vector2 velocity, force;
		public bool freezeRotation;
		public void AddForce (Vector2 f) { force += f; }
	}
	public class Transform : Component {
		public Vector3 position, localScale = new Vector3 (1, 1, 1);
		public Quaternion rotation;
	}

	public struct Vector2 {
		public float x, y;
		public Vector2 (float x, float y) { this.x = x; this.y = y; }
		public static readonly Vector2 zero = new Vector2 (), right = new Vector2 (1, 0), up = new Vector2 (0, 1);
		public static Vector2 operator + (Vector2 a, Vector2 b) { return new Vector2 (a.x + b.x, a.y + b.y); }
		public static Vector2 operator * (Vector2 a, float d) { return new Vector2 (a.x * d, a.y * d); }
		public static Vector2 operator / (Vector2 a, float d) { return new Vector2 (a.x / d, a.y / d); }
		public static implicit operator Vector2 (Vector3 v) { return new Vector2 (v.x, v.y); }
		public static implicit operator Vector3 (Vector2 v) { return new Vector3 (v.x, v.y, 0); }
	}
	public struct Vector3 {
		public float x, y, z;
		public Vector3 (float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
		public static readonly Vector3 forward = new Vector3 (0, 0, 1);
	}
	public struct Quaternion {
		public float angle;	// about z: the game is 2D
		/// <summary>
		/// The axis is ignored here and the angle is taken as a turn about z, while Unity builds
		/// the rotation about the given axis.
		/// </summary>
		public static Quaternion AngleAxis (float angle, Vector3 axis) { return new Quaternion { angle = angle }; }
	}
	public struct Rect {
		public Rect (float x, float y, float width, float height) {}
	}
	public static class Mathf {
		public static float Abs (float f) { return Math.Abs (f); }
	}
	public static class Physics2D {
		public static Vector2 gravity;
	}
	public static class Time {
		/// <summary>
		/// This is fixed here, while Unity's deltaTime is the length of the last frame inside
		/// Update.
		/// </summary>
		public const float deltaTime = 0.02f;
	}

	public enum KeyCode { JoystickButton16 }
	public static class Input {
		public static HashSet<string> held = new HashSet<string> (), last = new HashSet<string> ();
		static float Held (string key) { return held.Contains (key) ? 1 : 0; }
		/// <summary>
		/// This gives the raw -1, 0 or 1 at once here, while Unity's keyboard axes ramp toward
		/// these values over several frames.
		/// </summary>
		public static float GetAxis (string axis) { return axis == "Horizontal" ? Held ("right") - Held ("left") : Held ("up") - Held ("down"); }
		public static bool GetKeyDown (string key) { return held.Contains (key) && !last.Contains (key); }
		public static bool GetKeyDown (KeyCode key) { return GetKeyDown (key.ToString ()); }
		public static bool GetKeyUp (string key) { return last.Contains (key) && !held.Contains (key); }
	}

	public class GUIStyle {
		public int fontSize;
	}
	public static class GUI {
		public static List<string> labels = new List<string> ();
		/// <summary>
		/// Nothing is drawn here: the text is only recorded, and the position and style are
		/// ignored.
		/// </summary>
		public static void Label (Rect position, string text) { labels.Add (text); }
		public static void Label (Rect position, string text, GUIStyle style) { labels.Add (text); }
	}

	public static class Application {
		public static void LoadLevel (int index) { SceneManager.LoadScene (index); }
	}

	// The engine's loop: the host calls Reset once, then PlayFrame for each frame.
	public static class Engine {
		internal static List<GameObject> objects = new List<GameObject> ();
		internal static HashSet<GameObject> kept = new HashSet<GameObject> ();
		static HashSet<MonoBehaviour> started = new HashSet<MonoBehaviour> ();
		static HashSet<(Collider2D, Collider2D)> touching = new HashSet<(Collider2D, Collider2D)> ();
		static Action<int> build;

		public static void Reset (Action<int> builder) {
			objects.Clear ();
			kept.Clear ();
			started.Clear ();
			touching.Clear ();
			Input.held.Clear ();
			Input.last.Clear ();
			build = builder;
			SceneManager.LoadScene (0);
		}

		static void Send (Component script, string message, params object[] args) {
			script.GetType ().GetMethod (message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)?.Invoke (script, args);
		}

		static void SendAll (string message) {
			foreach (MonoBehaviour script in Object.FindObjectsOfType<MonoBehaviour> ()) Send (script, message);
		}

		static void Trigger (Collider2D a, Collider2D b, string message) {
			foreach (MonoBehaviour script in a.gameObject.GetComponents<MonoBehaviour> ()) Send (script, message, b);
			foreach (MonoBehaviour script in b.gameObject.GetComponents<MonoBehaviour> ()) Send (script, message, a);
		}

		public static void PlayFrame () {
			GUI.labels.Clear ();
			if (SceneManager.next is int index) {
				objects.RemoveAll (o => !kept.Contains (o));
				SceneManager.next = null;
				SceneManager.active.buildIndex = index;
				build (index);
			}
			MonoBehaviour[] fresh = Object.FindObjectsOfType<MonoBehaviour> ().Where (started.Add).ToArray ();
			foreach (MonoBehaviour script in fresh) Send (script, "Awake");
			foreach (MonoBehaviour script in fresh) Send (script, "Start");
			SendAll ("FixedUpdate");
			foreach (Rigidbody2D body in Object.FindObjectsOfType<Rigidbody2D> ()) {
				body.velocity += body.force * Time.deltaTime;
				body.force = Vector2.zero;
				// No gravity is applied here and Physics2D.gravity is never read, while Unity
				// pulls each body by it.
				body.transform.position = (Vector2) body.transform.position + body.velocity * Time.deltaTime;
			}
			Collider2D[] colliders = Object.FindObjectsOfType<Collider2D> ();
			for (int i = 0; i < colliders.Length; i++) for (int j = i + 1; j < colliders.Length; j++) {
				Collider2D a = colliders[i], b = colliders[j];
				if (a.GetComponent<Rigidbody2D> () == null && b.GetComponent<Rigidbody2D> () == null) continue;
				Vector3 p = a.transform.position, q = b.transform.position;
				bool overlap = Math.Abs (p.x - q.x) < 1 && Math.Abs (p.y - q.y) < 1;
				if (overlap && touching.Add ((a, b))) Trigger (a, b, "OnTriggerEnter2D");
				if (!overlap && touching.Remove ((a, b))) Trigger (a, b, "OnTriggerExit2D");
			}
			SendAll ("Update");
			SendAll ("OnGUI");
			Input.last = new HashSet<string> (Input.held);
		}
	}
}

namespace UnityEngine.SceneManagement {
	public enum LoadSceneMode { Single }
	public struct Scene {
		public int buildIndex;
	}
	public static class SceneManager {
		internal static Scene active;
		internal static int? next;
		public static Scene GetActiveScene () { return active; }
		public static void LoadScene (int index, LoadSceneMode mode = LoadSceneMode.Single) { next = index; }
	}
}
