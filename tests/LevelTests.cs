/*
 * Tests what happens when a level is finished, how stars depend on elapsed time, the on-screen
 * timer, the result screen and the Mirror loader scene. Each test builds a fresh Play in a scene,
 * clicks named objects or advances time, then checks PlayerPrefs, static fields, printed lines and
 * the active scene. Scene changes show up only after the Wait that passes their delay, so the
 * waits bracket each delay from both sides.
 */
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class LevelTests
{
	/// <summary>
	/// From the Lvl_1 start (head at 3,1), four Yukari clicks raise the head to (3,5), which
	/// finishes the level.
	/// </summary>
	private static readonly string[] Finishing = { "Yukari", "Yukari", "Yukari", "Yukari" };

	[Fact]
	public void FinishingStopsTheTimerSavesStarsUnlocksAndLoadsTheResult()
	{
		Play play = new Play("Lvl_1");
		play.Click(Finishing);
		// The timer stops, three stars and an unlocked level 2 are saved and written to
		// PlayerPrefs.txt, and the finish sound prints once.
		Assert.True(Play.Get<TimeControl>("Timer").stopped);
		Assert.Equal(3, PlayerPrefs.GetInt("Lvl_1_Star"));
		Assert.Equal(2, PlayerPrefs.GetInt("AppleWorm_Level"));
		Assert.Contains("Lvl_1_Star=3", File.ReadAllText("PlayerPrefs.txt"));
		Assert.Equal(1, play.Count("[sound] Finish play"));
		// Sol leaves the head at (3,5), so moves made after finishing are ignored.
		play.Click("Sol");
		Assert.Equal((3f, 5f), Play.At("WormMain"));
		// The result scene loads between 0.7 and 0.8 s after the finish.
		play.Wait(0.7f);
		Assert.Equal("Lvl_1", play.Scene);
		play.Wait(0.1f);
		Assert.Equal("Lvl_Complete", play.Scene);

		// Finishing Lvl_25 leads to the Finish scene instead of Lvl_Complete.
		play = new Play("Lvl_25");
		play.Click(Finishing);
		play.Wait(0.8f);
		Assert.Equal("Finish", play.Scene);
	}

	[Fact]
	public void StarsFollowTheTimeAndTheBestOnlyRises()
	{
		// With a best of 2 saved, runs at 13, 14, 26 and 27 s earn 3, 2, 2 and 1 stars. So the
		// bounds lie between 13 and 14 s and between 26 and 27 s, and the 3 from the first run
		// stays the best.
		Play play = new Play("Lvl_1", () => PlayerPrefs.SetInt("Lvl_1_Star", 2));
		foreach ((int seconds, int stars) in new[] { (13, 3), (14, 2), (26, 2), (27, 1) })
		{
			// Reloading starts each run from a fresh scene, and the timer is set before the
			// finishing clicks.
			Scenes.Load("Lvl_1");
			Play.Get<TimeControl>("Timer").totalSecond = seconds;
			play.Click(Finishing);
			Assert.Equal(stars, PlayerPrefs.GetInt("Lvl_1_StarTemp"));
		}
		Assert.Equal(3, PlayerPrefs.GetInt("Lvl_1_Star"));
	}

	[Fact]
	public void OnlyTheFurthestLevelUnlocksTheNext()
	{
		// Finishing level 1 while level 5 is already released leaves both the saved value and the
		// static value at 5.
		Play play = new Play("Lvl_1", () => PlayerPrefs.SetInt("AppleWorm_Level", 5));
		play.Click(Finishing);
		Assert.Equal(5, PlayerPrefs.GetInt("AppleWorm_Level"));
		Assert.Equal(5, MenuCtrl.releasedLevelStatic);
	}

	[Fact]
	public void TheTimerShowsMinutesAndSecondsEachSecond()
	{
		Play play = new Play("Lvl_1");
		// At 0.5 s the seconds field still shows 00 and at 1.1 s it shows 01. After 75.1 s in all
		// it reads 01:15 with totalSecond 75.
		play.Wait(0.5f);
		Assert.Equal("00", Play.Get<Text>("Second").text);
		play.Wait(0.6f);
		Assert.Equal("01", Play.Get<Text>("Second").text);
		play.Wait(74f);
		Assert.Equal(("01", "15"), (Play.Get<Text>("Minute").text, Play.Get<Text>("Second").text));
		Assert.Equal(75, Play.Get<TimeControl>("Timer").totalSecond);
	}

	[Fact]
	public void TheResultScreenShowsTheLevelAndFillsThisRunsStarsHalfASecondApart()
	{
		Play play = new Play("Lvl_1");
		play.Click(Finishing);
		play.Wait(0.8f);
		Assert.Equal("1", Play.Get<Text>("Level_Text").text);
		string[] stars = { "Star1", "Star2", "Star3" };
		// 1.35 s after the finish only the first star is filled, and by 2.35 s all three are.
		play.Wait(0.55f);
		Assert.Equal(new[] { "starDolu", null, null }, stars.Select(Play.Sprite));
		play.Wait(1f);
		Assert.Equal(new[] { "starDolu", "starDolu", "starDolu" }, stars.Select(Play.Sprite));
	}

	[Fact]
	public void LevelLoaderSavesProgressAndFadesOutIntoItsNextScene()
	{
		// Loading Mirror saves 1 and counts one death. A mouse press then fades the _GM image to
		// about half alpha by 0.4 s, and Menu is active by 0.8 s.
		Play play = new Play("Mirror");
		Assert.Equal(1, PlayerPrefs.GetInt("Mirror_Level"));
		Assert.Equal(1, AdManager.howManyDied);
		Host.Mouse();
		play.Wait(0.4f);
		Assert.InRange(Play.Get<Image>("_GM").color.a, 0.45f, 0.55f);
		play.Wait(0.4f);
		Assert.Equal("Menu", play.Scene);

		// A saved 3 is kept when Mirror loads.
		new Play("Mirror", () => PlayerPrefs.SetInt("Mirror_Level", 3));
		Assert.Equal(3, PlayerPrefs.GetInt("Mirror_Level"));
	}
}
