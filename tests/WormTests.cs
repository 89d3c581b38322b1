/*
 * Tests the worm in Lvl_1, where the head starts at (3,1) with WormMiddle at (2,1) and WormBack at
 * (1,1), and in the Keys scene, which is driven by key presses. Moves are button clicks, and their
 * effects are read from rounded positions, sprite names and printed sound lines. Positions in
 * later assertions are traced from that start, one cell per accepted move, with each segment
 * taking the cell that the segment ahead of it left.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class WormTests
{
	[Fact]
	public void ArrowsMoveTheWormAndItsSpritesFollowTheBends()
	{
		Play play = new Play("Lvl_1");
		// Yukari moves the head to (3,2) and rotates it to 90 degrees. The middle then sits at a
		// bend, which selects govde_DW. The tail sound prints only after the third move.
		play.Click("Yukari");
		Assert.Equal((3f, 2f), Play.At("WormMain"));
		Assert.Equal((3f, 1f), Play.At("WormMiddle"));
		Assert.Equal((2f, 1f), Play.At("WormBack"));
		Assert.Equal("govde_DW", Play.Sprite("WormMiddle"));
		Assert.Equal("kuyruk_saga", Play.Sprite("WormBack"));
		Assert.Equal(90f, GameObject.Find("WormMain").transform.rotation.eulerAngles.z);
		Assert.Equal(0, play.Count("[sound] WormBack play"));
		play.Click("Yukari", "Yukari");
		Assert.Equal("govde_yukari", Play.Sprite("WormMiddle"));
		Assert.Equal("kuyruk_yukari", Play.Sprite("WormBack"));
		Assert.Equal(1, play.Count("[sound] WormBack play"));
	}

	[Fact]
	public void TheHeadFacesAnAdjacentApple()
	{
		Play play = new Play("Lvl_1");
		Assert.Equal("kafa", Play.Sprite("WormMain"));
		// One Sag puts the head at (4,1), next to the apple at (5,1), and the head sprite switches
		// to kafa_2.
		play.Click("Sag");
		Assert.Equal("kafa_2", Play.Sprite("WormMain"));
	}

	[Fact]
	public void WallsTheBodyAndAReversalBlockAMove()
	{
		Play play = new Play("Lvl_1");
		// Asagi runs into a wall and Sol into the middle segment, so nothing moves.
		play.Click("Asagi", "Sol");
		Assert.Equal((3f, 1f), Play.At("WormMain"));
		Assert.Equal((2f, 1f), Play.At("WormMiddle"));
		// Sag, Sag eats the apple and grows the worm, and Yukari and Sol then leave the tail at
		// (4,1), so Asagi into it is refused.
		play.Click("Sag", "Sag", "Yukari", "Sol", "Asagi");
		Assert.Equal((4f, 2f), Play.At("WormMain"));
		Assert.Equal((4f, 1f), Play.At("WormBack"));
	}

	[Fact]
	public void EatingTheAppleGrowsTheWormByOneSegment()
	{
		Play play = new Play("Lvl_1");
		// The new clone is placed at (3,1) between the middle and the tail, and the tail's hinge
		// is reconnected to it.
		play.Click("Sag", "Sag");
		Assert.Null(GameObject.Find("Apple"));
		Assert.Equal((5f, 1f), Play.At("WormMain"));
		Assert.Equal((4f, 1f), Play.At("WormMiddle"));
		Assert.Equal((3f, 1f), Play.At("WormMiddle(Clone)"));
		Assert.Equal((2f, 1f), Play.At("WormBack"));
		Assert.Same(Play.Get<Rigidbody2D>("WormMiddle(Clone)"), Play.Get<HingeJoint2D>("WormBack").connectedBody);
		Assert.Equal(5, play.Count("[sound] WormMain play"));
	}

	[Fact]
	public void TheSoundFlagSilencesTheWorm()
	{
		// The flag is cleared before the scene loads, so not even the apple-eating run prints a
		// worm sound.
		Play play = new Play("Lvl_1", () => MainMusic.playSounds = false);
		play.Click("Sag", "Sag", "Yukari", "Yukari", "Yukari");
		Assert.Null(GameObject.Find("Apple"));
		Assert.DoesNotContain("[sound] Worm", play.Printed);
	}

	[Fact]
	public void AStoneIsPushedOnlyIntoAFreeCell()
	{
		Play play = new Play("Lvl_1");
		// The stone starts at (8,1). The fifth Sag pushes it to (9,1), and a sixth Sag is refused.
		play.Click("Sag", "Sag", "Sag", "Sag", "Sag");
		Assert.Equal((9f, 1f), Play.At("TasBlok"));
		Assert.Equal((8f, 1f), Play.At("WormMain"));
		Assert.Equal(1, play.Count("[sound] TasBlok play"));
		play.Click("Sag");
		Assert.Equal((9f, 1f), Play.At("TasBlok"));
		Assert.Equal((8f, 1f), Play.At("WormMain"));

		// Dropping the stone to y -1.5 and letting 0.1 s pass prints a second stone sound.
		GameObject.Find("TasBlok").transform.position = new Vector3(9f, -1.5f);
		play.Wait(0.1f);
		Assert.Equal(2, play.Count("[sound] TasBlok play"));
	}

	[Fact]
	public void AStoneIsNeverPushedDownNorUpIntoAnotherStone()
	{
		Play play = new Play("Lvl_1");
		// With the head at (8,2) above the stone, Asagi is refused and the stone stays put.
		play.Click("Yukari", "Sag", "Sag", "Sag", "Sag", "Sag", "Asagi");
		Assert.Equal((8f, 2f), Play.At("WormMain"));
		Assert.Equal((8f, 1f), Play.At("TasBlok"));

		play = new Play("Lvl_1");
		// Pushing upward moves a stone at (3,2) to (3,3), and the second Yukari is then refused.
		GameObject.Find("TasBlok").transform.position = new Vector3(3f, 2f);
		play.Click("Yukari", "Yukari");
		Assert.Equal((3f, 3f), Play.At("TasBlok"));
		Assert.Equal((3f, 2f), Play.At("WormMain"));

		play = new Play("Lvl_1");
		GameObject.Find("TasBlok").transform.position = new Vector3(3f, 2f);
		// A TasEngel-tagged collider at (3,3) blocks the upward push, and the head stays at (3,1).
		GameObject other = new GameObject("Stone");
		other.tag = "TasEngel";
		other.AddComponent<BoxCollider2D>();
		other.transform.position = new Vector3(3f, 3f);
		play.Click("Yukari", "Yukari");
		Assert.Equal((3f, 2f), Play.At("TasBlok"));
		Assert.Equal((3f, 1f), Play.At("WormMain"));
	}

	[Fact]
	public void TheSpikeKillsTheWormAndRestartFollowsInThreeSeconds()
	{
		Play play = new Play("Lvl_1");
		// The head dies at (1,3), the spike sound is scheduled 0.05 s later, and Sag no longer
		// moves the head. Restart loads at 3 s and shows level 1.
		play.Click("Yukari", "Yukari", "Sol", "Sol");
		Assert.True(Play.Get<WormControl>("WormMain").isDead);
		Assert.Equal("kafa_olu", Play.Sprite("WormMain"));
		Assert.Equal(1, play.Count("[sound] Spike play after 0.05 s"));
		play.Click("Sag");
		Assert.Equal((1f, 3f), Play.At("WormMain"));
		play.Wait(2.9f);
		Assert.Equal("Lvl_1", play.Scene);
		play.Wait(0.1f);
		Assert.Equal("Restart", play.Scene);
		Assert.Equal("1", Play.Get<Text>("Level_Text").text);
	}

	[Fact]
	public void TheFallZoneRestartsAfterASecondAndCountsADeath()
	{
		Play play = new Play("Lvl_1");
		// Entering the fall zone loads Restart at 1 s, counts one death and stores level 1 as the
		// last played level.
		play.Click("Sag", "Asagi", "Asagi");
		play.Wait(0.9f);
		Assert.Equal("Lvl_1", play.Scene);
		play.Wait(0.1f);
		Assert.Equal("Restart", play.Scene);
		Assert.Equal(1, ShowVideo.diedCount);
		Assert.Equal(1, MenuCtrl.lastPlayedSceneStatic);
	}

	[Fact]
	public void ThePortalLandsTheHeadOnTopOfPortalEndFacingUp()
	{
		Play play = new Play("Lvl_1");
		// The portal puts the head at (8,4) facing 90 degrees, with the middle at (8,3) below it,
		// and the next Yukari continues upward.
		play.Click("Yukari", "Yukari", "Sag", "Sag", "Sag");
		Assert.Equal((8f, 4f), Play.At("WormMain"));
		Assert.Equal((8f, 3f), Play.At("WormMiddle"));
		Assert.Equal((7f, 3f), Play.At("WormBack"));
		Assert.Equal(90f, GameObject.Find("WormMain").transform.rotation.eulerAngles.z);
		Assert.True(Play.Get<Image>("WormMain").enabled);
		play.Click("Yukari");
		Assert.Equal((8f, 5f), Play.At("WormMain"));
	}

	[Fact]
	public void TheKeyboardControllerMovesWithALockAndGrowsBySprite()
	{
		Play play = new Play("Keys");
		// After S the head is at (3,1). A W pressed right after D is ignored, and the same key
		// works after 0.3 s.
		play.Key(KeyCode.S);
		Assert.Equal((3f, 1f), Play.At("WormMain"));
		play.Wait(0.3f);
		play.Key(KeyCode.D);
		play.Key(KeyCode.W);
		Assert.Equal((4f, 1f), Play.At("WormMain"));
		play.Wait(0.3f);
		play.Key(KeyCode.W);
		Assert.Equal((4f, 2f), Play.At("WormMain"));

		play = new Play("Keys");
		// With the middle segment's collider disabled, this key sequence ends at (2,1) without
		// printing an error.
		Play.Get<BoxCollider2D>("WormMiddle").enabled = false;
		foreach (KeyCode key in new[] { KeyCode.A, KeyCode.W, KeyCode.S, KeyCode.A, KeyCode.D, KeyCode.S, KeyCode.W })
		{
			play.Key(key);
			play.Wait(0.3f);
		}
		Assert.Equal((2f, 1f), Play.At("WormMain"));
		Assert.DoesNotContain("[error]", play.Printed);

		play = new Play("Keys");
		play.Key(KeyCode.D);
		// Calling EatApple directly after one D puts the clone at (2,1) and the tail at (1,1).
		Play.Get<WormControlYedek>("WormMain").EatApple();
		Assert.Equal((2f, 1f), Play.At("WormMiddle(Clone)"));
		Assert.Equal((1f, 1f), Play.At("WormBack"));
	}

	[Fact]
	public void TheKeyboardPushesAStoneOnlyWhenItsSideIsFree()
	{
		Play play = new Play("Keys");
		// D stops at (4,1) without moving a stone at (5,1). After the stone's DkeyPressed call, D
		// pushes it to (6,1) and moves the head to (5,1).
		GameObject.Find("TasBlok").transform.position = new Vector3(5f, 1f);
		play.Key(KeyCode.D);
		play.Wait(0.3f);
		play.Key(KeyCode.D);
		play.Wait(0.3f);
		Assert.Equal((4f, 1f), Play.At("WormMain"));
		Assert.Equal((5f, 1f), Play.At("TasBlok"));
		Play.Get<Engel>("TasBlok").DkeyPressed();
		play.Key(KeyCode.D);
		Assert.Equal((6f, 1f), Play.At("TasBlok"));
		Assert.Equal((5f, 1f), Play.At("WormMain"));
	}

	[Fact]
	public void GroundLogsContactsAndYonDebugLogsTheFacing()
	{
		Play play = new Play("Lvl_1");
		// The "testWormHead" line prints on load and "WormHead" after a move. YonDebug prints the
		// face flag followed by the facing.
		Assert.Contains("[log] testWormHead", play.Printed);
		play.Click("Yukari");
		Assert.Contains("[log] WormHead", play.Printed);
		play.Click("YonDebug");
		Assert.Contains("[log] Face - True\n[log] Yukari\n", play.Printed);
	}
}
