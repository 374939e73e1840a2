// Stand-in for the Unity player: the frame loop, level loading, Time, Input, Application,
// PlayerPrefs and Resources. Engine is the host's own small API: it registers the levels (each
// built in code), loads them and steps the frames.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;

namespace UnityEngine {

	public static class Engine {

		internal static List<GameObject> objects = new List<GameObject> ();

		internal static List<Object> destroys = new List<Object> ();

		internal static double now;

		static long frame;

		static List<KeyValuePair<string, Action>> levels = new List<KeyValuePair<string, Action>> ();

		internal static string loadedLevelName;

		internal static int pendingLevel = -1;

		static HashSet<(Collider, Collider)> touching = new HashSet<(Collider, Collider)> ();

		public static IReadOnlyList<GameObject> Objects {
			get { return objects; }
		}

		// Registers a level under its index; registering a name again replaces its builder.
		public static void Register (string name, Action build) {
			int i = levels.FindIndex (l => l.Key == name);
			if (i < 0) {
				levels.Add (new KeyValuePair<string, Action> (name, build));
			} else {
				levels[i] = new KeyValuePair<string, Action> (name, build);
			}
		}

		internal static int LevelIndex (string name) {
			return levels.FindIndex (l => l.Key == name);
		}

		public static void Load (int index) {
			foreach (GameObject o in objects) {
				o.destroyed = true;
			}
			objects.Clear ();
			destroys.Clear ();
			touching.Clear ();
			pendingLevel = -1;
			loadedLevelName = levels[index].Key;
			levels[index].Value ();
		}

		public static void Run (float seconds) {
			for (int i = 0; i < Math.Round (seconds / Time.deltaTime); i++) {
				Step ();
			}
		}

		// One frame: Start, Update, coroutines, triggers, destroys, then a pending level load.
		public static void Step () {
			frame++;
			now = frame * (double)Time.deltaTime;
			GameObject[] live = objects.ToArray ();
			foreach (MonoBehaviour b in Scripts (live)) {
				if (b.enabled && !b.started) {
					b.started = true;
					Call (b, "Start");
				}
			}
			foreach (MonoBehaviour b in Scripts (live)) {
				if (b.enabled && b.started) {
					Call (b, "Update");
				}
			}
			foreach (MonoBehaviour b in Scripts (live)) {
				foreach (KeyValuePair<double, IEnumerator> r in b.routines.ToArray ()) {
					if (r.Key <= now + 1e-6 && b.gameObject.activeInHierarchy && b.routines.Remove (r)) {
						Guard (() => b.Resume (r.Value));
					}
				}
			}
			Triggers ();
			foreach (Object o in destroys.ToArray ()) {
				if (o is GameObject g) {
					Remove (g);
				}
			}
			destroys.Clear ();
			Input.phase = 0;
			if (pendingLevel >= 0) {
				Load (pendingLevel);
			}
		}

		// Scripts on active objects; a script on an inactive or destroyed object loses its coroutines.
		static IEnumerable<MonoBehaviour> Scripts (GameObject[] live) {
			foreach (GameObject o in live) {
				bool active = o.activeInHierarchy;
				foreach (Component c in o.components.ToArray ()) {
					if (c is MonoBehaviour b) {
						if (active) {
							yield return b;
						} else {
							b.routines.Clear ();
						}
					}
				}
			}
		}

		static void Remove (GameObject g) {
			g.destroyed = true;
			objects.Remove (g);
			g.transform.Attach (null);
			foreach (Transform child in g.transform.children.ToArray ()) {
				Remove (child.gameObject);
			}
		}

