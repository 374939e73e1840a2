// The start: does the host's part. Registers the three levels, loads the splash and reads
// commands from standard input, one a line, until its end.
using System;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Text;
using UnityEngine;

public static class Program {

	public static void Main () {
		Scenes.Register ();
		Engine.Load (0);
		string line;
		while ((line = Console.ReadLine ()) != null) {
			Console.Write (Do (line));
		}
	}

	// wait S, call NAME[#K] METHOD, down/drag/up X Z, show.
	public static string Do (string line) {
		string[] w = line.Split (' ', StringSplitOptions.RemoveEmptyEntries);
		try {
			switch (w.Length == 0 ? "" : w[0]) {
			case "":
				return "";
			case "wait":
				Engine.Run (Number (w[1]));
				return "";
			case "call":
				string[] name = w[1].Split ('#');
				GameObject target = Engine.Objects.Where (o => o.activeInHierarchy && o.name == name[0]).ElementAtOrDefault (name.Length > 1 ? int.Parse (name[1]) : 0);
				if (target == null) {
					return "no active object " + w[1] + "\n";
				}
				// Like an NGUI button, it calls the method of one script: the first that has it.
				foreach (MonoBehaviour script in target.GetComponents<MonoBehaviour> ()) {
					MethodInfo method = script.GetType ().GetMethod (w[2], BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
					if (method != null) {
						method.Invoke (script, null);
						Engine.Step ();
						return "";
					}
				}
				return "no method " + w[2] + " on " + w[1] + "\n";
			case "down":
			case "drag":
			case "up":
				Camera camera = GameObject.FindGameObjectWithTag ("MainCamera").GetComponent<Camera> ();
				Input.SetMouse (camera.WorldToScreenPoint (new Vector3 (Number (w[1]), 0, Number (w[2]))), Array.IndexOf (new[] { "down", "drag", "up" }, w[0]) + 1);
				Engine.Step ();
				return "";
			case "show":
				return Show ();
			}
		} catch (Exception e) {
			return "error: " + (e.InnerException ?? e).Message + "\n";
		}
		return "unknown command: " + line + "\n";
	}

	static float Number (string s) {
		return float.Parse (s, CultureInfo.InvariantCulture);
	}

	static string Text (float f) {
		return f.ToString ("0.##", CultureInfo.InvariantCulture);
	}

	// The loaded level, then each active object with what a player would see of it.
	static string Show () {
		StringBuilder s = new StringBuilder (Application.loadedLevelName + "\n");
		foreach (GameObject o in Engine.Objects.Where (o => o.activeInHierarchy)) {
			Vector3 p = o.transform.position;
			s.Append (string.Join (" ", o.name, o.tag, Text (p.x), Text (p.y), Text (p.z), Text (o.transform.eulerAngles.y)));
			UILabel label = o.GetComponent<UILabel> ();
			UITexture picture = o.GetComponent<UITexture> ();
			Renderer renderer = o.GetComponent<Renderer> ();
			UIPanel panel = o.GetComponent<UIPanel> ();
			UIPlaySound buttonSound = o.GetComponent<UIPlaySound> ();
			AudioSource audio = o.GetComponent<AudioSource> ();
			Texture texture = picture != null ? picture.mainTexture : renderer != null ? renderer.material.mainTexture : null;
			if (label != null) {
				s.Append (" text=" + label.text + (label.color.Equals (Color.red) ? " color=red" : ""));
			}
			if (texture != null) {
				s.Append (" texture=" + texture.name);
			}
			if (panel != null) {
				s.Append (" alpha=" + Text (panel.alpha));
			}
			if (buttonSound != null) {
				s.Append (" volume=" + Text (buttonSound.volume));
			}
			if (audio != null) {
				s.Append (" volume=" + Text (audio.volume));
			}
			s.Append ("\n");
		}
		return s.ToString ();
	}
}
