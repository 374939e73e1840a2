using System;
using System.Linq;
using UnityEngine;
using Xunit;

// The engine is static: the tests run one at a time.
[assembly: CollectionBehavior (DisableTestParallelization = true)]

// Drives the start's scenes as a player does, from cleared saved data.
static class Play {

	public static void Splash () {
		Scenes.Register ();
		PlayerPrefs.DeleteAll ();
		Engine.Load (0);
	}

	public static void Do (params string[] commands) {
		foreach (string command in commands) {
			Assert.Equal ("", Program.Do (command));
		}
	}

	public static main01 Menu () {
		Splash ();
		Do ("wait 3.1");
		return Find ("Main").GetComponent<main01> ();
	}

	public static buttonAI Skin (int i) {
		return Find ("Main").GetComponent<main01> ().labelUse[i].GetComponent<buttonAI> ();
	}

	// Level n, reached with the next level button, once the camera's tour is over.
	public static control Level (int n) {
		Menu ();
		Do ("call Main start");
		for (int i = 1; i < n; i++) {
			Do ("wait 0.2", "call Camera nextLevel0");
		}
		control play = Find ("Camera").GetComponent<control> ();
		Until (() => play.mainUI.alpha == 1);
		return play;
	}

	// Runs frames until the condition holds, a minute at most.
	public static void Until (Func<bool> condition) {
		for (int i = 0; i < 3000 && !condition (); i++) {
			Engine.Step ();
		}
		Assert.True (condition ());
	}

	public static void Put (string helper, int x, int z) {
		Do ("call Camera create_" + helper, "up " + x + " " + z, "wait 0.2");
	}

	public static GameObject Find (string name) {
		return GameObject.Find (name);
	}

	public static string Text (string name) {
		return Find (name).GetComponent<UILabel> ().text;
	}

	public static Transform Ball {
		get { return GameObject.FindGameObjectWithTag ("boss").transform; }
	}

	public static float[] Round (Vector3 v) {
		return new[] { v.x, v.y, v.z }.Select (f => (float)Math.Round (f, 3)).ToArray ();
	}

	public static int Count (string tag) {
		return GameObject.FindGameObjectsWithTag (tag).Length;
	}
}
