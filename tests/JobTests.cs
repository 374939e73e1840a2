/*
 * Plays each of the game's jobs from start to finish, from the splash to writing a level layout.
 * Each test starts from Play.Splash, Play.Menu or Play.Level and sets PlayerPrefs where the case
 * needs saved data. It then feeds Play.Do lines such as wait, call, drag, down and up, and checks
 * objects, label texts, positions and saved values. Pairs of waits often bracket a change, so a
 * shift in the game's timing makes the nearer assertion fail.
 */
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

// One test for each job of the game, in the order they are listed.
public class JobTests {

	[Fact]
	public void SplashBlinksThenOpensTheMenu () {
		Play.Splash ();
		// The waits add up to 1.46, 1.56, 1.76, 2.96 and 3.06 s. So eyeClose shows between 1.46
		// and 1.56 s and hides again by 1.76 s, and main01 loads between 2.96 and 3.06 s.
		Play.Do ("wait 1.46");
		Assert.Null (Play.Find ("eyeClose"));
		Play.Do ("wait 0.1");
		Assert.NotNull (Play.Find ("eyeClose"));
		Play.Do ("wait 0.2");
		Assert.Null (Play.Find ("eyeClose"));
		Play.Do ("wait 1.2");
		Assert.Equal ("main00", Application.loadedLevelName);
		Play.Do ("wait 0.1");
		Assert.Equal ("main01", Application.loadedLevelName);
	}

	[Fact]
	public void MenuShowsCoinsAndEachSkinFromItsSavedState () {
		main01 menu = Play.Menu ();
		Assert.Equal (new float[] { 0, 400, 800, 1200 }, menu.labelUse.Select (b => b.transform.localPosition.x));
		Assert.Equal ("使用中", Play.Skin (0).buttonLabel.text);
		Assert.Equal ("购买", Play.Skin (1).buttonLabel.text);
		Assert.Equal (Color.red, Play.Skin (1).buttonLabel.color);

		// The menu is loaded again after these are set. With 6 coins, skin 1 (price 3) turns white
		// while skin 3 (price 9) stays red. A saved 1 marks an owned skin and 2 the one in use, as
		// ballPifuUse also says.
		PlayerPrefs.SetInt ("goldCount", 6);
		PlayerPrefs.SetInt ("ballPifu00", 1);
		PlayerPrefs.SetInt ("ballPifu02", 2);
		PlayerPrefs.SetInt ("ballPifuUse", 2);
		Engine.Load (1);
		Play.Do ("wait 0.1");
		Assert.Equal ("6", Play.Text ("goldCount"));
		Assert.Equal (new[] { "使用", "购买", "使用中", "购买" }, Enumerable.Range (0, 4).Select (i => Play.Skin (i).buttonLabel.text));
		Assert.Equal (Color.white, Play.Skin (1).buttonLabel.color);
		Assert.Equal (Color.red, Play.Skin (3).buttonLabel.color);
		Assert.Equal ("6", Play.Skin (2).goldPifuText.text);
		// ballUI sits 400 units to the left per skin page, so with skin 2 in use it is at -800.
		Assert.Equal (-800, Play.Find ("ballUI").transform.localPosition.x);
	}

	[Fact]
	public void BuyingTakesThePriceAndPutsTheSkinInUse () {
		Play.Splash ();
		PlayerPrefs.SetInt ("goldCount", 5);
		// 3.1 s passes the switch to main01, which the splash test places between 2.96 and 3.06 s.
		Play.Do ("wait 3.1", "call button(Clone)#1 OnClick");
		Assert.Equal ("2", Play.Text ("goldCount"));
		Assert.Equal ("使用中", Play.Skin (1).buttonLabel.text);
		Assert.Equal ("购买成功", Play.Skin (1).tisLabel.text);
		Assert.True (Play.Skin (1).tis.activeSelf);
		Play.Do ("wait 0.2");
		Assert.Equal ("使用", Play.Skin (0).buttonLabel.text);
		Assert.Equal (1, PlayerPrefs.GetInt ("ballPifuUse"));
		// After buying, skin 0 is saved as owned (1) and skin 1 as in use (2), matching
		// ballPifuUse 1.
		Assert.Equal (new[] { 2, 1, 2 }, new[] { PlayerPrefs.GetInt ("goldCount"), PlayerPrefs.GetInt ("ballPifu00"), PlayerPrefs.GetInt ("ballPifu01") });
		Play.Do ("wait 0.5");
		Assert.False (Play.Skin (1).tis.activeSelf);
	}

