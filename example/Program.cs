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
				MonoBehaviour script = target.GetComponents<MonoBehaviour> ().FirstOrDefault (b => Method (b, w[2]) != null);
				if (script == null) {
					return "no method " + w[2] + " on " + w[1] + "\n";
				}
				Method (script, w[2]).Invoke (script, null);
				Engine.Step ();
				return "";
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

	static MethodInfo Method (MonoBehaviour script, string name) {
		return script.GetType ().GetMethod (name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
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
			Texture texture = o.GetComponent<UITexture> () != null ? o.GetComponent<UITexture> ().mainTexture : o.GetComponent<Renderer> () != null ? o.GetComponent<Renderer> ().material.mainTexture : null;
			if (label != null) {
				s.Append (" text=" + label.text + (label.color.Equals (Color.red) ? " color=red" : ""));
			}
			if (texture != null) {
				s.Append (" texture=" + texture.name);
			}
			if (o.GetComponent<UIPanel> () != null) {
				s.Append (" alpha=" + Text (o.GetComponent<UIPanel> ().alpha));
			}
			if (o.GetComponent<UIPlaySound> () != null) {
				s.Append (" volume=" + Text (o.GetComponent<UIPlaySound> ().volume));
			}
			if (o.GetComponent<AudioSource> () != null) {
				s.Append (" volume=" + Text (o.GetComponent<AudioSource> ().volume));
			}
			s.Append ("\n");
		}
		return s.ToString ();
	}
}
