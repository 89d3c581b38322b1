// A plain stand-in for the engine that hosts the game's scripts, written from its callers in src/ and
// example/: only the types and members that they use. No gravity, no forces and no rendering:
// positions change only when a script or the host sets them, and what a player would see or hear is
// printed, one line each.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Reflection;
using UnityEngine.UI;

namespace UnityEngine
{
	public class Object
	{
		public string name;

		internal bool destroyed;

		internal virtual bool Gone => this.destroyed;

		public static void Destroy(GameObject obj)
		{
			if (obj != null)
			{
				Host.destroyQueue.Add(obj);
			}
		}

		/// <summary>
		/// Copies the object with its components' field values, as a new object under the parent.
		/// </summary>
		public static GameObject Instantiate(GameObject original, Transform parent)
		{
			// Only the object itself is copied, not its children, unlike Unity, which clones the
			// whole hierarchy; each component is a shallow memberwise copy.
			GameObject copy = new GameObject(original.name + "(Clone)");
			copy.tag = original.tag;
			copy.transform.parent = parent;
			copy.transform.localPosition = original.transform.localPosition;
			copy.transform.rotation = original.transform.rotation;
			copy.transform.localScale = original.transform.localScale;
			foreach (Component component in original.components.Where(c => !(c is Transform)))
			{
				Component clone = component.Copy();
				clone.gameObject = copy;
				copy.components.Add(clone);
			}
			return copy;
		}

		public static void DontDestroyOnLoad(GameObject target)
		{
			target.kept = true;
		}

		public static bool operator ==(Object a, Object b)
		{
			bool aNull = ReferenceEquals(a, null) || a.Gone;
			bool bNull = ReferenceEquals(b, null) || b.Gone;
			return aNull || bNull ? aNull && bNull : ReferenceEquals(a, b);
		}

		public static bool operator !=(Object a, Object b) => !(a == b);

		public override bool Equals(object other) => other is Object o && this == o;

		public override int GetHashCode() => base.GetHashCode();
	}

	public class GameObject : Object
	{
		/// <summary>
		/// Any string is accepted as a tag here, unlike Unity, which throws for a tag not defined
		/// in the project.
		/// </summary>
		public string tag = "Untagged";

		internal readonly List<Component> components = new List<Component>();

		internal bool kept;

		public Transform transform { get; }

		public GameObject(string name)
		{
			this.name = name;
			this.transform = this.AddComponent<Transform>();
			Host.objects.Add(this);
		}

		public T AddComponent<T>() where T : Component, new()
		{
			T component = new T();
			component.gameObject = this;
			this.components.Add(component);
			return component;
		}

		public T GetComponent<T>() => this.components.OfType<T>().FirstOrDefault();

		public T[] GetComponents<T>() => this.components.OfType<T>().ToArray();

		public T[] GetComponentsInChildren<T>() => this.components.OfType<T>().Concat(this.transform.children.SelectMany(c => c.gameObject.GetComponentsInChildren<T>())).ToArray();

		public static GameObject Find(string name) => Host.objects.FirstOrDefault(o => o.name == name);

		/// <summary>
		/// A tag that no object uses gives null here, unlike Unity, which throws for a tag not
		/// defined in the project.
		/// </summary>
		public static GameObject FindWithTag(string tag) => Host.objects.FirstOrDefault(o => o.tag == tag);

		public static GameObject FindGameObjectWithTag(string tag) => FindWithTag(tag);
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }

		public Transform transform => this.gameObject.transform;

		public string tag => this.gameObject.tag;

		internal override bool Gone => this.gameObject.Gone;

		internal Component Copy() => (Component)this.MemberwiseClone();

		public T GetComponent<T>() => this.gameObject.GetComponent<T>();

		public T[] GetComponents<T>() => this.gameObject.GetComponents<T>();

