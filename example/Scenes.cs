// The host's scenes and prefabs, built in code: the objects, components, inspector values and
// references that the editor holds. Prefabs live under an inactive root.
using UnityEngine;

/// <summary>
/// Builds the host's three scenes in code; a script field that is not set here keeps the script's
/// own default.
/// </summary>
public static class Scenes {

	public static void Register () {
		Engine.Register ("main00", Splash);
		Engine.Register ("main01", Menu);
		Engine.Register ("main02", Game);
	}

	/// <summary>
	/// Every object comes through here. The parent is set before the position so that x, y and z
	/// count from the parent, and the default tag is the one a new GameObject already has.
	/// </summary>
	static GameObject Make (string name, GameObject parent = null, float x = 0, float y = 0, float z = 0, string tag = "Untagged") {
		GameObject o = new GameObject (name);
		o.tag = tag;
		o.transform.parent = parent == null ? null : parent.transform;
		o.transform.localPosition = new Vector3 (x, y, z);
		return o;
	}

	/// <summary>
	/// Takes no z or tag, so objects made this way are untagged and sit at z 0 from their parent.
	/// </summary>
	static T Add<T> (string name, GameObject parent = null, float x = 0, float y = 0) where T : Component, new() {
		return Make (name, parent, x, y).AddComponent<T> ();
	}

	/// <summary>
	/// A cube with sides of length size at the object's position: 0.4 for the ball, gold, goal,
	/// helpers and teleports, and 0.8 for the boxes and createPoint.
	/// </summary>
	static BoxCollider Box (GameObject o, float size) {
		BoxCollider box = o.AddComponent<BoxCollider> ();
		box.size = new Vector3 (size, size, size);
		return box;
	}

	static UIPlaySound Sound (GameObject o, float volume) {
		UIPlaySound sound = o.AddComponent<UIPlaySound> ();
		sound.volume = volume;
		return sound;
	}

	/// <summary>
	/// Returns the same object so the call can wrap Make. Anything under a hidden object is skipped
	/// by Find, the tag searches and Physics.Raycast, which all test activeInHierarchy.
	/// </summary>
	static GameObject Hidden (GameObject o) {
		o.SetActive (false);
		return o;
	}

	static void Splash () {
		GameObject logo = Make ("Logo");
		logo.AddComponent<main00> ().eyeClose = Hidden (Make ("eyeClose", logo));
	}

	static void Menu () {
		GameObject main = Make ("Main");
		main01 menu = main.AddComponent<main01> ();
		// One price per skin: in the buying test skin 1 costs 3, so 5 coins leave 2, and skin 2's
		// price label reads 6.
		menu.goldPifu = new int[] { 0, 3, 6, 9 };
		menu.labelUse = new GameObject[4];
		menu.goldCount = Add<UILabel> ("goldCount", null, 0, 400);
		menu.ballUI = Make ("ballUI");
		menu.button = Make ("button");
		Sound (menu.button, 0.47f);
		// The button is a template. In each Instantiate copy, fields that point at the button's
		// own children are remapped to the copy's children, while tis, tisLabel and mainObj lie
		// outside the button and stay shared by every copy.
		buttonAI skin = menu.button.AddComponent<buttonAI> ();
		skin.ballTex = Add<UITexture> ("ballTex", menu.button);
		skin.ballShadow = Add<UITexture> ("ballShadow", menu.button);
		skin.jiage = Make ("jiage", menu.button);
		skin.goldPifuText = Add<UILabel> ("goldPifuText", skin.jiage);
		skin.buttonTex = Make ("buttonTex", menu.button);
		skin.buttonLabel = Add<UILabel> ("buttonLabel", menu.button);
		skin.tis = Hidden (Make ("tis"));
		skin.tisLabel = Add<UILabel> ("tisLabel", skin.tis);
		skin.mainObj = main;
		menu.soundOnTex = Make ("soundOn", null, 250, 400);
		menu.soundOffTex = Make ("soundOff", null, 250, 400);
		menu.buttonNext = Make ("next", null, 250);
		menu.buttonPrevious = Make ("previous", null, -250);
		GameObject start = Make ("start");
		UImoveY startMove = start.AddComponent<UImoveY> ();
		startMove.posFirstY = -600;
		startMove.posLastY = -350;
		startMove.beginTime = 0.5f;
		GameObject sound = Make ("sound", null, 0, 400);
		UImoveX soundMove = sound.AddComponent<UImoveX> ();
		soundMove.posLastX = 250;
		soundMove.beginTime = 0.7f;
		// The order is next, previous, start, sound; the sound test expects 0.15, 0.15, 1 and 0.47
		// back in this order.
		menu.buttonSound = new UIPlaySound[] { Sound (menu.buttonNext, 0.15f), Sound (menu.buttonPrevious, 0.15f), Sound (start, 1), Sound (sound, 0.47f) };
	}

	static GameObject Effect (GameObject prefabs, string name, float seconds) {
		GameObject o = Make (name, prefabs);
		o.AddComponent<AudioSource> ();
		o.AddComponent<existTime> ().exist_Time = seconds;
		return o;
	}

