// Stand-in for Unity's engine (UnityEngine and UnityEngine.Events): not Unity, only the members the
// game's scripts call, and the player's side (Engine) that the example drives: scene objects, the
// engine's calls by name, coroutines on game time, scene loading. Assets are blank placeholders.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		public string name;
		internal bool destroyed;

		// As in Unity, a destroyed object counts as null.
		public static implicit operator bool (Object o) { return !ReferenceEquals (o, null) && !o.destroyed; }
		public static bool operator == (Object a, Object b) { return ReferenceEquals (a, b) || (a is null && !b) || (b is null && !a); }
		public static bool operator != (Object a, Object b) { return !(a == b); }
		public override bool Equals (object o) { return base.Equals (o); }
		public override int GetHashCode () { return base.GetHashCode (); }

		/// <summary>
		/// Destroys at once, unlike Unity, which waits for the frame's end; only a GameObject may
		/// be passed, where Unity also destroys a component.
		/// </summary>
		public static void Destroy (Object o) { Engine.destroy ((GameObject)o); }
		public static void DestroyImmediate (Object o) { Engine.destroy ((GameObject)o); }
		public static void DontDestroyOnLoad (Object o) { ((GameObject)o).kept = true; }
	}

	public class GameObject : Object
	{
		/// <summary>For the example only: an inactive parent hides what it holds.</summary>
		public GameObject parent;
		public Transform transform;
		internal List<Component> components = new List<Component> ();
		internal bool kept;
		bool active = true;

		public GameObject (string name)
		{
			this.name = name;
			Engine.objects.Add (this);
			transform = AddComponent<Transform> ();
		}

		public bool activeSelf { get { return active; } }
		public bool activeInHierarchy { get { return !destroyed && active && (parent == null || parent.activeInHierarchy); } }

		public T AddComponent<T> () where T : Component, new ()
		{
			T component = new T ();
			component.name = name;
			component.gameObject = this;
			components.Add (component);
			if (!Engine.building)
				Engine.wake (this);
			return component;
		}

		public T GetComponent<T> () { return components.OfType<T> ().FirstOrDefault (); }

		public Component GetComponent (Type type) { return components.FirstOrDefault (type.IsInstanceOfType); }

		public void SetActive (bool value)
		{
			if (active == value || destroyed)
				return;
			active = value;
			// Only this object's scripts get OnDisable or OnEnable, while in Unity its children's
			// scripts get them too.
			if (!value)
				Engine.sleep (this);
			else if (!Engine.building)
				Engine.wake (this);
		}

		public static GameObject Find (string name) { return Engine.objects.FirstOrDefault (o => o.name == name && o.activeInHierarchy); }
	}

	public class Component : Object
	{
		public GameObject gameObject;
		public Transform transform { get { return gameObject.transform; } }
		public T GetComponent<T> () { return gameObject.GetComponent<T> (); }
		public Component GetComponent (Type type) { return gameObject.GetComponent (type); }
	}

	public class Behaviour : Component
	{
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool awoken, live, started;

		public void StartCoroutine (IEnumerator routine) { Engine.resume (new Engine.Routine { owner = this, steps = routine }); }
		public static void print (object message) { Console.WriteLine (message); }
	}

	/// <summary>The player's side, for the example: the scene, the engine's calls, frames of game time.</summary>
	public static class Engine
	{
		public static List<GameObject> objects = new List<GameObject> ();
		/// <summary>Builds the named scene's objects; Application.LoadLevel calls it.</summary>
		public static Action<string> sceneLoader;
		internal static double time;
		internal static bool building;
		static List<Routine> waiting = new List<Routine> ();

		internal class Routine
		{
			public MonoBehaviour owner;
			public IEnumerator steps;
			public double due;
		}

		/// <summary>Calls an engine message (Awake, Start, OnMouseDown...) on each live script of the object.</summary>
		public static void Send (GameObject go, string message)
		{
			foreach (MonoBehaviour script in go.components.OfType<MonoBehaviour> ().ToList ())
				if (script.live && !go.destroyed)
					call (script, message);
		}

		static void call (MonoBehaviour script, string message)
		{
			MethodInfo method = script.GetType ().GetMethod (message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, Type.EmptyTypes, null);
			if (method == null)
				return;
			try {
				method.Invoke (script, null);
			} catch (TargetInvocationException e) {
				Report (script.GetType ().Name + "." + message, e.InnerException);
			}
		}

		public static void Report (string where, Exception e)
		{
			Console.WriteLine ("exception in " + where + ": " + e.GetType ().Name + ": " + e.Message);
		}

		internal static void wake (GameObject go)
		{
			foreach (MonoBehaviour script in go.components.OfType<MonoBehaviour> ().ToList ()) {
				if (!go.activeInHierarchy)
					return;
				if (!script.awoken) {
					script.awoken = true;
					call (script, "Awake");
				}
				if (!script.live && go.activeInHierarchy) {
					script.live = true;
					call (script, "OnEnable");
				}
			}
		}

		internal static void sleep (GameObject go)
		{
			foreach (MonoBehaviour script in go.components.OfType<MonoBehaviour> ().ToList ())
				if (script.live) {
					script.live = false;
					call (script, "OnDisable");
				}
		}

		internal static void destroy (GameObject go)
		{
			if (!go)
				return;
			sleep (go);
			go.destroyed = true;
			foreach (Component component in go.components)
				component.destroyed = true;
			objects.Remove (go);
		}

		/// <summary>Awake and OnEnable for a scene just built, then its Start calls.</summary>
		public static void Wake ()
		{
			foreach (GameObject go in objects.ToList ())
				wake (go);
			start ();
		}

		static void start ()
		{
			foreach (GameObject go in objects.ToList ())
				foreach (MonoBehaviour script in go.components.OfType<MonoBehaviour> ().ToList ())
					if (script.live && !script.started && go.activeInHierarchy) {
						script.started = true;
						call (script, "Start");
					}
		}

		/// <summary>One frame: Start where due, Update, then the coroutines whose wait is over.</summary>
		public static void Frame (double seconds)
		{
			time += seconds;
			start ();
			foreach (GameObject go in objects.ToList ())
				if (go.activeInHierarchy)
					Send (go, "Update");
			List<Routine> due = waiting.Where (r => r.due <= time + 1e-6).ToList ();
			waiting.RemoveAll (due.Contains);
			foreach (Routine routine in due)
				if (routine.owner.gameObject.activeInHierarchy)
					resume (routine);
		}

		internal static void resume (Routine routine)
		{
			try {
				if (!routine.steps.MoveNext ())
					return;
			} catch (Exception e) {
				Report (routine.owner.GetType ().Name + " coroutine", e);
				return;
			}
			WaitForSeconds wait = routine.steps.Current as WaitForSeconds;
			// Any yield but WaitForSeconds resumes next frame, while Unity waits out a yielded
			// coroutine.
			routine.due = time + (wait != null ? wait.seconds : 0.001);
			waiting.Add (routine);
		}
	}

	public class Transform : Component
	{
		public Vector3 position;
		/// <summary>
		/// Here localPosition is the world position, unlike Unity, where it is relative to the
		/// parent.
		/// </summary>
		public Vector3 localPosition { get { return position; } set { position = value; } }
		public Vector3 localScale = new Vector3 (1, 1, 1);
	}

	public class RectTransform : Component
	{
		public Rect rect;
	}

	public struct Rect
	{
		public float width, height;
		public Rect (float width, float height) { this.width = width; this.height = height; }
	}

	public struct Vector2
	{
		public float x, y;
		public Vector2 (float x, float y) { this.x = x; this.y = y; }
		public static implicit operator Vector2 (Vector3 v) { return new Vector2 (v.x, v.y); }
		public static float Distance (Vector2 a, Vector2 b) { return (float)Math.Sqrt ((a.x - b.x) * (a.x - b.x) + (a.y - b.y) * (a.y - b.y)); }
	}

	public struct Vector3
	{
		public float x, y, z;
		public Vector3 (float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
	}

	public class Sprite : Object
	{
	}

	public class AudioClip : Object
	{
		public float length;
	}

	public static class Resources
	{
		/// <summary>A blank placeholder asset named by its path; a clip lasts one second.</summary>
		public static Object Load (string path, Type type)
		{
			// This always gives a new blank asset, unlike Unity, which returns null when no asset
			// lies at the path.
			Object asset = (Object)Activator.CreateInstance (type);
			asset.name = path;
			if (asset is AudioClip clip)
				clip.length = 1;
			return asset;
		}

		public static T Load<T> (string path) where T : Object { return (T)Load (path, typeof(T)); }
	}

	public class AudioSource : Behaviour
	{
		public AudioClip clip;
		public float volume = 1;
		/// <summary>
		/// Settable, unlike Unity's read-only isPlaying; Play leaves it true instead of only until
		/// the clip ends.
		/// </summary>
		public bool isPlaying;

		public void Play ()
		{
			isPlaying = true;
			Console.WriteLine ("audio " + name + ": " + (clip ? clip.name : "(none)"));
		}

		public void Stop () { isPlaying = false; }
	}

	public class Animator : Behaviour
	{
		public void Play (string state) { Console.WriteLine ("anim " + name + ": " + state); }
	}

	public class Camera : Behaviour
	{
		public float orthographicSize = 5;

		/// <summary>
		/// Any active Camera counts, where Unity takes the first enabled camera tagged MainCamera.
		/// </summary>
		public static Camera main { get { return Engine.objects.Where (o => o.activeInHierarchy).Select (o => o.GetComponent<Camera> ()).FirstOrDefault (c => c != null); } }

		public Vector3 ScreenToWorldPoint (Vector3 point)
		{
			float unit = orthographicSize * 2 / Screen.height;
			return new Vector3 (transform.position.x + (point.x - Screen.width / 2f) * unit, transform.position.y + (point.y - Screen.height / 2f) * unit, point.z);
		}
	}

	public class SpriteRenderer : Component
	{
		public Sprite sprite;
		public int sortingOrder;
	}

	public class BoxCollider2D : Behaviour
	{
		public Vector2 size;
	}

	public class GUIText : Behaviour
	{
		public string text;
	}

	public static class Random
	{
		static System.Random generator = new System.Random ();
		public static int seed { set { generator = new System.Random (value); } }
		public static float value { get { return (float)generator.NextDouble (); } }
		public static int Range (int min, int max) { return generator.Next (min, max); }
	}

	public class WaitForSeconds
	{
		internal float seconds;
		public WaitForSeconds (float seconds) { this.seconds = seconds; }
	}

	public static class Debug
	{
		public static void Log (object message) { Console.WriteLine (message); }
	}

	public static class Screen
	{
		public static int width = 1024;
		public static int height = 768;
	}

	public static class Input
	{
		/// <summary>
		/// A settable field so the player can place the pointer; Unity's is read-only.
		/// </summary>
		public static Vector3 mousePosition;
	}

	public static class WWW
	{
		public static string EscapeURL (string s) { return Uri.EscapeDataString (s).Replace ("%20", "+"); }
	}

	public static class Application
	{
		public static string version = "1.0";

		/// <summary>Clears the scene but for DontDestroyOnLoad objects and builds the named one.</summary>
		public static void LoadLevel (string name)
		{
			Console.WriteLine ("scene " + name);
			foreach (GameObject go in Engine.objects.ToList ())
				if (!go.kept)
					Engine.destroy (go);
			// The scene is replaced and woken within this call, so code after LoadLevel runs in
			// the new scene; Unity finishes loading in the next frame.
			Engine.building = true;
			try {
				Engine.sceneLoader?.Invoke (name);
			} finally {
				Engine.building = false;
			}
			Engine.Wake ();
		}

		public static void OpenURL (string url) { Console.WriteLine ("url " + url); }
	}
}

namespace UnityEngine.Events
{
	public delegate void UnityAction ();

	public class UnityEvent
	{
		List<UnityAction> calls = new List<UnityAction> ();
		public void AddListener (UnityAction call) { calls.Add (call); }
		public void RemoveAllListeners () { calls.Clear (); }
		public void Invoke () { foreach (UnityAction call in calls.ToList ()) call (); }
	}
}