		public T[] GetComponentsInChildren<T>() => this.gameObject.GetComponentsInChildren<T>();
	}

	public class Behaviour : Component
	{
		/// <summary>
		/// A plain field here: changing it sends no OnEnable or OnDisable, unlike Unity.
		/// </summary>
		public bool enabled = true;

		public bool isActiveAndEnabled => this.enabled && !this.Gone;
	}

	public class MonoBehaviour : Behaviour
	{
		public void StartCoroutine(IEnumerator routine)
		{
			Host.StartRoutine(this, routine);
		}

		public void StopCoroutine(IEnumerator routine)
		{
			Host.routines.ForEach(r => r.live &= r.body != routine);
		}

		public void StopAllCoroutines()
		{
			Host.routines.ForEach(r => r.live &= r.owner != this);
		}
	}

	/// <summary>
	/// Moves with its parent; the parent's rotation and scale are not applied.
	/// </summary>
	public class Transform : Component
	{
		public Vector3 localPosition;

		public Quaternion rotation;

		public Vector3 localScale = new Vector3(1f, 1f, 1f);

		internal readonly List<Transform> children = new List<Transform>();

		private Transform parentTransform;

		public Transform parent
		{
			get => this.parentTransform;
			set
			{
				this.parentTransform?.children.Remove(this);
				this.parentTransform = value;
				value?.children.Add(this);
			}
		}

		public Vector3 position
		{
			get => this.parent == null ? this.localPosition : this.parent.position + this.localPosition;
			set => this.localPosition = this.parent == null ? value : value - this.parent.position;
		}
	}

	public struct Vector2
	{
		public float x;

		public float y;

		public Vector2(float x, float y)
		{
			this.x = x;
			this.y = y;
		}

		public static Vector2 up => new Vector2(0f, 1f);

		public static Vector2 down => new Vector2(0f, -1f);

		public static Vector2 left => new Vector2(-1f, 0f);

		public static Vector2 right => new Vector2(1f, 0f);

		public static bool operator ==(Vector2 a, Vector2 b) => a.x == b.x && a.y == b.y;

		public static bool operator !=(Vector2 a, Vector2 b) => !(a == b);

		public override bool Equals(object other) => other is Vector2 v && this == v;

		public override int GetHashCode() => (this.x, this.y).GetHashCode();
	}

	public struct Vector3
	{
		public float x;

		public float y;

		public float z;

		public Vector3(float x, float y, float z = 0f)
		{
			this.x = x;
			this.y = y;
			this.z = z;
		}

		public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);

		public static Vector3 operator -(Vector3 a, Vector3 b) => new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
	}

	/// <summary>
	/// Keeps the angles it was made from; nothing turns by it.
	/// </summary>
	public struct Quaternion
	{
		public Vector3 eulerAngles;

		public static Quaternion Euler(float x, float y, float z) => new Quaternion { eulerAngles = new Vector3(x, y, z) };
	}

	public struct Color
	{
		public float r;

		public float g;

		public float b;

		public float a;

		public Color(float r, float g, float b, float a)
		{
			this.r = r;
			this.g = g;
			this.b = b;
			this.a = a;
		}
	}

	public static class Mathf
	{
		public static float Clamp01(float value) => Math.Clamp(value, 0f, 1f);
	}

	/// <summary>
	/// A blank placeholder with a name.
	/// </summary>
	public class Sprite : Object
	{
		public Sprite(string name)
		{
			this.name = name;
		}
	}

	public struct Bounds
	{
		public Vector3 size;
	}

	public class Collider2D : Behaviour
	{
		public bool isTrigger;
	}

	public class BoxCollider2D : Collider2D
	{
		public Vector2 size = new Vector2(1f, 1f);

		public Bounds bounds => new Bounds { size = new Vector3(this.size.x * Math.Abs(this.transform.localScale.x), this.size.y * Math.Abs(this.transform.localScale.y)) };

		internal bool Reaches(float x, float y, float marginX, float marginY) => Math.Abs(x - this.transform.position.x) <= this.bounds.size.x / 2f + marginX && Math.Abs(y - this.transform.position.y) <= this.bounds.size.y / 2f + marginY;
	}

	public class Collision2D
	{
		public GameObject gameObject;
	}

	public struct RaycastHit2D
	{
		public Collider2D collider;

		public Transform transform => this.collider == null ? null : this.collider.transform;
	}

	public static class Physics2D
	{
		/// <summary>
		/// The first enabled collider whose box holds the origin; the scripts only probe a point.
		/// </summary>
		public static RaycastHit2D Raycast(Vector2 origin, Vector2 direction, float distance)
		{
			// Direction and distance are ignored, unlike Unity, which returns the first collider
			// along the ray.
			return new RaycastHit2D { collider = Host.Colliders().FirstOrDefault(c => c.Reaches(origin.x, origin.y, 0f, 0f)) };
		}
	}

	public class Rigidbody2D : Component
	{
		public Vector2 velocity;

		public bool simulated = true;
	}

	public class Rigidbody : Component
	{
	}

	public class HingeJoint2D : Component
	{
		public Rigidbody2D connectedBody;
	}

	public class AudioSource : Behaviour
	{
		/// <summary>
		/// Set only by the calls below and never cleared when a sound would end, unlike Unity's
		/// read-only property, which follows the clip.
		/// </summary>
		public bool isPlaying;

		private void Say(string what, bool playing)
		{
			this.isPlaying = playing;
			Console.WriteLine("[sound] " + this.gameObject.name + " " + what);
		}

		public void Play() => this.Say("play", true);

		public void PlayDelayed(float delay) => this.Say("play after " + delay + " s", true);

		public void Stop() => this.Say("stop", false);

		public void Pause() => this.Say("pause", false);

		public void UnPause() => this.Say("resume", true);
	}

	/// <summary>
	/// Kept in memory; Save writes them to a plain file in the working folder, which the first read
	/// loads.
	/// </summary>
	public static class PlayerPrefs
	{
		private const string FileName = "PlayerPrefs.txt";

		private static Dictionary<string, int> values;

		private static Dictionary<string, int> Values => values ??= File.Exists(FileName)
			? File.ReadAllLines(FileName).Select(l => l.Split('=')).ToDictionary(p => p[0], p => int.Parse(p[1]))
			: new Dictionary<string, int>();

		public static int GetInt(string key) => Values.TryGetValue(key, out int value) ? value : 0;

		public static void SetInt(string key, int value) => Values[key] = value;

		public static void Save() => File.WriteAllLines(FileName, Values.Select(p => p.Key + "=" + p.Value));

		public static void DeleteAll()
		{
			values = new Dictionary<string, int>();
			File.Delete(FileName);
		}
	}

	public static class Application
	{
		public static void OpenURL(string url) => Console.WriteLine("[url] " + url);

		/// <summary>
		/// The player keeps running here, unlike Unity; only Host.quit is set, which the program's
		/// input loop checks.
		/// </summary>
		public static void Quit()
		{
			Console.WriteLine("[quit]");
			Host.quit = true;
		}
	}

	/// <summary>
	/// Only four keys, unlike Unity's full list; the program rejects any name that Enum.IsDefined
	/// does not find among them.
	/// </summary>
	public enum KeyCode
	{
		A,
		D,
		S,
		W
	}

	public static class Input
	{
		public static bool GetKeyDown(KeyCode key) => Host.key == key;

		/// <summary>
		/// Only the left button (0) can be pressed here; buttons 1 and 2 always give false.
		/// </summary>
		public static bool GetMouseButtonDown(int button) => button == 0 && Host.mouse;
	}

	public static class Debug
	{
		public static void Log(object message) => Console.WriteLine("[log] " + message);
	}

	public static class Resources
	{
		public static T Load<T>(string path) where T : Object => Host.resources.GetValueOrDefault(path) as T;
	}

	public class WWW
	{
		public static string EscapeURL(string s) => WebUtility.UrlEncode(s);
	}

	public class WaitForSeconds
	{
		internal readonly float seconds;

		public WaitForSeconds(float seconds)
		{
			this.seconds = seconds;
		}
	}

	public static class Time
	{
		/// <summary>
		/// Always the fixed frame length of 0.02 s, unlike Unity, where it follows each frame's
		/// real duration.
		/// </summary>
		public static float deltaTime => (float)Host.FrameLength;
	}

	/// <summary>
	/// The engine's own part that the host drives: the objects, the frame loop, the scenes and assets
	/// that the host registers, and the input of the frame.
	/// </summary>
	public static class Host
	{
		public const double FrameLength = 0.02;

		public static bool quit;

		internal static readonly List<GameObject> objects = new List<GameObject>();

		internal static readonly List<GameObject> destroyQueue = new List<GameObject>();

		internal static readonly List<Routine> routines = new List<Routine>();

		internal static readonly Dictionary<string, Object> resources = new Dictionary<string, Object>();

		private static readonly Dictionary<string, Action> scenes = new Dictionary<string, Action>();

		private static readonly HashSet<MonoBehaviour> started = new HashSet<MonoBehaviour>();

		private static readonly HashSet<(BoxCollider2D, BoxCollider2D)> contacts = new HashSet<(BoxCollider2D, BoxCollider2D)>();

		internal static string activeScene = "";

		internal static string pendingScene;

		internal static KeyCode? key;

		internal static bool mouse;

		private static GameObject clicked;

		private static long frame;

		private static double time;

		internal class Routine
		{
			public MonoBehaviour owner;

			public IEnumerator body;

			public bool live = true;

			public long notBefore;

			public double resumeAt;
		}

		public static IEnumerable<GameObject> Objects => objects;

		public static void AddScene(string name, Action build) => scenes[name] = build;

		public static void AddResource(string path, Object asset) => resources[path] = asset;

		/// <summary>
		/// A click on the object during one frame: OnMouseDown to its behaviours, then its Button's
		/// onClick.
		/// </summary>
		public static void Click(GameObject target)
		{
			clicked = target;
			Frame();
			clicked = null;
		}

		public static void Press(KeyCode down)
		{
			key = down;
			Frame();
			key = null;
		}

		public static void Mouse()
		{
			mouse = true;
			Frame();
			mouse = false;
		}

		public static void Wait(float seconds)
		{
			for (int i = (int)Math.Round(seconds / FrameLength); i > 0; i--)
			{
				Frame();
			}
		}

		public static void Frame()
		{
			frame++;
			time = frame * FrameLength;
			// Awake, OnEnable, FixedUpdate and LateUpdate are never sent here, unlike Unity.
			foreach (MonoBehaviour behaviour in Behaviours().Where(b => b.enabled && started.Add(b)))
			{
				Call(behaviour, "Start", null);
			}
			if (clicked != null)
			{
				Send(clicked, "OnMouseDown", null);
				// The Button fires even when it is disabled, and OnMouseDown needs no collider,
				// unlike Unity, where a disabled Button ignores clicks and OnMouseDown needs a
				// collider under the pointer.
				Guard(() => clicked.GetComponent<Button>()?.onClick.Invoke());
			}
			Contacts();
			foreach (MonoBehaviour behaviour in Behaviours().Where(b => b.enabled && started.Contains(b)))
			{
				Call(behaviour, "Update", null);
			}
			foreach (Routine routine in routines.ToList().Where(r => r.live && frame >= r.notBefore && time >= r.resumeAt - 1e-6))
			{
				Step(routine);
			}
			routines.RemoveAll(r => !r.live);
			destroyQueue.ToList().ForEach(Remove);
			destroyQueue.Clear();
			if (pendingScene != null)
			{
				LoadPending();
			}
		}

		/// <summary>
		/// Clears every object, scene, asset, coroutine and input, and the ad plugin's state.
		/// </summary>
		public static void Reset()
		{
			objects.Clear();
			destroyQueue.Clear();
			routines.Clear();
			resources.Clear();
			scenes.Clear();
			started.Clear();
			contacts.Clear();
			activeScene = "";
			pendingScene = null;
			key = null;
			mouse = false;
			clicked = null;
			frame = 0;
			time = 0;
			quit = false;
			admob.Admob.instance = null;
		}

		internal static IEnumerable<BoxCollider2D> Colliders() => objects.SelectMany(o => o.GetComponents<BoxCollider2D>()).Where(c => c.enabled);

		private static List<MonoBehaviour> Behaviours() => objects.SelectMany(o => o.GetComponents<MonoBehaviour>()).ToList();

		internal static void StartRoutine(MonoBehaviour owner, IEnumerator body)
		{
			Routine routine = new Routine { owner = owner, body = body };
			routines.Add(routine);
			Step(routine);
		}

		private static void Step(Routine routine)
		{
			try
			{
				routine.live &= routine.body.MoveNext();
				routine.notBefore = frame + 1;
				// A yielded IEnumerator is not run as a nested coroutine here, unlike Unity; it
				// and any value other than WaitForSeconds just resume the next frame.
				routine.resumeAt = routine.body.Current is WaitForSeconds wait ? time + wait.seconds : 0;
			}
			catch (Exception e)
			{
				routine.live = false;
				Report(e);
			}
		}

		/// <summary>
		/// Pairs of boxes of which one has a simulated Rigidbody2D: a message when they begin to touch
		/// or overlap, and OnCollisionExit2D when two solid ones part.
		/// </summary>
		private static void Contacts()
		{
			List<BoxCollider2D> boxes = Colliders().ToList();
			for (int i = 0; i < boxes.Count; i++)
			{
				for (int j = i + 1; j < boxes.Count; j++)
				{
					BoxCollider2D a = boxes[i];
					BoxCollider2D b = boxes[j];
					bool moving = a.GetComponent<Rigidbody2D>()?.simulated == true || b.GetComponent<Rigidbody2D>()?.simulated == true;
					bool touching = moving && a.gameObject != b.gameObject && a.Reaches(b.transform.position.x, b.transform.position.y, b.bounds.size.x / 2f + 1e-3f, b.bounds.size.y / 2f + 1e-3f);
					bool trigger = a.isTrigger || b.isTrigger;
					if (touching && contacts.Add((a, b)))
					{
						Send(a.gameObject, trigger ? "OnTriggerEnter2D" : "OnCollisionEnter2D", trigger ? b : new Collision2D { gameObject = b.gameObject });
						Send(b.gameObject, trigger ? "OnTriggerEnter2D" : "OnCollisionEnter2D", trigger ? a : new Collision2D { gameObject = a.gameObject });
					}
					else if (!touching && contacts.Remove((a, b)) && !trigger)
					{
						// Triggers that part get no OnTriggerExit2D here, unlike Unity.
						Send(a.gameObject, "OnCollisionExit2D", new Collision2D { gameObject = b.gameObject });
						Send(b.gameObject, "OnCollisionExit2D", new Collision2D { gameObject = a.gameObject });
					}
				}
			}
		}

		private static void Remove(GameObject target)
		{
			if (target.destroyed)
			{
				return;
			}
			target.transform.children.ToList().ForEach(c => Remove(c.gameObject));
			Send(target, "OnDestroy", null);
			target.destroyed = true;
			objects.Remove(target);
			contacts.RemoveWhere(p => p.Item1.Gone || p.Item2.Gone);
			routines.ForEach(r => r.live &= r.owner.gameObject != target);
		}

		/// <summary>
		/// Destroys every object not kept by DontDestroyOnLoad and builds the scene registered under
		/// that name.
		/// </summary>
		private static void LoadPending()
		{
			string name = pendingScene;
			pendingScene = null;
			if (!scenes.TryGetValue(name, out Action build))
			{
				Console.WriteLine("[error] no scene " + name);
				return;
			}
			objects.Where(o => o.transform.parent == null && !o.kept).ToList().ForEach(Remove);
			activeScene = name;
			Console.WriteLine("[scene] " + name);
			build();
		}

		/// <summary>
		/// Calls the behaviour's method of that name, private ones too, as the engine's messages do.
		/// </summary>
		private static void Call(MonoBehaviour behaviour, string message, object argument)
		{
			MethodInfo method = behaviour.GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			if (method != null)
			{
				Guard(() => method.Invoke(behaviour, method.GetParameters().Length == 0 ? null : new[] { argument }));
			}
		}

		private static void Send(GameObject target, string message, object argument)
		{
			foreach (MonoBehaviour behaviour in target.GetComponents<MonoBehaviour>())
			{
				Call(behaviour, message, argument);
			}
		}

		private static void Guard(Action action)
		{
			try
			{
				action();
			}
			catch (Exception e)
			{
				Report(e is TargetInvocationException ? e.InnerException : e);
			}
		}

		private static void Report(Exception e) => Console.WriteLine("[error] " + e.GetType().Name + ": " + e.Message);
	}
}

namespace UnityEngine.UI
{
	public class Image : Behaviour
	{
		public Sprite sprite;

		public Color color = new Color(1f, 1f, 1f, 1f);
	}

	public class Text : Behaviour
	{
		public string text;
	}

	public class Button : Behaviour
	{
		public Image image => this.GetComponent<Image>();

		public ButtonClickedEvent onClick = new ButtonClickedEvent();

		public class ButtonClickedEvent
		{
			private readonly List<Action> listeners = new List<Action>();

			public void AddListener(Action listener) => this.listeners.Add(listener);

			public void Invoke() => this.listeners.ForEach(l => l());
		}
	}
}

namespace UnityEngine.SceneManagement
{
	public struct Scene
	{
		public string name;
	}

	public static class SceneManager
	{
		/// <summary>
		/// Takes effect at the end of the frame.
		/// </summary>
		public static void LoadScene(string sceneName) => Host.pendingScene = sceneName;

		public static Scene GetActiveScene() => new Scene { name = Host.activeScene };
	}
}
