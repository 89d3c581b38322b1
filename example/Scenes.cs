using System;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

/// <summary>
/// The host's part of the scenes, built in code in place of the engine's scene files and wired as the
/// Inspector would: public fields set, buttons' listeners added, and every public Sprite field given a
/// blank placeholder named after the field. Cells are one unit.
/// </summary>
public static class Scenes
{
	private static bool built;

	public static void Register()
	{
		Add("Menu", Menu);
		Add("LevelSelect", LevelSelect);
		for (int n = 1; n <= 25; n++)
		{
			int level = n;
			Add("Lvl_" + n, () => Level(level));
		}
		Add("Lvl_Complete", Complete);
		Add("Restart", Restart);
		Add("Finish", FinishScreen);
		Add("Mirror", Mirror);
		Add("Keys", Keys);
		Host.AddResource("Assets/Sprites/Ui/Button", new Sprite("locked"));
	}

	private static void Add(string name, Action build)
	{
		Host.AddScene(name, () =>
		{
			built = true;
			build();
		});
	}

	public static void Load(string scene)
	{
		SceneManager.LoadScene(scene);
		Host.Frame();
		Settle();
	}

	/// <summary>
	/// A scene that was just built gets its next frame, so that its behaviours have started.
	/// </summary>
	public static void Settle()
	{
		while (built)
		{
			built = false;
			Host.Frame();
		}
	}

	private static void Menu()
	{
		// CreateAndDestroy starts before AdManager, while AdManager.onlyOne still holds.
		Add<CreateAndDestroy>(Make("CreateAndDestroy"));
		GameObject adManager = Make("AdManager");
		adManager.AddComponent<AudioSource>();
		Add<AdManager>(adManager);
		MenuCtrl menu = Add<MenuCtrl>(Make("MenuCtrl"));
		Button("Play", menu.StartGameButton);
		Button("Levels", () => menu.LoadScene("LevelSelect"));
		MusicOnOff music = Button<MusicOnOff>("Music", m => m.onClick);
		music.GetComponent<Image>().sprite = music.musicOn;
		Button<MainMusic>("MusicToggle", m => m.StartOrStopMusic);
		SoundOnOff sound = Button<SoundOnOff>("Sound", s => s.onClick);
		sound.GetComponent<Image>().sprite = sound.soundOn;
		Button<MainMusic>("BtnSoundOn", m => m.StopSounds);
		Button<MainMusic>("BtnSoundOff", m => m.PlaySounds);
		Button<Share>("Share", s => () => s.ShareToTW(""));
		Button<Star>("Rate", s => () => s.GiveStar(""));
		Button("Quit", menu.Quit);
		Add<ShowBanner>(Make("ShowBanner"));
	}

	private static void LevelSelect()
	{
		MenuCtrl menu = Add<MenuCtrl>(Make("MenuCtrl"));
		GameObject levels = Make("Levels");
		Add<LevelSelectManager>(levels);
		for (int n = 1; n <= 3; n++)
		{
			string scene = "Lvl_" + n;
			GameObject button = Button("Level" + n, () => menu.LoadScene(scene));
			button.transform.parent = levels.transform;
			Stars stars = Add<Stars>(Make("Stars" + n, 0f, 0f, "Untagged", button.transform));
			stars.level = n;
			for (int i = 1; i <= 3; i++)
			{
				Make("Star" + n + "_" + i, i, 0f, "Untagged", stars.transform).AddComponent<Image>();
			}
		}
		Button("FinishScene", menu.LoadFinishScene);
		Button("Menu", () => menu.LoadScene("Menu"));
	}