	// The child whose Animator plays the object's clips.
	static GameObject Animated (GameObject o) {
		// Each call makes a new child, so every template has its own Animator and a copy's
		// animatorOBJ is remapped to the copy's own child.
		GameObject anim = Make ("anim", o);
		anim.AddComponent<Animator> ();
		return anim;
	}

	static GameObject Helper (GameObject prefabs, string tag) {
		GameObject o = Make (tag, prefabs, 0, 0, 0, tag);
		// Physics.Raycast skips layer 2, so a press on a placed helper hits whatever lies under it
		// instead.
		o.layer = 2;
		o.AddComponent<workerAI> ().animatorOBJ = Animated (o);
		Box (o, 0.4f);
		return o;
	}

	static void Game () {
		// Templates under this inactive root are skipped by Find, FindGameObjectsWithTag and rays.
		// Instantiate keeps each template's own active flag, which stays true, and gives the copy
		// no parent, so copies are live.
		GameObject prefabs = Hidden (Make ("prefabs"));
		GameObject lockLineFX = Effect (prefabs, "lockLineFX", 2);
		Make ("line", lockLineFX).AddComponent<aniEvent> ();
		GameObject happy = Effect (prefabs, "happy", 6);
		happyAI happyMove = happy.AddComponent<happyAI> ();
		happyMove.posZ = -1;
		happyMove.startDelay = 0.5f;
		Box (Make ("next", happy, 0, 0, -2, "nextGuanqia"), 1);
		// These shadows lie outside the stopBox and breakable hierarchies, so every copy keeps
		// pointing at this one template.
		GameObject plainShadow = Make ("boxShadow", prefabs);
		GameObject ballShadow = Make ("ballShadow", prefabs);
		ballShadow.AddComponent<shadow> ();

		GameObject boss = Make ("boss", prefabs, 0, 0, 0, "boss");
		bossAI ball = boss.AddComponent<bossAI> ();
		ball.speed = 2;
		ball.animatorOBJ = Animated (boss);
		// Renderer gives each copy its own Material, so putting a skin on one ball leaves the
		// template's material unchanged.
		ball.ballTex = Make ("ball", boss).AddComponent<Renderer> ();
		ball.forward = Make ("forward", boss, 0, 0, 0.6f);
		ball.shadowObj = ballShadow;
		// The effect templates live under prefabs, not under boss, so a copied ball keeps pointing
		// at the templates.
		ball.turnPoint = Effect (prefabs, "turnPoint", 2);
		ball.workerFX = Effect (prefabs, "workerFX", 2);
		ball.chuansongFX = Effect (prefabs, "chuansongFX", 2);
		ball.goldFX = Effect (prefabs, "goldFX", 2);
		ball.loseFX = Effect (prefabs, "loseFX", 2);
		ball.winFX = Effect (prefabs, "winFX", 2);
		boss.AddComponent<TrailRenderer> ();
		Box (boss, 0.4f);

		GameObject gold = Make ("gold", prefabs, 0, 0, 0, "gold");
		gold.AddComponent<goldAI> ().animatorOBJ = Animated (gold);
		Box (gold, 0.4f);
		GameObject stopBox = Make ("stopBox", prefabs, 0, 0, 0, "stopBox");
		stopBox.AddComponent<stopObj> ().shadowObj = plainShadow;
		Box (stopBox, 0.8f);
		GameObject breakable = Make ("stopBox_destroy", prefabs, 0, 0, 0, "stopBox_destroy");
		stopBox_destroy breakableAI = breakable.AddComponent<stopBox_destroy> ();
		breakableAI.shadowObj = plainShadow;
		breakableAI.animatorOBJ = Animated (breakable);
		Box (breakable, 0.8f);
		// The lock lines stand across the goal's way in; the last one stops the ball.
		GameObject goal = Make ("goal", prefabs, 0, 0, 0, "goal");
		Box (goal, 0.4f);
		// lockLine01 and lockLine02 have no collider; only lockLine03 can be overlapped or hit by
		// a ray.
		Make ("lockLine01", goal, 0, 0, -0.5f, "lockLine01");
		Make ("lockLine02", goal, 0, 0, -0.5f, "lockLine02");
		Box (Make ("lockLine03", goal, 0, 0, -0.5f, "lockLine03"), 0.6f);
		GameObject point = Make ("createPoint", prefabs, 0, 0, 0, "createPoint");
		point.AddComponent<createPoint> ();
		point.AddComponent<positionResetAI> ();
		Box (point, 0.8f);
		GameObject chuansong01 = Make ("chuansong01", prefabs, 0, 0, 0, "chuansong01");
		Box (chuansong01, 0.4f);
		GameObject chuansong02 = Make ("chuansong02", prefabs, 0, 0, 0, "chuansong02");
		Box (chuansong02, 0.4f);
		// Index 0 is null, so right, left, back and return sit at 1 to 4; create.enemy holds the
		// same four at 6 to 9.
		GameObject[] helpers = { null, Helper (prefabs, "worker_right"), Helper (prefabs, "worker_left"), Helper (prefabs, "worker_back"), Helper (prefabs, "worker_return") };

		GameObject cameraObj = Make ("Camera", null, 0, 10, 0, "MainCamera");
		Camera camera = cameraObj.AddComponent<Camera> ();
		control play = cameraObj.AddComponent<control> ();
		charNum counts = cameraObj.AddComponent<charNum> ();
		createAI create = cameraObj.AddComponent<createAI> ();
		cameraObj.AddComponent<smoothFollow> ();

		GameObject mainUI = Make ("mainUI");
		play.mainUI = mainUI.AddComponent<UIPanel> ();
		play.mainUI.alpha = 0;
		play.levelNum = Add<UILabel> ("levelNum", mainUI, -250, 450);
		play.gold = Add<UILabel> ("gold", mainUI, 250, 450);
		counts.worker_rightOBJ = Make ("turnRight", mainUI, -125, -400);
		counts.worker_leftOBJ = Make ("turnLeft", mainUI, -40, -400);
		counts.worker_backOBJ = Make ("turnBack", mainUI, 40, -400);
		counts.worker_returnOBJ = Make ("turnReturn", mainUI, 125, -400);
		counts.worker_rightLabel = Add<UILabel> ("rightNum", counts.worker_rightOBJ);
		counts.worker_leftLabel = Add<UILabel> ("leftNum", counts.worker_leftOBJ);
		counts.worker_backLabel = Add<UILabel> ("backNum", counts.worker_backOBJ);
		counts.worker_returnLabel = Add<UILabel> ("returnNum", counts.worker_returnOBJ);
		counts.workerUI = new GameObject[5];
		play.buttonSound = new UIPlaySound[] { Sound (counts.worker_rightOBJ, 1), Sound (counts.worker_leftOBJ, 1), Sound (counts.worker_backOBJ, 1), Sound (counts.worker_returnOBJ, 1),
			Sound (Make ("begin", mainUI, 250, -300), 1), Sound (Make ("retry", mainUI, -250, -300), 1), Sound (Make ("quit", mainUI, -250, 350), 1) };
		play.charPlayUI = Add<UITexture> ("charPlay", mainUI);
		play.camera = camera;
		play.yindaoUI = Hidden (Make ("yindao"));
		yindao hand = Make ("hand", play.yindaoUI).AddComponent<yindao> ();
		hand.posFirstY = -200;
		hand.posLastY = -350;
		play.lockLineFX = lockLineFX;
		play.happyOBJ = happy;
		play.loseUI = Hidden (Make ("lose"));
		play.changeLevelPlayObj = Make ("changeLevelPlay");
		play.changeLevelPlayObj.AddComponent<changeLevelPlay> ();
		play.charObj = helpers;

		// Layout codes index this array. In the layout test, "1 0 1" is a createPoint at (0, 1),
		// "4 0 -3 0" the ball, "5 3 1 90" the goal and "6 0 1" the right helper put at (0, 1).
		create.enemy = new GameObject[] { null, point, stopBox, gold, boss, goal, helpers[1], helpers[2], helpers[3], helpers[4], breakable, chuansong01, chuansong02 };
		create.cameraOBJ = camera;
		create.labelBegin = Hidden (Make ("labelBegin"));
		create.createFX = Effect (prefabs, "createFX", 2);
		create.miaoshu = Add<UILabel> ("miaoshu");

		// A 9 by 1 by 9 box at y -0.5 puts the floor's top at y 0, spanning x and z from -4.5 to
		// 4.5.
		GameObject ground = Make ("ground", null, 0, -0.5f, 0);
		ground.AddComponent<groudRandom> ().groud = new Texture[] { new Texture2D { name = "ground01" }, new Texture2D { name = "ground02" }, new Texture2D { name = "ground03" } };
		ground.AddComponent<Renderer> ().material.mainTexture = new Texture2D { name = "ground00" };
		BoxCollider floor = ground.AddComponent<BoxCollider> ();
		floor.size = new Vector3 (9, 1, 9);
		for (int side = 0; side < 4; side++) {
			// Sides 0 to 3 go to x -5, x 5, z -5 and z 5; the first two run 11 units along z, the
			// other two along x.
			BoxCollider edge = Make ("edge", null, side < 2 ? 10 * side - 5 : 0, 0, side < 2 ? 0 : 10 * side - 25, "bianyan").AddComponent<BoxCollider> ();
			// The face of the edge at z 5 is at 4.5, so the ball's 0.4 box overlaps it once the
			// ball passes z 4.3; the edge test finds the ball stopped between 4.2 and 4.4.
			edge.size = side < 2 ? new Vector3 (1, 1, 11) : new Vector3 (11, 1, 1);
		}
		checkButton check = Make ("check").AddComponent<checkButton> ();
		check.cameraObj = camera;
		check.cameraObj2 = cameraObj;
	}
}