	[Fact]
	public void UsingAnOwnedSkinDressesTheBall () {
		Play.Splash ();
		PlayerPrefs.SetInt ("ballPifu03", 1);
		// Setting ballPifu03 to 1 makes skin 3 owned, so the click puts it in use even with no
		// coins.
		Play.Do ("wait 3.1", "call button(Clone)#3 OnClick", "wait 0.2");
		Assert.Equal ("使用中", Play.Skin (3).buttonLabel.text);
		Assert.Equal ("使用", Play.Skin (0).buttonLabel.text);
		Play.Do ("call Main start", "wait 2.5");
		Assert.Equal ("ballPifu03", Play.Find ("ball").GetComponent<Renderer> ().material.mainTexture.name);
	}

	[Fact]
	public void NextAndPreviousSlideOnePage () {
		Play.Menu ();
		Play.Do ("call Main next");
		Assert.Null (Play.Find ("next"));
		Assert.Null (Play.Find ("previous"));
		Play.Do ("wait 2");
		// One page slides ballUI by 400; Find cannot reach either arrow while it moves.
		Assert.Equal (-400, Play.Find ("ballUI").transform.localPosition.x);
		Play.Do ("call Main previous", "wait 2");
		Assert.Equal (0, Play.Find ("ballUI").transform.localPosition.x);
		Assert.NotNull (Play.Find ("next"));
	}

	[Fact]
	public void SoundOffMutesTheMenuAndTheGame () {
		main01 menu = Play.Menu ();
		Play.Do ("call Main sound");
		Assert.All (menu.buttonSound.Concat (menu.labelUse.Select (b => b.GetComponent<UIPlaySound> ())), s => Assert.Equal (0, s.volume));
		Assert.NotNull (Play.Find ("soundOff"));
		Play.Do ("call Main sound");
		// The second press restores the menu volumes and saves sound as 0, so 0 goes with sound
		// on; the third press mutes again before the game starts.
		Assert.Equal (new[] { 0.15f, 0.15f, 1, 0.47f }, menu.buttonSound.Select (s => s.volume));
		Assert.Equal (0, PlayerPrefs.GetInt ("sound"));
		Play.Do ("call Main sound", "call Main start", "wait 0.1");
		Assert.All (Play.Find ("Camera").GetComponent<control> ().buttonSound, s => Assert.Equal (0, s.volume));
		Play.Until (() => Play.Find ("createFX(Clone)") != null);
		Assert.Equal (0, Play.Find ("createFX(Clone)").GetComponent<AudioSource> ().volume);
	}

	[Fact]
	public void ClearingForgetsTheSavedData () {
		Play.Splash ();
		PlayerPrefs.SetInt ("goldCount", 9);
		// delet on the menu zeroes goldCount; later, delectData in a level zeroes level, which
		// starting the game had set to 1.
		Play.Do ("wait 3.1", "call Main delet");
		Assert.Equal (0, PlayerPrefs.GetInt ("goldCount"));
		Play.Do ("call Main start", "wait 0.2");
		Assert.Equal (1, PlayerPrefs.GetInt ("level"));
		Play.Do ("call Camera delectData");
		Assert.Equal (0, PlayerPrefs.GetInt ("level"));
	}

	[Fact]
	public void StartOpensTheSavedLevel () {
		Play.Menu ();
		Play.Do ("call Main start", "wait 0.2");
		Assert.Equal ("level 1", Play.Text ("levelNum"));
		PlayerPrefs.SetInt ("level", 3);
		Play.Do ("call Camera quit", "call Main start", "wait 2.2");
		Assert.Equal ("level 3", Play.Text ("levelNum"));
		Assert.Equal (new Vector3 (0, 0, -2), Play.Ball.position);
	}

	[Fact]
	public void ALevelLoadsOneObjectAtATimeThenTheCameraTours () {
		Play.Menu ();
		Play.Do ("call Main start", "wait 0.2");
		GameObject camera = Play.Find ("Camera");
		// Level 1 has only the right helper, so its button moves to x 0 and turnLeft is gone.
		Assert.Equal (7, camera.GetComponent<Camera> ().orthographicSize);
		Assert.Null (Play.Find ("turnLeft"));
		Assert.Equal (0, Play.Find ("turnRight").transform.localPosition.x);
		Assert.Equal ("1", Play.Text ("rightNum"));
		Play.Do ("wait 2");
		// Objects appear one at a time: the ball by 2.2 s, and a gold 1 s later.
		Assert.Equal (new[] { 1, 0 }, new[] { Play.Count ("boss"), Play.Count ("gold") });
		Play.Do ("wait 1");
		Assert.Equal (1, Play.Count ("gold"));
		Play.Until (() => Play.Find ("labelBegin") != null);
		Play.Do ("wait 1");
		// During the tour the camera has left z 0 and the game UI is still hidden. 2.9 s after
		// yindao shows, the UI is at alpha 1 and the camera is back at x 0 within one decimal;
		// yindao is gone 0.2 s after that.
		Assert.NotEqual (0, camera.transform.position.z);
		Assert.Equal (0, camera.GetComponent<control> ().mainUI.alpha);
		Play.Until (() => Play.Find ("yindao") != null);
		Play.Do ("wait 2.9");
		Assert.Equal (1, camera.GetComponent<control> ().mainUI.alpha);
		Assert.Equal (0, camera.transform.position.x, 1);
		Assert.NotNull (Play.Find ("yindao"));
		Play.Do ("wait 0.2");
		Assert.Null (Play.Find ("yindao"));
	}