	/// <summary>
	/// From the start, head at (3, 1): Sag Sag eats the apple, then Sag Sag Sag pushes the stone; Sag
	/// Asagi Asagi falls; Yukari Yukari Sol Sol meets the spike; Yukari Yukari Sag Sag Sag enters the
	/// portal; Yukari Yukari Yukari Yukari reaches the finish.
	/// </summary>
	private static void Level(int n)
	{
		Layout();
		WormControl worm = Worm<WormControl>();
		Add<Apple>(worm.gameObject);
		Paint(worm.kafa, worm.govde_saga, worm.kuyruk_saga);
		Trigger("Apple", 5f, 1f, "Apple");
		GameObject spike = Trigger("Spike", 1f, 3f);
		spike.AddComponent<AudioSource>();
		Add<Civi>(spike);
		Add<RestartGame>(Trigger("FallZone", 4f, -1f)).level = n;
		Add<Portal>(Box("Portal", 6f, 3f, 0.9f, "Untagged").gameObject);
		// The head lands on PortalEnd's top, at (8, 4); PortalStart stands 20 units right of the cell
		// under it, as Portal sets the body 20 units left of PortalStart.
		Make("PortalEnd", 8f, 3f, "PortalEnd").transform.localScale = new Vector3(1f, 2f, 1f);
		Make("PortalStart", 28f, 3f, "PortalStart");
		GameObject finishCell = Trigger("Finish", 3f, 5f);
		finishCell.AddComponent<AudioSource>();
		Finish finish = Add<Finish>(finishCell);
		finish.curLevel = n;
		finish.nextLvl = n + 1;
		finish.starTime_1 = 10;
		finish.starTime_2 = 13;
		finish.starTime_3 = 26;
		GameObject timer = Make("Timer");
		Add<TimeControl>(timer);
		Make("Minute", 0f, 0f, "Untagged", timer.transform).AddComponent<Text>().text = "00";
		Make("Second", 1f, 0f, "Untagged", timer.transform).AddComponent<Text>().text = "00";
		Add<Yukari>(Button("Yukari"));
		Add<Sol>(Button("Sol"));
		Add<Asagi>(Button("Asagi"));
		Add<Sag>(Button("Sag"));
		Add<ShowVideo>(Make("ShowVideo"));
		Add<ShowBanner>(Make("ShowBanner"));
		Button<MenuCtrl>("Reload", m => () => m.refresh("Lvl_" + n));
		Button("YonDebug", worm.YonDebug);
	}

	private static void Complete()
	{
		MenuCtrl menu = Add<MenuCtrl>(Make("MenuCtrl"));
		Make("Level_Text").AddComponent<Text>();
		GameObject prize = Make("PrizeControl");
		Add<PrizeControl>(prize).stars = Enumerable.Range(1, 3).Select(i => Make("Star" + i, i, 0f, "Untagged", prize.transform).AddComponent<Image>()).ToArray();
		Button("Next", menu.LoadNextScene);
		Button("Menu", () => menu.LoadScene("Menu"));
		Add<ShowVideo>(Make("ShowVideo"));
	}

	private static void Restart()
	{
		MenuCtrl menu = Add<MenuCtrl>(Make("MenuCtrl"));
		GameObject text = Make("Level_Text");
		text.AddComponent<Text>();
		Add<Level_Text>(text);
		Button("Retry", menu.Retry);
		Button("Menu", () => menu.LoadScene("Menu"));
		Add<ShowVideo>(Make("ShowVideo"));
	}

	private static void FinishScreen()
	{
		MenuCtrl menu = Add<MenuCtrl>(Make("MenuCtrl"));
		Button("Menu", () => menu.LoadScene("Menu"));
	}

	private static void Mirror()
	{
		GameObject balls = Make("Balls");
		Make("Ball1", 0f, 0f, "Untagged", balls.transform).AddComponent<Rigidbody>();
		Make("Ball2", 1f, 0f, "Untagged", balls.transform).AddComponent<Rigidbody>();
		GameObject gm = Make("_GM");
		gm.AddComponent<Image>().color = new Color(0f, 0f, 0f, 0f);
		Add<Fading>(gm);
		LevelLoader loader = Add<LevelLoader>(Make("LevelLoader"));
		loader.releasedLevel = 1;
		loader.nextLevel = "Menu";
	}

	/// <summary>
	/// The level's walls and stone with the worm under the keyboard controller.
	/// </summary>
	private static void Keys()
	{
		Layout();
		WormControlYedek worm = Worm<WormControlYedek>();
		Paint(null, worm.govde_saga, worm.kuyruk_saga);
		Button("YonDebug", worm.YonDebug);
	}

