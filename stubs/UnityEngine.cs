// Stand-in for the Unity engine (UnityEngine, UnityEngine.UI, UnityEngine.SceneManagement): a plain
// replacement with only the members that the scripts in src/ call and the start needs, so that the
// scripts run outside Unity. The player loop that drives them is in Engine.cs. Not the real engine.
using System.Collections.Generic;
using System.IO;

namespace UnityEngine {

	public class Object {
		public string name;

		internal Object Clone () {
			return (Object)MemberwiseClone ();
		}

		/// <summary>
		/// Copies a GameObject with its children and components into the running scene.
		/// </summary>
		public static T Instantiate<T> (T original, Vector3 position, Quaternion rotation) where T : Object {
			GameObject copy = Engine.Copy ((GameObject)(Object)original, null);
			copy.transform.position = position;
			return copy as T;
		}

		public static void Destroy (Object obj) {
			Engine.destroyed.Add ((GameObject)obj);
		}

		public static void DontDestroyOnLoad (Object target) {
			Engine.kept.Add ((GameObject)target);
		}
	}

	public sealed class GameObject : Object {
		public string tag = "Untagged";
		public readonly Transform transform;
		internal readonly List<Component> components = new List<Component> ();
		bool active = true;

		public GameObject (string name) {
			this.name = name;
			transform = AddComponent<Transform> ();
			Engine.scene.Add (this);
		}

		public bool activeSelf { get { return active; } }

		public bool activeInHierarchy {
			get { return active && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
		}

		public void SetActive (bool value) {
			active = value;
		}

		/// <summary>
		/// Finds active objects of the running scene only.
		/// </summary>
		public static GameObject Find (string name) {
			return Engine.scene.Find (gameObject => gameObject.name == name && gameObject.activeInHierarchy);
		}

		public T GetComponent<T> () where T : Component {
			return (T)components.Find (component => component is T);
		}

		public T[] GetComponents<T> () where T : Component {
			return components.FindAll (component => component is T).ConvertAll (component => (T)component).ToArray ();
		}

		public T AddComponent<T> () where T : Component, new() {
			T component = new T ();
			component.gameObject = this;
			components.Add (component);
			return component;
		}
	}

	public class Component : Object {
		public GameObject gameObject { get; internal set; }

		public Transform transform { get { return gameObject.transform; } }

		public string tag { get { return gameObject.tag; } }

		public T GetComponent<T> () where T : Component {
			return gameObject.GetComponent<T> ();
		}

		/// <summary>
		/// Looks on its own object first, then on its children, depth first.
		/// </summary>
		public T GetComponentInChildren<T> () where T : Component {
			T found = GetComponent<T> ();
			for (int i = 0; found == null && i < transform.childCount; i++) {
				found = transform.GetChild (i).GetComponentInChildren<T> ();
			}
			return found;
		}
	}

	public class Behaviour : Component {
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour {
		internal bool started;
	}

	public class Transform : Component {
		public Vector3 localPosition;
		public Vector3 eulerAngles;
		internal readonly List<Transform> children = new List<Transform> ();
		Transform parentTransform;

		public Transform parent {
			get { return parentTransform; }
			set {
				if (parentTransform != null) {
					parentTransform.children.Remove (this);
				}
				parentTransform = value;
				if (value != null) {
					value.children.Add (this);
				}
			}
		}

		/// <summary>
		/// A child follows its parent: its position is the parent's position plus localPosition.
		/// </summary>
		public Vector3 position {
			get { return parent == null ? localPosition : parent.position + localPosition; }
			set { localPosition = parent == null ? value : value - parent.position; }
		}

		public int childCount { get { return children.Count; } }

		public Transform GetChild (int index) {
			return children [index];
		}

		public void Translate (Vector3 translation) {
			position = position + translation;
		}

		public void Rotate (Vector3 eulers) {
			eulerAngles = eulerAngles + eulers;
		}
	}

	public struct Vector2 {
		public float x;
		public float y;

