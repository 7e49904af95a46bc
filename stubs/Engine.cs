// Stand-in for the Unity engine's player loop, not the real engine: it runs the scripts' frames
// (Start, Update, OnGUI), loads the scenes that the start registers, moves rigidbodies, sends the
// trigger and collision messages of overlapping colliders, and takes the start's key presses.
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine {

	public static class Engine {
		internal static readonly List<GameObject> scene = new List<GameObject> ();
		internal static readonly HashSet<GameObject> kept = new HashSet<GameObject> ();
		internal static readonly HashSet<GameObject> destroyed = new HashSet<GameObject> ();
		internal static readonly HashSet<KeyCode> keysDown = new HashSet<KeyCode> ();
		internal static readonly HashSet<KeyCode> keysUp = new HashSet<KeyCode> ();
		static readonly HashSet<KeyCode> nextDown = new HashSet<KeyCode> ();
		static readonly HashSet<KeyCode> nextUp = new HashSet<KeyCode> ();
		static readonly Dictionary<string, System.Action> builders = new Dictionary<string, System.Action> ();
		static HashSet<(Collider2D, Collider2D)> touching = new HashSet<(Collider2D, Collider2D)> ();
		internal static string pendingScene;

		/// <summary>
		/// The GUI labels drawn in the last frame.
		/// </summary>
		public static readonly List<string> labels = new List<string> ();

		public static string sceneName { get; private set; }

		/// <summary>
		/// Set by Application.Quit; the start ends its run.
		/// </summary>
		public static bool quit { get; internal set; }

		public static IEnumerable<GameObject> activeObjects {
			get { return scene.FindAll (gameObject => gameObject.activeInHierarchy); }
		}

		internal static void Log (string line) {
			System.Console.Error.WriteLine (line);
		}

		public static void RegisterScene (string name, System.Action builder) {
			builders [name] = builder;
		}

		/// <summary>
		/// Every object not passed to DontDestroyOnLoad goes, then the scene's builder runs.
		/// </summary>
		public static void LoadScene (string name) {
			scene.RemoveAll (gameObject => !IsKept (gameObject));
			destroyed.Clear ();
			sceneName = name;
			builders [name] ();
		}

		static bool IsKept (GameObject gameObject) {
			return kept.Contains (gameObject) || (gameObject.transform.parent != null && IsKept (gameObject.transform.parent.gameObject));
		}

		/// <summary>
		/// Takes the object and its children out of the running scene, to be copied by Instantiate.
		/// </summary>
		public static GameObject Prefab (GameObject gameObject) {
			scene.Remove (gameObject);
			foreach (Transform child in gameObject.transform.children) {
				Prefab (child.gameObject);
			}
			return gameObject;
		}

		internal static GameObject Copy (GameObject original, Transform parent) {
			GameObject copy = new GameObject (parent == null ? original.name + "(Clone)" : original.name);
			copy.tag = original.tag;
			copy.SetActive (original.activeSelf);
			copy.transform.parent = parent;
			copy.transform.localPosition = original.transform.localPosition;
			copy.transform.eulerAngles = original.transform.eulerAngles;
			foreach (Component component in original.components) {
				if (!(component is Transform)) {
					Component clone = (Component)component.Clone ();
					clone.gameObject = copy;
					if (clone is MonoBehaviour) {
						((MonoBehaviour)clone).started = false;
					}
					copy.components.Add (clone);
				}
			}
			foreach (Transform child in original.transform.children) {
				Copy (child.gameObject, copy.transform);
			}
			return copy;
		}

		/// <summary>
		/// The key goes down (or up) in the next frame.
		/// </summary>
		public static void Press (KeyCode key) {
			nextDown.Add (key);
		}

		public static void Release (KeyCode key) {
			nextUp.Add (key);
		}

		/// <summary>
		/// Clears the scene, the saved settings in memory, the sign-in and the frame state.
		/// </summary>
		public static void Reset () {
			scene.Clear ();
			kept.Clear ();
			destroyed.Clear ();
			touching.Clear ();
			labels.Clear ();
			keysDown.Clear ();
			keysUp.Clear ();
			nextDown.Clear ();
			nextUp.Clear ();
			pendingScene = null;
			sceneName = null;
			quit = false;
			Time.timeScale = 1;
			PlayerPrefs.Forget ();
			Social.localUser = new LocalUser ();
		}

		/// <summary>
		/// One frame. Objects made during it begin in the next one; input, a tap of the start, runs
		/// after the Starts as the engine's own event handling would.
		/// </summary>
		public static void Step (System.Action input = null) {
			keysDown.UnionWith (nextDown);
			keysUp.UnionWith (nextUp);
			nextDown.Clear ();
			nextUp.Clear ();
			GameObject[] frame = scene.ToArray ();

			foreach (MonoBehaviour script in Scripts (frame)) {
				if (!script.started) {
					script.started = true;
					Call (script, "Start");
				}
			}
			if (input != null) {
				Run (input);
			}
			foreach (MonoBehaviour script in Scripts (frame)) {
				if (script.started) {
					Call (script, "Update");
				}
			}
			Physics (frame);
			labels.Clear ();
			foreach (MonoBehaviour script in Scripts (frame)) {
				if (script.started) {
					Call (script, "OnGUI");
				}
			}

			foreach (GameObject gameObject in destroyed) {
				gameObject.transform.parent = null;
				Prefab (gameObject);
			}
			destroyed.Clear ();
			if (pendingScene != null) {
				string name = pendingScene;
				pendingScene = null;
				LoadScene (name);
			}
			keysDown.Clear ();
			keysUp.Clear ();
		}

		/// <summary>
		/// The enabled scripts of active objects, each looked at when its turn comes.
		/// </summary>
		static IEnumerable<MonoBehaviour> Scripts (GameObject[] frame) {
			foreach (GameObject gameObject in frame) {
				foreach (Component component in gameObject.components.ToArray ()) {
					MonoBehaviour script = component as MonoBehaviour;
					if (script != null && script.enabled && gameObject.activeInHierarchy) {
						yield return script;
					}
				}
			}
		}

		static void Physics (GameObject[] frame) {
			List<Collider2D> colliders = new List<Collider2D> ();
			foreach (GameObject gameObject in frame) {
				if (gameObject.activeInHierarchy) {
					Rigidbody2D body = gameObject.GetComponent<Rigidbody2D> ();
					if (body != null) {
						gameObject.transform.position = gameObject.transform.position + (Vector3)body.velocity * Time.deltaTime;
					}
					foreach (Collider2D collider in gameObject.GetComponents<Collider2D> ()) {
						if (collider.enabled) {
							colliders.Add (collider);
						}
					}
				}
			}

			HashSet<(Collider2D, Collider2D)> now = new HashSet<(Collider2D, Collider2D)> ();
			for (int i = 0; i < colliders.Count; i++) {
				for (int j = i + 1; j < colliders.Count; j++) {
					Collider2D a = colliders [i], b = colliders [j];
					if (a.gameObject == b.gameObject || !Overlap (a, b)) {
						continue;
					}
					now.Add ((a, b));
					bool first = !touching.Contains ((a, b));
					if (a.isTrigger || b.isTrigger) {
						if (first) {
							Send (a.gameObject, "OnTriggerEnter2D", b);
							Send (b.gameObject, "OnTriggerEnter2D", a);
						}
						continue;
					}
					if (first) {
						Send (a.gameObject, "OnCollisionEnter2D", new Collision2D { gameObject = b.gameObject });
						Send (b.gameObject, "OnCollisionEnter2D", new Collision2D { gameObject = a.gameObject });
					}
					Send (a.gameObject, "OnCollisionStay2D", new Collision2D { gameObject = b.gameObject });
					Send (b.gameObject, "OnCollisionStay2D", new Collision2D { gameObject = a.gameObject });
				}
			}
			touching = now;
		}

		static bool Overlap (Collider2D a, Collider2D b) {
			Vector3 distance = a.transform.position - b.transform.position;
			return System.Math.Abs (distance.x) <= a.extents.x + b.extents.x
				&& System.Math.Abs (distance.y) <= a.extents.y + b.extents.y;
		}

		static void Send (GameObject gameObject, string message, object argument) {
			foreach (Component component in gameObject.components.ToArray ()) {
				Call (component, message, argument);
			}
		}

		/// <summary>
		/// Calls the method by name, private ones too, as the engine does; an exception is logged
		/// and the frame goes on.
		/// </summary>
		static void Call (Component component, string method, params object[] arguments) {
			MethodInfo found = component.GetType ().GetMethod (method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			if (found != null) {
				Run (() => found.Invoke (component, arguments));
			}
		}

		static void Run (System.Action action) {
			try {
				action ();
			} catch (TargetInvocationException e) {
				Log (e.InnerException.ToString ());
			}
		}
	}
}