	/// <summary>
	/// Ground with a gap at x 4, a wall on the left, the wall named Engel at (10, 1) and the stone
	/// TasBlok at (8, 1).
	/// </summary>
	private static void Layout()
	{
		Add<GroundControl>(Box("Ground", 1.5f, 0f, 4f, "Engel", 1f).gameObject);
		Add<GroundControl>(Box("Ground", 10f, 0f, 11f, "Engel", 1f).gameObject);
		Box("Wall", 0f, 3.5f, 1f, "Engel", 6f);
		Box("Engel", 10f, 1f, 1f, "Engel");
		GameObject stone = Box("TasBlok", 8f, 1f, 0.9f, "TasEngel").gameObject;
		stone.AddComponent<AudioSource>();
		stone.AddComponent<AudioSource>();
		Add<Engel>(stone);
	}

	/// <summary>
	/// WormBack at (1, 1), WormMiddle at (2, 1) and WormMain at (3, 1), facing right; each segment's
	/// hinge holds the one before it.
	/// </summary>
	private static T Worm<T>() where T : MonoBehaviour, new()
	{
		GameObject head = Segment("WormMain", 3f, "WormHead", null);
		for (int i = 0; i < 3; i++)
		{
			head.AddComponent<AudioSource>();
		}
		GameObject middle = Segment("WormMiddle", 2f, "WormMiddle", head);
		Add<WormMiddleControl>(middle);
		GameObject back = Segment("WormBack", 1f, "WormBack", middle);
		back.AddComponent<AudioSource>();
		Add<WormBack>(back);
		return Add<T>(head);
	}

	private static GameObject Segment(string name, float x, string tag, GameObject leader)
	{
		GameObject segment = Box(name, x, 1f, 1f, tag).gameObject;
		segment.AddComponent<Image>();
		segment.AddComponent<Rigidbody2D>();
		if (leader != null)
		{
			segment.AddComponent<HingeJoint2D>().connectedBody = leader.GetComponent<Rigidbody2D>();
		}
		return segment;
	}

	private static void Paint(Sprite head, Sprite middle, Sprite back)
	{
		GameObject.Find("WormMain").GetComponent<Image>().sprite = head;
		GameObject.Find("WormMiddle").GetComponent<Image>().sprite = middle;
		GameObject.Find("WormBack").GetComponent<Image>().sprite = back;
	}

	private static GameObject Make(string name, float x = 0f, float y = 0f, string tag = "Untagged", Transform parent = null)
	{
		GameObject made = new GameObject(name);
		made.tag = tag;
		made.transform.parent = parent;
		made.transform.localPosition = new Vector3(x, y);
		return made;
	}

	private static BoxCollider2D Box(string name, float x, float y, float width, string tag, float height = 0f)
	{
		BoxCollider2D box = Make(name, x, y, tag).AddComponent<BoxCollider2D>();
		box.size = new Vector2(width, height == 0f ? width : height);
		return box;
	}

	/// <summary>
	/// A cell that a head walking into it sets off.
	/// </summary>
	private static GameObject Trigger(string name, float x, float y, string tag = "Untagged")
	{
		BoxCollider2D box = Box(name, x, y, 0.9f, tag);
		box.isTrigger = true;
		return box.gameObject;
	}

	private static GameObject Button(string name, Action onClick = null)
	{
		GameObject button = Make(name);
		button.AddComponent<Image>();
		if (onClick != null)
		{
			button.AddComponent<Button>().onClick.AddListener(onClick);
		}
		return button;
	}

	/// <summary>
	/// A button whose listener is a method of a script on the button itself.
	/// </summary>
	private static T Button<T>(string name, Func<T, Action> onClick) where T : Component, new()
	{
		T script = Add<T>(Button(name));
		script.gameObject.AddComponent<Button>().onClick.AddListener(onClick(script));
		return script;
	}

	private static T Add<T>(GameObject target) where T : Component, new()
	{
		T script = target.AddComponent<T>();
		foreach (var field in typeof(T).GetFields().Where(f => f.FieldType == typeof(Sprite)))
		{
			field.SetValue(script, new Sprite(field.Name));
		}
		return script;
	}
}
