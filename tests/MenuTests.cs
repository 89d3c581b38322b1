/*
 * Tests the menu and the screens reached from it: the first-launch save, the Play button, the
 * AdManager music object that survives scene loads, the sound flags, the share, rate and quit
 * output, scene buttons, the level-select display and interstitial counting. Results are read from
 * the active scene, the static fields and the printed "[sound]", "[ad]", "[url]" and "[quit]"
 * lines.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class MenuTests
{
	[Fact]
	public void FirstLaunchSavesLevelOneAndPlayLoadsTheReleasedLevel()
	{
		// With empty PlayerPrefs the menu saves AppleWorm_Level 1, and Play loads "Lvl_" followed
		// by the saved level. A preset 3 gives Lvl_3.
		Play play = new Play("Menu");
		Assert.Equal(1, PlayerPrefs.GetInt("AppleWorm_Level"));
		play.Click("Play");
		Assert.Equal("Lvl_1", play.Scene);

		play = new Play("Menu", () => PlayerPrefs.SetInt("AppleWorm_Level", 3));
		play.Click("Play");
		Assert.Equal("Lvl_3", play.Scene);
	}

	[Fact]
	public void MusicStartsOncePersistsAndTogglesFromItsButtons()
	{
		Play play = new Play("Menu");
		AudioSource music = AdManager.Instance.GetComponent<AudioSource>();
		// Music play prints once on load and again by 0.2 s, and no CreateAndDestroy object is
		// left in the scene.
		Assert.Equal(1, play.Count("[sound] AdManager play"));
		play.Wait(0.2f);
		Assert.Equal(2, play.Count("[sound] AdManager play"));
		Assert.Null(GameObject.Find("CreateAndDestroy"));

		// Music toggles the AudioSource together with the button sprite. MusicToggle clears
		// musicStart and prints a single stop line.
		play.Click("Music");
		Assert.False(music.isPlaying);
		Assert.Equal("musicOff", Play.Sprite("Music"));
		play.Click("Music");
		Assert.True(music.isPlaying);
		Assert.Equal("musicOn", Play.Sprite("Music"));
		play.Click("MusicToggle");
		Assert.False(AdManager.musicStart);
		Assert.Equal(1, play.Count("[sound] AdManager stop"));
		play.Click("MusicToggle");
		Assert.True(music.isPlaying);

		// After a scene change, the object found by the name AdManager is still the same instance.
		play.Click("Levels");
		Assert.Same(AdManager.Instance.gameObject, GameObject.Find("AdManager"));
	}

	[Fact]
	public void OnlyTheFirstAdManagerPersists()
	{
		Play play = new Play("Menu");
		AdManager first = AdManager.Instance;
		// Reloading Menu keeps the first instance, prints no second play line and leaves exactly
		// one AdManager object after another scene load.
		Scenes.Load("Menu");
		Assert.Same(first, AdManager.Instance);
		Assert.Equal(1, play.Count("[sound] AdManager play"));
		play.Click("Levels");
		Assert.Single(Host.Objects, o => o.name == "AdManager");
		Assert.Same(first.gameObject, GameObject.Find("AdManager"));
	}

	[Fact]
	public void SoundButtonsTurnGameSoundsOffAndOn()
	{
		Play play = new Play("Menu");
		// Sound flips MainMusic.playSounds and its sprite. BtnSoundOn and BtnSoundOff hide
		// themselves and show each other while setting the flag.
		play.Click("Sound");
		Assert.False(MainMusic.playSounds);
		Assert.Equal("soundOff", Play.Sprite("Sound"));
		play.Click("Sound");
		Assert.True(MainMusic.playSounds);

		play.Click("BtnSoundOn");
		Assert.False(MainMusic.playSounds);
		Assert.False(Play.Get<Image>("BtnSoundOn").enabled);
		Assert.True(Play.Get<Image>("BtnSoundOff").enabled);
		play.Click("BtnSoundOff");
		Assert.True(MainMusic.playSounds);
		Assert.True(Play.Get<Image>("BtnSoundOn").enabled);
	}

	[Fact]
	public void ShareRateAndQuit()
	{
		Play play = new Play("Menu");
		// The three buttons print a share link, a store link and a quit line, and Host.quit is
		// set.
		play.Click("Share", "Rate", "Quit");
		Assert.Contains("[url] http://twitter.com/intent/tweet?text=", play.Printed);
		Assert.Contains("%0AYou+can+play+it+from%3A%0Ahttps%3A%2F%2Fplay.google.com%2Fstore", play.Printed);
		Assert.Contains("[url] https://play.google.com/store/apps/details?id=", play.Printed);
		Assert.Contains("[quit]", play.Printed);
		Assert.True(Host.quit);
	}

	[Fact]
	public void SceneButtonsLoadTheirScenes()
	{
		Play play = new Play("Menu");
		play.Click("Levels");
		Assert.Equal("LevelSelect", play.Scene);
		play.Click("FinishScene");
		Assert.Equal("Finish", play.Scene);
		// Reload on a level counts a death, so diedCount becomes 1.
		play.Click("Menu", "Play", "Reload");
		Assert.Equal("Lvl_1", play.Scene);
		Assert.Equal(1, ShowVideo.diedCount);

		// Retry loads the level stored in lastPlayedSceneStatic. With it still 4, Next on the
		// result scene loads Lvl_5 and leaves the saved stars of Lvl_5 unchanged.
		MenuCtrl.lastPlayedSceneStatic = 4;
		Scenes.Load("Restart");
		play.Click("Retry");
		Assert.Equal("Lvl_4", play.Scene);

		PlayerPrefs.SetInt("Lvl_5_Star", 2);
		Scenes.Load("Lvl_Complete");
		play.Click("Next");
		Assert.Equal("Lvl_5", play.Scene);
		Assert.Equal(2, PlayerPrefs.GetInt("Lvl_5_Star"));
	}

	[Fact]
	public void LevelSelectLocksTheButtonsAndFillsSavedStars()
	{
		// With no AppleWorm_Level saved, buttons 1 to 3 all show locked. The saved 2 for level 2
		// fills the first two of its star images, and the stars of level 1 stay empty.
		new Play("LevelSelect", () => PlayerPrefs.SetInt("Lvl_2_Star", 2));
		Assert.All(new[] { "Level1", "Level2", "Level3" }, b => Assert.Equal("locked", Play.Sprite(b)));
		Assert.Equal(new[] { "yildizDolu", "yildizDolu", null }, new[] { "Star2_1", "Star2_2", "Star2_3" }.Select(Play.Sprite));
		Assert.Null(Play.Sprite("Star1_1"));
	}

	[Fact]
	public void AdsShowTheBannerAndOneInterstitialPerLevelStart()
	{
		Play play = new Play("Menu");
		// The banner line prints on menu load. Play followed by Reload gives one interstitial, and
		// finishing the level gives a second one on the way to Lvl_Complete.
		Assert.Contains("[ad] banner YOUR_BANNER_AD_UNIT_ID Banner BOTTOM_CENTER", play.Printed);
		play.Click("Play");
		play.Click("Reload");
		Assert.Equal(1, play.Count("[ad] interstitial YOUR_INTERSTITIAL_AD_UNIT_ID"));
		play.Click("Yukari", "Yukari", "Yukari", "Yukari");
		play.Wait(1f);
		Assert.Equal("Lvl_Complete", play.Scene);
		Assert.Equal(2, play.Count("[ad] interstitial YOUR_INTERSTITIAL_AD_UNIT_ID"));
	}

	[Fact]
	public void EverySixthDeathOrReloadShowsAnInterstitial()
	{
		Play play = new Play("Menu");
		// Play and five Reloads print one interstitial, and the sixth Reload prints the second one
		// and leaves diedCount at 0.
		play.Click("Play", "Reload", "Reload", "Reload", "Reload", "Reload");
		Assert.Equal(1, play.Count("[ad] interstitial YOUR_INTERSTITIAL_AD_UNIT_ID"));
		play.Click("Reload");
		Assert.Equal(2, play.Count("[ad] interstitial YOUR_INTERSTITIAL_AD_UNIT_ID"));
		Assert.Equal(0, ShowVideo.diedCount);
	}
}