		// Each pair of enabled colliders on active objects whose boxes overlap.
		static void Triggers () {
			List<Collider> colliders = new List<Collider> ();
			foreach (GameObject o in objects) {
				colliders.AddRange (o.components.OfType<Collider> ());
			}
			HashSet<(Collider, Collider)> still = new HashSet<(Collider, Collider)> ();
			for (int i = 0; i < colliders.Count; i++) {
				for (int j = i + 1; j < colliders.Count; j++) {
					Collider a = colliders[i], b = colliders[j];
					if (a.Live && b.Live && a.Overlaps (b)) {
						string message = touching.Contains ((a, b)) ? "OnTriggerStay" : "OnTriggerEnter";
						still.Add ((a, b));
						Send (a.gameObject, message, b);
						Send (b.gameObject, message, a);
					}
				}
			}
			touching = still;
		}

		static void Send (GameObject o, string message, Collider other) {
			foreach (Component c in o.components.ToArray ()) {
				Call (c, message, other);
			}
		}

		static void Call (Component c, string name, params object[] args) {
			MethodInfo m = MonoBehaviour.Method (c.GetType (), name);
			if (m != null) {
				Guard (() => m.Invoke (c, args));
			}
		}

		// An exception from a script is printed, as the console would, and the frame goes on.
		static void Guard (Action action) {
			try {
				action ();
			} catch (Exception e) {
				Console.Error.WriteLine (e is TargetInvocationException && e.InnerException != null ? e.InnerException : e);
			}
		}
	}

	public static class Time {

		public static float time {
			get { return (float)Engine.now; }
		}

		public static float deltaTime {
			get { return 0.02f; }
		}
	}

	public static class Application {

		public static string loadedLevelName {
			get { return Engine.loadedLevelName; }
		}

		public static string dataPath {
			get { return Path.TrimEndingDirectorySeparator (AppContext.BaseDirectory); }
		}

		public static void LoadLevel (int index) {
			Engine.pendingLevel = index;
		}

		public static void LoadLevel (string name) {
			Engine.pendingLevel = Engine.LevelIndex (name);
		}
	}

	// The host sets the mouse for one frame.
	public static class Input {

		public static Vector3 mousePosition;

		// 1 pressed, 2 held, 3 released.
		internal static int phase;

		public static void SetMouse (Vector3 position, int buttonPhase) {
			mousePosition = position;
			phase = buttonPhase;
		}

		public static bool GetMouseButtonDown (int button) {
			return button == 0 && phase == 1;
		}

		public static bool GetMouseButton (int button) {
			return button == 0 && phase == 2;
		}

		public static bool GetMouseButtonUp (int button) {
			return button == 0 && phase == 3;
		}
	}

	// Kept in a text file in the output folder, one "key value" a line.
	public static class PlayerPrefs {

		static string file = Path.Combine (AppContext.BaseDirectory, "PlayerPrefs.txt");

		static Dictionary<string, int> values;

		static Dictionary<string, int> Values {
			get {
				if (values == null) {
					values = File.Exists (file) ? File.ReadAllLines (file).Select (l => l.Split (' ')).ToDictionary (p => p[0], p => int.Parse (p[1])) : new Dictionary<string, int> ();
				}
				return values;
			}
		}

		public static int GetInt (string key) {
			return Values.TryGetValue (key, out int value) ? value : 0;
		}

		public static void SetInt (string key, int value) {
			Values[key] = value;
			Save ();
		}

		public static void DeleteAll () {
			Values.Clear ();
			Save ();
		}

		static void Save () {
			File.WriteAllLines (file, values.Select (p => p.Key + " " + p.Value));
		}
	}

	// Reads Resources/name.* in the output folder: .xml or .txt as a TextAsset, .png as a Texture2D.
	public static class Resources {

		public static Object Load (string path) {
			return Load (path, typeof(Object));
		}

		public static Object Load (string path, Type systemTypeInstance) {
			foreach (string file in Directory.GetFiles (Path.Combine (AppContext.BaseDirectory, "Resources"), path + ".*")) {
				Object asset = Path.GetExtension (file) == ".png" ? new Texture2D () : new TextAsset (File.ReadAllText (file));
				asset.name = path;
				if (systemTypeInstance.IsInstanceOfType (asset)) {
					return asset;
				}
			}
			return null;
		}
	}
}
