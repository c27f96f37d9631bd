// The host's part: registers the scenes, loads scene 0, then plays typed commands (README lists them).
using System;
using System.Globalization;
using System.IO;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;

public static class Program {

	/// <summary>
	/// Scenes must be registered before Engine.Load (0) looks up scene 0. The loop ends when the
	/// input runs out or Engine.quit is set, by the quit command or Application.Quit, and the prefs
	/// are then saved once more.
	/// </summary>
	public static void Main () {
		Scenes.Register ();
		Engine.Load (0);
		string line;
		while (!Engine.quit && (line = Console.ReadLine ()) != null) {
			Run (line);
		}
		PlayerPrefs.Save ();
	}

	/// <summary>
	/// Echoes each command, then splits it on spaces. An exception from any command is printed as
	/// an error and the next line still runs, for example a missing word, a bad number or an
	/// unknown key name.
	/// </summary>
	public static void Run (string line) {
		Console.WriteLine ("> " + line);
		string[] w = line.Split (new char[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
		if (w.Length == 0 || w [0].StartsWith ("#")) {
			return;
		}
		try {
			switch (w [0]) {
			case "frames":
				Frames (int.Parse (w [1]), 0.1f);
				break;
			case "wait":
				// Seconds become 0.1 s frames, rounded: wait 118.9 runs 1189 frames and wait 0.2
				// runs 2.
				Frames ((int)Math.Round (double.Parse (w [1], CultureInfo.InvariantCulture) * 10), 0.1f);
				break;
			case "key":
				// The key counts as down for this one frame only, since Frame clears it at its
				// end.
				Engine.Hold ((KeyCode)Enum.Parse (typeof(KeyCode), w [1]));
				Frames (1, 0.1f);
				break;
			case "send":
				// A button press; a scene it loads comes at the end of the press's frame.
				if (w.Length > 3) {
					Find (w [1], true).SendMessage (w [2], Arg (w [3]));
				} else {
					Find (w [1], true).SendMessage (w [2]);
				}
				// A zero-second frame runs Start, Update and a pending scene load without letting
				// timers advance.
				Frames (1, 0f);
				break;
			case "hit":
				Collision collision = new Collision ();
				collision.collider = Find (w [2], true).GetComponent<Collider> ();
				// Only the x component carries the given speed. OnCollisionEnter is delivered even
				// if no script on the object handles it.
				collision.relativeVelocity = new Vector3 (float.Parse (w [3], CultureInfo.InvariantCulture), 0, 0);
				Engine.Message (Find (w [1], true), "OnCollisionEnter", collision);
				break;
			case "pass":
				Engine.Message (Find (w [1], true), "OnTriggerExit", Find (w [2], true).GetComponent<Collider> ());
				break;
			case "ground":
				// The word none clears the contact. The choice applies to every WheelCollider in
				// the scene at once.
				Collider ground = w [1] == "none" ? null : Find (w [1], true).GetComponent<Collider> ();
				foreach (GameObject go in Engine.objects) {
					WheelCollider wheel = go.GetComponent<WheelCollider> ();
					if (wheel != null) {
						Engine.Ground (wheel, ground);
					}
				}
				break;
			case "mode":
				GameConstants.SelectedMode = int.Parse (w [1]);
				break;
			case "show":
				if (w.Length > 1) {
					Show (Find (w [1], true), true);
				} else {
					foreach (GameObject go in Engine.objects) {
						Show (go, false);
					}
				}
				break;
			case "prefs":
				// Shows the file as last written by PlayerPrefs.Save, so changes not yet saved are
				// missing.
				if (File.Exists ("playerprefs.txt")) {
					Console.Write (File.ReadAllText ("playerprefs.txt"));
				}
				break;
			case "quit":
				Engine.quit = true;
				break;
			default:
				Console.WriteLine ("unknown command: " + w [0]);
				break;
			}
		} catch (Exception e) {
			Console.WriteLine ("error: " + e.Message);
		}
	}

	static void Frames (int count, float seconds) {
		// Stops early once quit is set, so frames asked for after a quit are dropped.
		for (int i = 0; i < count && !Engine.quit; i++) {
			Engine.Frame (seconds);
		}
	}

	/// <summary>
	/// Returns the first object with that name in Engine.objects order. The need flag decides
	/// between throwing and returning null.
	/// </summary>
	static GameObject Find (string name, bool need) {
		foreach (GameObject go in Engine.objects) {
			if (go.name == name) {
				return go;
			}
		}
		if (need) {
			throw new ArgumentException ("no object named " + name);
		}
		return null;
	}

	// A whole number is an int, an object's name that GameObject, else a string.
	static object Arg (string word) {
		int number;
		// A number wins over a name, so an object whose name is all digits is passed as an int.
		if (int.TryParse (word, out number)) {
			return number;
		}
		GameObject go = Find (word, false);
		return go != null ? (object)go : word;
	}

	static void Show (GameObject go, bool members) {
		string line = go.name + (go.activeSelf ? " active" : " inactive");
		Text text = go.GetComponent<Text> ();
		if (text != null) {
			line += " text=\"" + text.text + "\"";
		}
		Image image = go.GetComponent<Image> ();
		if (image != null) {
			line += " sprite=" + Value (image.sprite) + " color=" + image.color + " fill=" + Value (image.fillAmount);
		}
		Console.WriteLine (line + " position=" + go.transform.position + " scale=" + go.transform.localScale);
		if (!members) {
			return;
		}
		// DeclaredOnly lists just the members the component's own class declares, so inherited
		// ones such as enabled and name are left out.
		BindingFlags flags = BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly;
		foreach (Component c in Engine.Components (go)) {
			Console.WriteLine ("  " + c.GetType ().Name);
			foreach (FieldInfo f in c.GetType ().GetFields (flags)) {
				Console.WriteLine ("    " + f.Name + " = " + Value (f.GetValue (c)));
			}
			foreach (PropertyInfo p in c.GetType ().GetProperties (flags)) {
				// Indexers and write-only properties are skipped, since they cannot be read
				// without arguments.
				if (p.CanRead && p.GetIndexParameters ().Length == 0) {
					Console.WriteLine ("    " + p.Name + " = " + Value (p.GetValue (c)));
				}
			}
		}
	}

	static string Value (object value) {
		// Arrays are printed item by item and recursively, e.g. [Level1, Level2].
		Array array = value as Array;
		if (array != null) {
			string[] items = new string[array.Length];
			for (int i = 0; i < items.Length; i++) {
				items [i] = Value (array.GetValue (i));
			}
			return "[" + string.Join (", ", items) + "]";
		}
		if (value is UnityEngine.Object) {
			UnityEngine.Object o = (UnityEngine.Object)value;
			// The bool conversion makes a destroyed object print as none, the same as null.
			return o ? o.name : "none";
		}
		// The invariant culture keeps a point as the decimal mark, e.g. 0.94.
		return value == null ? "none" : Convert.ToString (value, CultureInfo.InvariantCulture);
	}
}