		public Vector2 (float x, float y) {
			this.x = x;
			this.y = y;
		}
	}

	public struct Vector3 {
		public float x;
		public float y;
		public float z;

		public Vector3 (float x, float y, float z) {
			this.x = x;
			this.y = y;
			this.z = z;
		}

		public static implicit operator Vector3 (Vector2 v) {
			return new Vector3 (v.x, v.y, 0);
		}

		public static implicit operator Vector2 (Vector3 v) {
			return new Vector2 (v.x, v.y);
		}

		public static Vector3 operator + (Vector3 a, Vector3 b) {
			return new Vector3 (a.x + b.x, a.y + b.y, a.z + b.z);
		}

		public static Vector3 operator - (Vector3 a, Vector3 b) {
			return new Vector3 (a.x - b.x, a.y - b.y, a.z - b.z);
		}

		public static Vector3 operator * (Vector3 a, float d) {
			return new Vector3 (a.x * d, a.y * d, a.z * d);
		}
	}

	public struct Quaternion {
		public static Quaternion identity { get { return new Quaternion (); } }
	}

	public struct Color {
		public float r;
		public float g;
		public float b;
		public float a;

		public Color (float r, float g, float b, float a) {
			this.r = r;
			this.g = g;
			this.b = b;
			this.a = a;
		}
	}

	public struct Rect {
		public float x;
		public float y;
		public float width;
		public float height;

		public Rect (float x, float y, float width, float height) {
			this.x = x;
			this.y = y;
			this.width = width;
			this.height = height;
		}
	}

	public static class Random {
		static readonly System.Random random = new System.Random ();

		/// <summary>
		/// The maximum is left out.
		/// </summary>
		public static int Range (int min, int max) {
			return random.Next (min, max);
		}

		/// <summary>
		/// Both ends are in.
		/// </summary>
		public static float Range (float min, float max) {
			return (float)(min + (max - min) * (random.Next (int.MaxValue) / (double)(int.MaxValue - 1)));
		}
	}

	public static class Time {
		public static float timeScale = 1;

		public static float deltaTime { get { return 0.02f * timeScale; } }

		public static float smoothDeltaTime { get { return deltaTime; } }
	}

	public enum KeyCode { A, D, S, W }

	public static class Input {
		public static bool GetKeyDown (KeyCode key) {
			return Engine.keysDown.Contains (key);
		}

		public static bool GetKeyUp (KeyCode key) {
			return Engine.keysUp.Contains (key);
		}
	}

	/// <summary>
	/// Kept in memory and written to a plain text file, one "key=value" line each, at each change;
	/// read at the first use. The file is named by PLAYER_PREFS_FILE, else playerprefs.txt.
	/// </summary>
	public static class PlayerPrefs {
		static Dictionary<string, int> values;

		static string path {
			get { return System.Environment.GetEnvironmentVariable ("PLAYER_PREFS_FILE") ?? "playerprefs.txt"; }
		}

		static Dictionary<string, int> Values {
			get {
				if (values == null) {
					values = new Dictionary<string, int> ();
					if (File.Exists (path)) {
						foreach (string line in File.ReadAllLines (path)) {
							string[] pair = line.Split ('=');
							values [pair [0]] = int.Parse (pair [1]);
						}
					}
				}
				return values;
			}
		}

		internal static void Forget () {
			values = null;
		}

		public static void SetInt (string key, int value) {
			Values [key] = value;
			List<string> lines = new List<string> ();
			foreach (KeyValuePair<string, int> pair in values) {
				lines.Add (pair.Key + "=" + pair.Value);
			}
			File.WriteAllLines (path, lines);
		}

		public static int GetInt (string key) {
			int value;
			return Values.TryGetValue (key, out value) ? value : 0;
		}

		public static bool HasKey (string key) {
			return Values.ContainsKey (key);
		}
	}

	public static class Debug {
		public static void Log (object message) {
			Engine.Log (message.ToString ());
		}
	}

