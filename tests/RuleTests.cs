/*
 * Xunit tests that drive the game through Play and assert on scene objects and PlayerPrefs. Each
 * test loads a scene with Play.Splash, Play.Menu or Play.Level, scripts input as Play.Do command
 * strings such as "wait" and "call", and polls with Play.Until before its checks.
 */
using System.Linq;
using UnityEngine;
using Xunit;

// The rules and error paths that the jobs rest on.
public class RuleTests {

	[Fact]
	public void BuyingNeedsCoinsAtLeastThePrice () {
		Play.Splash ();
		PlayerPrefs.SetInt ("goldCount", 3);
		// With 3 coins, tapping skin 3 after a 3.1-second wait changes nothing: goldCount,
		// ballPifu03 and ballPifuUse keep 3, 0 and 0.
		Play.Do ("wait 3.1", "call button(Clone)#3 OnClick");
		Assert.Equal ("金币不足", Play.Skin (3).tisLabel.text);
		Assert.Equal ("购买", Play.Skin (3).buttonLabel.text);
		Assert.Equal (new[] { 3, 0, 0 }, new[] { PlayerPrefs.GetInt ("goldCount"), PlayerPrefs.GetInt ("ballPifu03"), PlayerPrefs.GetInt ("ballPifuUse") });
		Play.Do ("call button(Clone)#1 OnClick");
		Assert.Equal ("0", Play.Text ("goldCount"));
		Assert.Equal ("使用中", Play.Skin (1).buttonLabel.text);
	}

	[Fact]
	public void SkinPagesStopAtEitherEnd () {
		Play.Menu ();
		Play.Do ("call Main previous", "wait 1");
		// Paging back from the first page holds ballUI at x 0 and keeps the previous button.
		Assert.Equal (0, Play.Find ("ballUI").transform.localPosition.x);
		Assert.NotNull (Play.Find ("previous"));
		PlayerPrefs.SetInt ("ballPifuUse", 3);
		// The scene is reloaded so the stored ballPifuUse of 3 takes effect before paging next,
		// which must then hold ballUI at x -1200.
		Engine.Load (1);
		Play.Do ("call Main next", "wait 1");
		Assert.Equal (-1200, Play.Find ("ballUI").transform.localPosition.x);
		Assert.NotNull (Play.Find ("next"));
	}

	[Fact]
	public void HelperButtonsAreCentredAndHiddenByTheLevelsAllowances () {
		Play.Level (4);
		// Level 4 shows two helper buttons at x -60 and 60, level 8 three at -110, 0 and 110; a
		// button the level withholds is absent, not just moved.
		Assert.Equal (new float[] { -60, 60 }, new[] { "turnRight", "turnReturn" }.Select (b => Play.Find (b).transform.localPosition.x));
		Assert.Null (Play.Find ("turnBack"));
		Play.Level (8);
		Assert.Equal (new float[] { -110, 0, 110 }, new[] { "turnRight", "turnBack", "turnReturn" }.Select (b => Play.Find (b).transform.localPosition.x));
		Assert.Null (Play.Find ("turnLeft"));
	}

	[Fact]
	public void AHelperReplacesTheOneOnItsPointAndIsLostOffTheGrid () {
		Play.Level (7);
		Play.Put ("right", -3, 2);
		Assert.Equal (1, Play.Count ("worker_right"));
		Assert.Equal ("0", Play.Text ("rightNum"));
		// After a right helper is put at (-3, 2), create_right leaves the worker count at 1.
		Play.Do ("call Camera create_right");
		Assert.Equal (1, Play.Count ("worker_right"));
		Play.Put ("left", 0, 0);
		Assert.Equal (0, Play.Count ("worker_left"));
		Assert.Equal ("1", Play.Text ("leftNum"));
	}

	[Fact]
	public void AHelperFromTheLevelDataIsPassedUntilOneIsPutDownOverIt () {
		Play.Level (7);
		Play.Do ("call Camera begin");
		// The ball ends at x -3 with y angle 0 once the lose effect appears.
		Play.Until (() => Play.Find ("loseFX(Clone)") != null);
		Assert.Equal (-3, Play.Ball.position.x);
		Assert.Equal (0, Play.Ball.eulerAngles.y);
	}

	[Fact]
	public void TheGoalNeedsAllThreeGold () {
		Play.Level (3);
		Play.Put ("back", 0, 0);
		Play.Do ("call Camera begin");
		Play.Until (() => Play.Find ("loseFX(Clone)") != null);
		Assert.Equal ("1", Play.Text ("gold"));
		// With one coin collected, the ball stops between z -3.1 and -2.9 and the happy effect
		// never appears.
		Assert.InRange (Play.Ball.position.z, -3.1f, -2.9f);
		Assert.Null (Play.Find ("happy(Clone)"));

		Play.Level (9);
		Play.Put ("right", -3, 0);
		Play.Do ("call Camera begin");
		Play.Until (() => Play.Find ("lose") != null);
		Assert.Equal (new Vector3 (0, 0.2f, 0), Play.Ball.position);
		Assert.Null (Play.Find ("happy(Clone)"));
		Assert.Equal (new[] { 9, 0 }, new[] { PlayerPrefs.GetInt ("level"), PlayerPrefs.GetInt ("goldCount") });
		// After a further 5.3 seconds the level label still shows level 9.
		Play.Do ("wait 5.3");
		Assert.Equal ("level 9", Play.Text ("levelNum"));
	}
}
