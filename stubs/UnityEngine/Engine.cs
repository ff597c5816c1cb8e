// Stand-in for the engine (Unity 4 API): objects, components and the frame loop that the host
// (example/) drives. Only what the game's scripts call, plus the loop: Awake, Start, Update,
// coroutines, LateUpdate, bodies moved by velocity and drag, a level load at the end of the frame.
// No renderer, no collision detection: the host delivers trigger and collision messages.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		public virtual string name { get; set; }

		public static void DontDestroyOnLoad (Object target)
		{
			((target as Component)?.gameObject ?? (GameObject)target).kept = true;
		}

		// For the host: the components of type T on active objects.
		public static T[] FindObjectsOfType<T> () where T : Component
		{
			return Application.scene.Where (g => g.activeInHierarchy).SelectMany (g => g.components.OfType<T> ()).ToArray ();
		}
	}

	public class GameObject : Object
	{
		/// <summary>
		/// Any string is accepted here, unlike Unity, which throws when a tag not defined in the
		/// project is assigned.
		/// </summary>
		public string tag = "Untagged";
		public bool activeSelf { get; private set; } = true;
		internal bool kept;
		internal readonly List<Component> components = new List<Component> ();

		public GameObject (string name)
		{
			this.name = name;
			transform = AddComponent<Transform> ();
			Application.scene.Add (this);
		}

		public Transform transform { get; }
		public Rigidbody2D rigidbody2D => GetComponent<Rigidbody2D> ();
		public bool activeInHierarchy => activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);

		public void SetActive (bool value)
		{
			activeSelf = value;
			if (value) Application.Wake ();
		}

		public T GetComponent<T> () where T : Component => components.OfType<T> ().FirstOrDefault ();

		public T AddComponent<T> () where T : Component, new ()
		{
			T component = new T { gameObject = this };
			components.Add (component);
			Application.Wake ();
			return component;
		}

		public static GameObject Find (string name) => Application.scene.FirstOrDefault (g => g.activeInHierarchy && g.name == name);

		public static GameObject[] FindGameObjectsWithTag (string tag) => Application.scene.Where (g => g.activeInHierarchy && g.tag == tag).ToArray ();

		// For the host: delivers an engine message to every script on this object.
		public void SendMessage (string methodName, object value)
		{
			foreach (MonoBehaviour script in components.OfType<MonoBehaviour> ().ToList ()) script.Send (methodName, value);
		}
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }
		public Transform transform => gameObject.transform;
		public override string name { get => gameObject.name; set => gameObject.name = value; }
		public string tag { get => gameObject.tag; set => gameObject.tag = value; }
		public AudioSource audio => GetComponent<AudioSource> ();
		public Rigidbody2D rigidbody2D => GetComponent<Rigidbody2D> ();
		public Collider2D collider2D => GetComponent<Collider2D> ();
		public Camera camera => GetComponent<Camera> ();

		public T GetComponent<T> () where T : Component => gameObject.GetComponent<T> ();
	}

	public class Behaviour : Component
	{
	}

	public class Transform : Component
	{
		/// <summary>
		/// This is a plain world position, so moving a parent leaves its children where they are,
		/// unlike Unity, where children follow their parent.
		/// </summary>
		public Vector3 position;
		public Quaternion rotation;
		public Vector3 localScale = new Vector3 (1, 1, 1);
		public Transform parent;
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool awake, started;
		readonly List<Routine> routines = new List<Routine> ();

		class Routine
		{
			public string name;
			public IEnumerator body;
			public float resumeAt;
		}

		public void StartCoroutine (string methodName)
		{
			Step (new Routine { name = methodName, body = (IEnumerator)Method (methodName).Invoke (this, BindingFlags.DoNotWrapExceptions, null, null, null) });
		}

		public void StopCoroutine (string methodName)
		{
			routines.RemoveAll (r => r.name == methodName);
		}

		void Step (Routine routine)
		{
			routines.Remove (routine);
			if (routine.body.MoveNext ()) {
				routine.resumeAt = Application.clock + ((routine.body.Current as WaitForSeconds)?.seconds ?? 0);
				routines.Add (routine);
			}
		}

		// Runs the coroutines that are due; those of an inactive object stop.
		internal void Resume ()
		{
			if (!gameObject.activeInHierarchy) routines.Clear ();
			foreach (Routine routine in routines.Where (r => r.resumeAt <= Application.clock).ToList ()) if (routines.Contains (routine)) Step (routine);
		}

		MethodInfo Method (string name) => GetType ().GetMethod (name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);

		internal void Send (string message, params object[] args)
		{
			MethodInfo method = Method (message);
			if (method != null && method.GetParameters ().Length == args.Length) method.Invoke (this, BindingFlags.DoNotWrapExceptions, null, args, null);
		}
	}

	public class WaitForSeconds
	{
		internal readonly float seconds;

		public WaitForSeconds (float seconds)
		{
			this.seconds = seconds;
		}
	}

	public static class Time
	{
		public static float deltaTime { get; internal set; }
	}

	public static class Application
	{
		// The host registers how each level is built.
		public static readonly Dictionary<int, Action> levels = new Dictionary<int, Action> ();
		public static int loadedLevel { get; private set; }
		internal static readonly List<GameObject> scene = new List<GameObject> ();
		internal static float clock;
		static int levelToLoad = -1;

		public static void LoadLevel (int index)
		{
			levelToLoad = index;
		}

		// Awake for the scripts of active objects that have not had it.
		internal static void Wake ()
		{
			foreach (MonoBehaviour script in Scripts ().Where (s => !s.awake && s.gameObject.activeInHierarchy)) {
				script.awake = true;
				script.Send ("Awake");
			}
		}

		static List<MonoBehaviour> Scripts () => scene.SelectMany (g => g.components.OfType<MonoBehaviour> ()).ToList ();

		// For the host: one frame of deltaTime seconds.
		public static void Frame (float deltaTime)
		{
			Time.deltaTime = deltaTime;
			clock += deltaTime;
			List<MonoBehaviour> scripts = Scripts ();
			foreach (MonoBehaviour script in scripts) {
				if (!script.started && script.gameObject.activeInHierarchy) {
					script.started = true;
					script.Send ("Start");
				}
			}
			Each (scripts, "Update");
			foreach (MonoBehaviour script in scripts) script.Resume ();
			Each (scripts, "LateUpdate");
			foreach (Rigidbody2D body in Object.FindObjectsOfType<Rigidbody2D> ()) {
				body.velocity = body.velocity * (1 / (1 + body.drag * deltaTime));
				body.transform.position += (Vector3)(body.velocity * deltaTime);
			}
			// Each touch lasts exactly one frame here, while Unity reports a touch in every frame
			// until it ends.
			Input.touches.Clear ();
			Input.keysDown.Clear ();
			if (levelToLoad >= 0) {
				loadedLevel = levelToLoad;
				levelToLoad = -1;
				scene.RemoveAll (g => !Kept (g));
				levels[loadedLevel] ();
			}
		}

		static bool Kept (GameObject g) => g.kept || (g.transform.parent != null && Kept (g.transform.parent.gameObject));

		static void Each (List<MonoBehaviour> scripts, string message)
		{
			foreach (MonoBehaviour script in scripts) {
				if (script.started && script.gameObject.activeInHierarchy) script.Send (message);
			}
		}
	}

	public static class Input
	{
		// The host sets the touches and keys of the next frame; the frame clears them.
		public static readonly List<Touch> touches = new List<Touch> ();
		public static readonly HashSet<KeyCode> keysDown = new HashSet<KeyCode> ();
		public static int touchCount => touches.Count;

		public static Touch GetTouch (int index) => touches[index];

		public static bool GetKeyDown (KeyCode key) => keysDown.Contains (key);
	}

	public enum KeyCode { Escape }

	public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }

	public struct Touch
	{
		public TouchPhase phase;
		public Vector2 position, deltaPosition;
		public int fingerId;
	}

	public static class Debug
	{
		public static void Log (object message)
		{
			Console.WriteLine (message);
		}
	}

	public class RequireComponent : Attribute
	{
		public RequireComponent (Type type) { }
	}

	public class ExecuteInEditMode : Attribute { }

	public class AddComponentMenu : Attribute
	{
		public AddComponentMenu (string menuName) { }
	}

	public class HideInInspector : Attribute { }
}
