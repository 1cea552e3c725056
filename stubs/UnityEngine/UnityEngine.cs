// Stand-in for the Unity engine: only what the project's scripts, its example and its tests call.
// A device's screen and speaker are the console; a level load is printed, not performed.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;

namespace UnityEngine {

	public class Object {
		public string name;
		public static bool operator true (Object o) { return o != null; }
		public static bool operator false (Object o) { return o == null; }
	}

	public class GameObject : Object {
		List<Component> components = new List<Component> ();
		public Transform transform;
		public bool activeSelf { get; private set; } = true;

		public GameObject (string name) {
			this.name = name;
			transform = AddComponent<Transform> ();
		}

		/// <summary>
		/// Only the flag changes: unlike Unity, an inactive object's scripts still step and are
		/// still found by the component lookups.
		/// </summary>
		public void SetActive (bool value) { activeSelf = value; }

		// As the engine's serializer does, a script's null public lists and arrays start empty.
		public T AddComponent<T> () where T : Component, new() {
			T component = new T { gameObject = this };
			foreach (FieldInfo field in typeof(T).GetFields ()) {
				if (field.GetValue (component) == null && typeof(IList).IsAssignableFrom (field.FieldType)) {
					field.SetValue (component, field.FieldType.IsArray ? Array.CreateInstance (field.FieldType.GetElementType (), 0) : Activator.CreateInstance (field.FieldType));
				}
			}
			components.Add (component);
			component.Call ("Awake");
			return component;
		}

		public T GetComponent<T> () { return components.OfType<T> ().FirstOrDefault (); }

		public T[] GetComponentsInChildren<T> () {
			return components.OfType<T> ().Concat (transform.children.SelectMany (child => child.gameObject.GetComponentsInChildren<T> ())).ToArray ();
		}

		public void SendMessage (string methodName) {
			foreach (Component component in components) component.Call (methodName);
		}
	}

	public class Component : Object {
		public GameObject gameObject;
		public Transform transform { get { return gameObject.transform; } }

		public T GetComponent<T> () { return gameObject.GetComponent<T> (); }
		/// <summary>
		/// includeInactive is ignored and inactive children are always searched; Unity skips them
		/// when it is false.
		/// </summary>
		public T GetComponentInChildren<T> (bool includeInactive) { return gameObject.GetComponentsInChildren<T> ().FirstOrDefault (); }
		public T[] GetComponentsInChildren<T> (bool includeInactive) { return gameObject.GetComponentsInChildren<T> (); }

		internal object Call (string methodName) {
			MethodInfo method = GetType ().GetMethod (methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			return method == null ? null : method.Invoke (this, null);
		}
	}

	public class Transform : Component {
		internal List<Transform> children = new List<Transform> ();
		public Vector3 localScale = new Vector3 (1, 1, 1);
		public Vector3 eulerAngles;
		public Quaternion rotation {
			get { return new Quaternion (eulerAngles); }
			set { eulerAngles = value.eulerAngles; }
		}

		public void SetParent (Transform parent) { parent.children.Add (this); }
	}

	public class Behaviour : Component {
		public bool enabled = true;
	}

	public class Renderer : Behaviour { }
	public class Collider : Behaviour { }

	public class Camera : Behaviour {
		public static Camera main;
		void Awake () { main = this; }
	}

	public class AudioClip : Object { }

	public class AudioSource : Behaviour {
		public AudioClip clip;
		public bool isPlaying { get; private set; }
		public void Play () { isPlaying = true; Console.WriteLine ("Playing " + clip.name); }
		public void Pause () { isPlaying = false; Console.WriteLine ("Paused"); }
	}

	public class MonoBehaviour : Behaviour {
		bool started;
		float waitUntil;
		Stack<IEnumerator> coroutine = new Stack<IEnumerator> ();

		// One player loop step: Start once, FixedUpdate, then the coroutine that Start returned.
		internal void Step () {
			if (!started) {
				started = true;
				if (Call ("Start") is IEnumerator routine) coroutine.Push (routine);
			}
			Call ("FixedUpdate");
			while (coroutine.Count > 0 && Time.time >= waitUntil) {
				IEnumerator routine = coroutine.Peek ();
				if (!routine.MoveNext ()) {
					coroutine.Pop ();
				} else if (routine.Current is IEnumerator nested) {
					coroutine.Push (nested);
				} else {
					if (routine.Current is WaitForSeconds wait) waitUntil = Time.time + wait.seconds;
					break;
				}
			}
		}
	}

	public static class PlayerLoop {
		public static void Step (params GameObject[] scene) {
			foreach (MonoBehaviour behaviour in scene.SelectMany (root => root.GetComponentsInChildren<MonoBehaviour> ())) behaviour.Step ();
			Time.time += Time.deltaTime;
		}
	}

	public static class Time {
		public const float deltaTime = 0.02f;
		public static float time { get; internal set; }
	}

	public class WaitForSeconds {
		public float seconds;
		public WaitForSeconds (float seconds) { this.seconds = seconds; }
	}

	public class WaitForEndOfFrame { }
	public class AsyncOperation { }

	public record struct Vector2 (float x, float y);

	public record struct Vector3 (float x, float y, float z) {
		public static readonly Vector3 zero;
	}

	public record struct Quaternion (Vector3 eulerAngles);

	public class TextAsset : Object {
		public string text;
	}

	public class Texture2D : Object { }

	public class SerializeField : Attribute { }

	public static class Debug {
		public static void Log (object message) { Console.WriteLine (message); }
	}

	public static class Random {
		static System.Random random = new System.Random ();
		public static float Range (float min, float max) { return min + (float)random.NextDouble () * (max - min); }
	}

	public static class PlayerPrefs {
		static Dictionary<string, string> prefs = new Dictionary<string, string> ();
		public static void SetString (string key, string value) { prefs[key] = value; }
		public static string GetString (string key) { return prefs.TryGetValue (key, out string value) ? value : ""; }
	}

	public static class Resources {
		// Finds Assets/Resources/<path>.<any extension>: an image as a Texture2D, anything else as a TextAsset.
		public static Object Load (string path) {
			string folder = Path.Combine (Application.dataPath, "Resources", Path.GetDirectoryName (path));
			string file = Directory.Exists (folder) ? Directory.GetFiles (folder, Path.GetFileName (path) + ".*").FirstOrDefault () : null;
			if (file == null) return null;
			if (Path.GetExtension (file) is ".png" or ".jpg") return new Texture2D ();
			return new TextAsset { text = File.ReadAllText (file) };
		}
	}

	public static class Application {
		public static string dataPath = Path.GetFullPath ("Assets");
		public static string streamingAssetsPath = Path.Combine (dataPath, "StreamingAssets");
		public static string persistentDataPath = Path.Combine (Environment.GetFolderPath (Environment.SpecialFolder.LocalApplicationData), "CityGuide");

		public static void OpenURL (string url) { Console.WriteLine ("Opening " + url); }

		public static AsyncOperation LoadLevelAsync (string levelName) {
			Console.WriteLine ("Loaded level " + levelName);
			return new AsyncOperation ();
		}
	}

	public class WWW {
		public byte[] bytes = new byte[0];
		public string error;
		// Reads a local path or file:// address; one that can't be read gives no bytes and an error.
		public WWW (string url) {
			// The file is read at construction, so bytes and error are ready at once; Unity's WWW
			// downloads in the background until isDone.
			try {
				bytes = File.ReadAllBytes (url.Replace ("file://", ""));
			} catch (Exception e) { error = e.Message; }
		}
	}
}
