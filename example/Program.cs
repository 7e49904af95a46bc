using System;
using System.Globalization;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The start: does the engine's part. It loads SplashScreen and runs frames, reading the player's
/// input from standard input, one command a line, until the input ends or the game quits.
/// </summary>
public static class Program {

	public static void Main () {
		Scenes.Register ();
		Engine.LoadScene ("SplashScreen");
		string line;
		while (!Engine.quit && (line = Console.ReadLine ()) != null) {
			Command (line);
		}
	}

	/// <summary>
	/// "Name.Method" taps, "press KEY" and "release KEY" work a key, "wait N" runs N frames and
	/// "show" prints the screen. Each tap or key runs one frame.
	/// </summary>
	public static void Command (string line) {
		string[] words = line.Split (' ', StringSplitOptions.RemoveEmptyEntries);
		KeyCode key;
		int frames;
		if (words.Length == 0) {
			return;
		} else if (words.Length == 2 && words [0] == "press" && Enum.TryParse (words [1], true, out key)) {
			Engine.Press (key);
			Engine.Step ();
		} else if (words.Length == 2 && words [0] == "release" && Enum.TryParse (words [1], true, out key)) {
			Engine.Release (key);
			Engine.Step ();
		} else if (words.Length == 2 && words [0] == "wait" && int.TryParse (words [1], out frames)) {
			for (; frames > 0 && !Engine.quit; frames--) {
				Engine.Step ();
			}
		} else if (words.Length == 1 && words [0] == "show") {
			Show ();
		} else if (words.Length == 1) {
			Tap (words [0]);
		} else {
			Console.Error.WriteLine ("cannot read: " + line);
		}
	}

	/// <summary>
	/// Calls the public method on a component of the active object, as its button, toggle, d-pad
	/// or shop tile would.
	/// </summary>
	static void Tap (string command) {
		string[] parts = command.Split ('.');
		GameObject target = parts.Length == 2 ? GameObject.Find (parts [0]) : null;
		if (target == null) {
			Console.Error.WriteLine ("no active object: " + parts [0]);
			return;
		}
		foreach (Component component in target.GetComponents<Component> ()) {
			MethodInfo method = component.GetType ().GetMethod (parts [1], BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly, null, Type.EmptyTypes, null);
			if (method != null) {
				Engine.Step (() => method.Invoke (component, null));
				return;
			}
		}
		Console.Error.WriteLine ("no method: " + command);
	}

	static void Show () {
		Console.WriteLine ("scene " + Engine.sceneName);
		foreach (GameObject gameObject in Engine.activeObjects) {
			Vector3 position = gameObject.transform.position;
			string line = string.Format (CultureInfo.InvariantCulture, "{0} ({1:0.00}, {2:0.00})", gameObject.name, position.x, position.y);
			Text text = gameObject.GetComponent<Text> ();
			Image image = gameObject.GetComponent<Image> ();
			SpriteRenderer spriteRenderer = gameObject.GetComponent<SpriteRenderer> ();
			Toggle toggle = gameObject.GetComponent<Toggle> ();
			AudioSource audioSource = gameObject.GetComponent<AudioSource> ();
			if (text != null) {
				line += " text \"" + text.text + "\"";
			}
			if (image != null) {
				line += " image " + (image.sprite?.name ?? "none");
			}
			if (spriteRenderer != null) {
				line += " sprite " + (spriteRenderer.sprite?.name ?? "none");
			}
			if (toggle != null) {
				line += toggle.isOn ? " on" : " off";
			}
			if (audioSource != null) {
				line += string.Format (CultureInfo.InvariantCulture, " volume {0:0.00}{1}", audioSource.volume, audioSource.isPlaying ? " playing" : "");
			}
			Console.WriteLine (line);
		}
		foreach (string label in Engine.labels) {
			Console.WriteLine ("label " + label);
		}
		Console.WriteLine ();
	}
}