	[Fact]
	public void HelpersArePutOnGridPointsAndTakenOff () {
		control play = Play.Level (1);
		// create_right selects the right helper and drag holds it over (1, 2) at y 0.1. Releasing
		// at (0, 1) sets it on that grid point and counts it as used.
		Play.Do ("call Camera create_right", "drag 1 2");
		Assert.Equal ("charPlayRight", play.charPlayUI.mainTexture.name);
		Assert.Equal (new[] { 1, 0.1f, 2 }, Play.Round (GameObject.FindGameObjectWithTag ("worker_right").transform.position));
		Play.Do ("up 0 1", "wait 0.2");
		Assert.Equal (new Vector3 (0, 0, 1), GameObject.FindGameObjectWithTag ("worker_right").transform.position);
		Assert.Equal ("0", Play.Text ("rightNum"));
		Assert.Null (play.charPlayUI.mainTexture);
		Play.Do ("down 0 1", "up 0 1", "wait 0.2");
		Assert.Equal (0, Play.Count ("worker_right"));
		Assert.Equal ("1", Play.Text ("rightNum"));
	}

	[Fact]
	public void TheBallCollectsTheGoldAndWins () {
		control play = Play.Level (1);
		// Level 1 places the ball at (0, -3), golds at z -2, -1 and 0, and the goal at (3, 1). The
		// right helper at (0, 1) turns the ball toward +x, giving eulerAngles.y 90.
		Play.Put ("right", 0, 1);
		Play.Do ("call Camera begin", "wait 0.9");
		Assert.Equal (0, Play.Count ("createPoint"));
		Assert.Equal (-3, Play.Ball.position.z);
		Assert.True (play.mainUI.alpha < 1);
		Play.Do ("wait 0.6");
		Assert.Equal ("1", Play.Text ("gold"));
		// After the first gold lockLine01 is gone and lockLine02 remains. The three golds make the
		// 3 coins that are saved with level 2.
		Assert.Equal (new[] { 0, 1 }, new[] { Play.Count ("lockLine01"), Play.Count ("lockLine02") });
		Play.Until (() => Play.Find ("happy(Clone)") != null);
		Assert.Equal (new Vector3 (3, 0.2f, 1), Play.Ball.position);
		Assert.Equal (90, Play.Ball.eulerAngles.y);
		Assert.Equal ("3", Play.Text ("gold"));
		Assert.Equal (new[] { 2, 3 }, new[] { PlayerPrefs.GetInt ("level"), PlayerPrefs.GetInt ("goldCount") });
		// The next level loads between 4.9 and 5.2 s after the happy effect appears.
		Play.Do ("wait 4.9");
		Assert.NotNull (Play.Find ("happy(Clone)"));
		Play.Do ("wait 0.3");
		Assert.Equal ("level 2", Play.Text ("levelNum"));
	}

	[Fact]
	public void TheEdgeStopsTheBallAndTheLevelLoadsAgain () {
		Play.Level (1);
		Play.Do ("call Camera begin");
		Play.Until (() => Play.Find ("loseFX(Clone)") != null);
		// With no helper, the ball runs up z into the edge at z 5. It stays there for 1.9 s, then
		// the level reloads and level 1 stays saved.
		float z = Play.Ball.position.z;
		Assert.InRange (z, 4.2f, 4.4f);
		Play.Do ("wait 1.9");
		Assert.Equal (z, Play.Ball.position.z);
		Play.Do ("wait 0.2");
		Assert.Equal (0, Play.Count ("boss"));
		Assert.Equal (1, PlayerPrefs.GetInt ("level"));
	}

