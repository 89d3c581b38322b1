/*
 * Starts one test run of the game. The constructor redirects Console output into a private writer,
 * clears the host, PlayerPrefs and the listed static fields, runs the optional preset, then
 * registers the scenes and loads the requested one. Click, Key and Wait each do one host action
 * followed by Settle, and the static helpers look objects up by name in the scene that is active
 * at that moment. Tests run one at a time because they share the Console, the host and these
 * statics.
 */
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// A fresh start of the game in one scene, built by the example's scene builders and driven through
/// the engine stand-in's frames, keeping what was printed.
/// </summary>
public sealed class Play
{
	/// <summary>
	/// Holds all console output since construction, and Printed and Count read from it.
	/// </summary>
	private readonly StringWriter printed = new StringWriter();

	public Play(string scene, Action before = null)
	{
		Console.SetOut(this.printed);
		Host.Reset();
		PlayerPrefs.DeleteAll();
		AdManager.Instance = null;
		AdManager.onlyOne = true;
		AdManager.musicStart = false;
		AdManager.musicPaused = false;
		AdManager.howManyDied = 0;
		ShowVideo.showed = false;
		ShowVideo.diedCount = 0;
		MainMusic.playSounds = true;
		MenuCtrl.releasedLevelStatic = 0;
		MenuCtrl.lastPlayedSceneStatic = 0;
		Finish.currentLevel = 0;
		// The preset runs after DeleteAll and the resets but before the scene loads, so start-up
		// code sees the preset values (for example AppleWorm_Level 3 in the menu tests).
		before?.Invoke();
		Scenes.Register();
		Scenes.Load(scene);
	}

	public string Printed => this.printed.ToString();

	/// <summary>
	/// Counts only whole lines that match exactly, so "[sound] Spike play after 0.05 s" is not
	/// counted as "[sound] Spike play".
	/// </summary>
	public int Count(string line) => this.Printed.Split(Environment.NewLine).Count(l => l == line);

	public string Scene => SceneManager.GetActiveScene().name;

	public void Click(params string[] names)
	{
		foreach (string name in names)
		{
			// Settle runs after every name, so a scene loaded by one click is active before the
			// next name is looked up, as in Click("Menu", "Play", "Reload").
			Host.Click(GameObject.Find(name));
			Scenes.Settle();
		}
	}

	public void Key(KeyCode key)
	{
		Host.Press(key);
		Scenes.Settle();
	}

	public void Wait(float seconds)
	{
		Host.Wait(seconds);
		Scenes.Settle();
	}

	public static T Get<T>(string name) => GameObject.Find(name).GetComponent<T>();

	public static (float, float) At(string name)
	{
		Vector3 position = GameObject.Find(name).transform.position;
		// Rounding to three decimals lets positions compare equal to whole-cell tuples such as
		// (3f, 5f).
		return ((float)Math.Round(position.x, 3), (float)Math.Round(position.y, 3));
	}

	/// <summary>
	/// Returns null for an image without a sprite, which the star checks use for empty slots.
	/// </summary>
	public static string Sprite(string name) => Get<Image>(name).sprite?.name;
}
