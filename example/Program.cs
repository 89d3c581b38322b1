/*
 * Drives the game from text. Each input line splits into a command word and the rest of the line.
 * The command goes to one of the host's one-frame actions (click, key, mouse, wait), to a scene
 * load, or to a printout. After each line, Scenes.Settle runs extra frames for any scene that was
 * built meanwhile. The loop ends at end of input or once Host.quit is set, and player prefs are
 * saved only after that.
 */
using System;
using System.Globalization;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

// The start: registers the scenes, loads Menu and plays the commands read from standard input, one a
// line: click NAME, key W|A|S|D, mouse, wait SECONDS, load SCENE, show.
Scenes.Register();
Scenes.Load("Menu");
string line;
while (!Host.quit && (line = Console.ReadLine()) != null)
{
	string[] words = line.Trim().Split(' ', 2, StringSplitOptions.RemoveEmptyEntries);
	string argument = words.Length > 1 ? words[1].Trim() : "";
	switch (words.Length == 0 ? "" : words[0])
	{
		case "":
			break;
		case "click":
			GameObject target = GameObject.Find(argument);
			if (target == null)
			{
				Console.WriteLine("no object named " + argument);
				break;
			}
			Host.Click(target);
			break;
		case "key":
			// TryParse also accepts numbers such as 7, so IsDefined rejects anything that is not
			// one of the four key names.
			if (!Enum.TryParse(argument, out KeyCode key) || !Enum.IsDefined(key))
			{
				Console.WriteLine("key takes W, A, S or D");
				break;
			}
			Host.Press(key);
			break;
		case "mouse":
			Host.Mouse();
			break;
		case "wait":
			if (!float.TryParse(argument, NumberStyles.Float, CultureInfo.InvariantCulture, out float seconds))
			{
				Console.WriteLine("wait takes seconds");
				break;
			}
			// Runs seconds divided by 0.02 frames, rounded: wait 1 runs 50 frames, and wait 0.005
			// runs none.
			Host.Wait(seconds);
			break;
		case "load":
			Scenes.Load(argument);
			break;
		case "show":
			Show();
			break;
		default:
			Console.WriteLine("unknown command " + words[0] + " (click, key, mouse, wait, load, show)");
			break;
	}
	Scenes.Settle();
}
PlayerPrefs.Save();

static void Show()
{
	Console.WriteLine("scene " + SceneManager.GetActiveScene().name);
	foreach (GameObject shown in Host.Objects)
	{
		Vector3 position = shown.transform.position;
		string text = shown.name + " [" + shown.tag + "] (" + Number(position.x) + ", " + Number(position.y) + ")";
		Image image = shown.GetComponent<Image>();
		if (image != null)
		{
			text += " image " + (image.sprite == null ? "none" : image.sprite.name) + (image.enabled ? " shown" : " hidden") + (image.color.a < 1f ? " alpha " + Number(image.color.a) : "");
		}
		Text label = shown.GetComponent<Text>();
		if (label != null)
		{
			text += " text \"" + label.text + "\"";
		}
		Console.WriteLine(text);
	}
}

// Rounds to two decimals and always prints a dot: 2.346 prints as 2.35.
static string Number(float value) => Math.Round(value, 2).ToString(CultureInfo.InvariantCulture);