	[Fact]
	public void AReturnHelperStopsTheBallForChanges () {
		control play = Play.Level (4);
		Play.Put ("return", 3, 0);
		Play.Do ("call Camera begin");
		// The return helper at (3, 0) turns the ball to 270 and is used up. The ball then waits,
		// with two createPoints shown and the UI back, until a right helper at (-1, 0) lets it
		// finish at (-1, 0.2, 3).
		Play.Until (() => Play.Ball.eulerAngles.y == 270);
		Assert.Equal (new Vector3 (3, 0, 0), Play.Ball.position);
		Assert.Equal (0, Play.Find ("Camera").GetComponent<charNum> ().worker_returnNum);
		Assert.Equal (2, Play.Count ("createPoint"));
		Play.Do ("wait 2");
		Assert.Equal (new Vector3 (3, 0, 0), Play.Ball.position);
		Assert.Equal (1, play.mainUI.alpha);
		Play.Put ("right", -1, 0);
		Play.Do ("call Camera begin");
		Play.Until (() => Play.Find ("happy(Clone)") != null);
		Assert.Equal (new Vector3 (-1, 0.2f, 3), Play.Ball.position);
	}

	[Fact]
	public void ATeleportBringsTheBallOutOfTheOther () {
		Play.Level (5);
		Play.Put ("right", 2, 0);
		Play.Do ("call Camera begin");
		// The first time the ball is at x 2, it is at z -3 rather than at the helper's z 0.
		Play.Until (() => Play.Ball.position.x == 2);
		Assert.Equal (-3, Play.Ball.position.z);
		Play.Until (() => Play.Find ("happy(Clone)") != null);
		Assert.Equal (new Vector3 (4, 0.2f, 0), Play.Ball.position);
	}

	[Fact]
	public void ABreakableBoxTurnsTheBallBackAndGoes () {
		Play.Level (6);
		Play.Put ("left", 0, -2);
		Play.Do ("call Camera begin");
		Play.Until (() => Play.Ball.eulerAngles.y == 180);
		// Once the ball has turned to 180, the box is still there 0.96 s later and gone 0.06 s
		// after that.
		Play.Do ("wait 0.96");
		Assert.Equal (1, Play.Count ("stopBox_destroy"));
		Play.Do ("wait 0.06");
		Assert.Equal (0, Play.Count ("stopBox_destroy"));
		Play.Until (() => Play.Find ("happy(Clone)") != null);
		Assert.Equal (new Vector3 (0, 0.2f, -4), Play.Ball.position);
	}

	[Fact]
	public void LevelButtonsMoveBetweenLevelsAndToTheMenu () {
		Play.Level (1);
		Play.Do ("call Camera nextLevel0", "wait 0.2");
		Assert.Equal ("level 2", Play.Text ("levelNum"));
		Play.Do ("call Camera lastLevel0", "wait 0.2");
		Assert.Equal ("level 1", Play.Text ("levelNum"));
		// retry after 3 s clears the ball at once; after a win, a press at (0, -2) also goes to
		// main01.
		Play.Do ("wait 3", "call Camera retry");
		Assert.Equal (0, Play.Count ("boss"));
		Play.Do ("call Camera quit");
		Assert.Equal ("main01", Application.loadedLevelName);
		Play.Level (1);
		Play.Put ("right", 0, 1);
		Play.Do ("call Camera begin");
		Play.Until (() => Play.Find ("happy(Clone)") != null);
		Play.Do ("down 0 -2");
		Assert.Equal ("main01", Application.loadedLevelName);
	}

	[Fact]
	public void AboveLevelTenTheGroundTakesARandomTexture () {
		Play.Level (10);
		Assert.Equal ("ground00", Play.Find ("ground").GetComponent<Renderer> ().material.mainTexture.name);
		Play.Level (11);
		Assert.Contains (Play.Find ("ground").GetComponent<Renderer> ().material.mainTexture.name, new[] { "ground01", "ground02", "ground03" });
	}

	[Fact]
	public void CheckWritesTheLayoutToSaveTxt () {
		Play.Level (1);
		Play.Put ("right", 0, 1);
		Transform point = Play.Find ("createPoint(Clone)").transform;
		point.position = new Vector3 (0.2f, 0, 1.3f);
		Play.Do ("call check check");
		Assert.Equal (new Vector3 (0, 0, 1), point.position);
		string[] lines = File.ReadAllLines (Path.Combine (Application.dataPath, "save.txt"));
		// Each line after the first starts with a create.enemy index followed by a grid position,
		// and the ball and goal lines carry a fourth number. The createPoint moved to (0.2, 1.3)
		// is set back at (0, 1) and written there, and a line of two spaces ends the layout.
		Assert.Equal (new[] { "0 0 0 0 7 1 0 0 0", "1 0 1", "3 0 -2", "3 0 -1", "3 0 0", "4 0 -3 0", "5 3 1 90", "6 0 1", "  " }, lines.Take (9));
		// Pressed again once the helper is taken off, the shorter layout is written over the old one.
		Play.Do ("down 0 1", "up 0 1", "wait 0.2", "call check check");
		Assert.Equal (lines.Take (7).Append ("  "), File.ReadAllLines (Path.Combine (Application.dataPath, "save.txt")).Take (8));
	}
}