	public static class Resources {
		/// <summary>
		/// Loads Resources/path.png beside the program as a Sprite named after the file, or gives
		/// null where no file is.
		/// </summary>
		public static T Load<T> (string path) where T : Object {
			string file = Path.Combine (System.AppContext.BaseDirectory, "Resources", path + ".png");
			return File.Exists (file) ? new Sprite { name = Path.GetFileName (path) } as T : null;
		}
	}

	public class Sprite : Object {
	}

	public class SpriteRenderer : Component {
		public Sprite sprite;
		public Color color;
	}

	public class AudioClip : Object {
	}

	public class AudioSource : Behaviour {
		public AudioClip clip;
		public float volume = 1;
		public bool isPlaying { get; private set; }

		public void Play () {
			isPlaying = true;
			Engine.Log ("AudioSource.Play " + gameObject.name + " " + clip?.name);
		}

		public void Stop () {
			isPlaying = false;
			Engine.Log ("AudioSource.Stop " + gameObject.name + " " + clip?.name);
		}

		public void PlayOneShot (AudioClip clip) {
			Engine.Log ("AudioSource.PlayOneShot " + gameObject.name + " " + clip?.name);
		}
	}

	public enum ForceMode2D { Impulse }

	/// <summary>
	/// Moves its object by its velocity each frame, with no gravity.
	/// </summary>
	public class Rigidbody2D : Component {
		public Vector2 velocity;
		public float mass = 1;

		public void AddForce (Vector2 force, ForceMode2D mode) {
			velocity = new Vector2 (velocity.x + force.x / mass, velocity.y + force.y / mass);
		}
	}

	public class Collider2D : Behaviour {
		public bool isTrigger;

		internal virtual Vector2 extents { get { return new Vector2 (); } }
	}

	public class BoxCollider2D : Collider2D {
		public Vector2 size;

		internal override Vector2 extents { get { return new Vector2 (size.x / 2, size.y / 2); } }
	}

	public class CircleCollider2D : Collider2D {
		public float radius;

		internal override Vector2 extents { get { return new Vector2 (radius, radius); } }
	}

	public class Collision2D {
		public GameObject gameObject;
	}

	public static class Screen {
		public static int width { get { return 1080; } }

		public static int height { get { return 1920; } }
	}

	public enum TextAnchor { UpperLeft }

	public class GUIStyleState {
		public Color textColor;
	}

	public class GUIStyle {
		public TextAnchor alignment;
		public int fontSize;
		public GUIStyleState normal = new GUIStyleState ();
	}

	public static class GUI {
		public static void Label (Rect position, string text, GUIStyle style) {
			Engine.labels.Add (text);
		}
	}

	public static class Application {
		public static void Quit () {
			Engine.Log ("Application.Quit");
			Engine.quit = true;
		}

		public static void OpenURL (string url) {
			Engine.Log ("Application.OpenURL " + url);
		}
	}

	[System.AttributeUsage (System.AttributeTargets.Field)]
	public sealed class HideInInspector : System.Attribute {
	}
}

namespace UnityEngine.UI {

	public class Image : Behaviour {
		public Sprite sprite;
		public Color color;
	}

	public class Text : Behaviour {
		public string text;
	}

	public class Button : Behaviour {
	}

	public class Toggle : Behaviour {
		/// <summary>
		/// The handler the scene hangs on the toggle; like the engine's, it runs on every change of isOn.
		/// </summary>
		public System.Action onValueChanged;
		bool on;

		public bool isOn {
			get { return on; }
			set {
				if (on != value) {
					on = value;
					onValueChanged?.Invoke ();
				}
			}
		}

		/// <summary>
		/// A tap: it flips the toggle.
		/// </summary>
		public void Click () {
			isOn = !isOn;
		}
	}
}

namespace UnityEngine.SceneManagement {

	public static class SceneManager {
		/// <summary>
		/// Takes effect at the end of the frame.
		/// </summary>
		public static void LoadScene (string sceneName) {
			Engine.pendingScene = sceneName;
		}
	}
}
