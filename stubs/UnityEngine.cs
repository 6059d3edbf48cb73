// Stand-in for the Unity engine, which no registry serves: the members the game's scripts call,
// run as the engine runs them (Awake, Start, Update, coroutines, scene loads at the end of a frame).
// Nothing is drawn or heard; the host drives the frames through Engine.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using DG.Tweening;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
	public class Object
	{
		public string name;

		public static void Destroy(Object o)
		{
			if (o is GameObject g)
			{
				g.destroyed = true;
				GameObject.all.Remove(g);
				GameObject.all.Where(c => c.transform.parent == g.transform).ToList().ForEach(Destroy);
			}
			else if (o is Component c)
			{
				c.gameObject.components.Remove(c);
			}
		}

		public static void DontDestroyOnLoad(Object o) => ((GameObject)o).kept = true;
	}

	public class GameObject : Object
	{
		internal static readonly List<GameObject> all = new List<GameObject>();
		internal readonly List<Component> components = new List<Component>();
		internal bool kept, destroyed;
		public bool activeSelf = true;
		public readonly Transform transform;

		public GameObject(string name)
		{
			this.name = name;
			transform = AddComponent<Transform>();
			all.Add(this);
		}

		public GameObject gameObject => this;

		internal bool Kept => kept || transform.parent != null && transform.parent.gameObject.Kept;

		public T AddComponent<T>() where T : Component => (T)AddComponent(typeof(T));

		public Component AddComponent(Type type)
		{
			var c = (Component)Activator.CreateInstance(type);
			c.gameObject = this;
			components.Add(c);
			c.Call("Awake", null);
			return c;
		}

		public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();

		public void SetActive(bool value) => activeSelf = value;

		public static GameObject Find(string name) => all.FirstOrDefault(g => g.name == name && g.activeSelf);

		public void SendMessage(string method, object value = null)
		{
			if (components.OfType<MonoBehaviour>().ToList().Count(b => b.Call(method, value)) == 0)
				Debug.Log("SendMessage " + method + " has no receiver!");
		}
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }

		public Transform transform => gameObject.transform;

		internal bool Gone => gameObject.destroyed || !gameObject.components.Contains(this);

		// Calls a method by name, private ones of base classes too, as the engine calls a script's
		// messages.
		internal bool Call(string method, object arg)
		{
			MethodInfo m = null;
			for (var t = GetType(); m == null && t != null; t = t.BaseType)
				m = t.GetMethods(Engine.Flags).FirstOrDefault(x => x.Name == method && x.GetParameters().Length == (arg == null ? 0 : 1));
			try
			{
				m?.Invoke(this, arg == null ? null : new[] { arg });
			}
			catch (TargetInvocationException e)
			{
				Debug.Log(e.InnerException);
			}
			return m != null;
		}
	}

	public class MonoBehaviour : Component
	{
		internal bool started;

		public void StartCoroutine(string method) => StartCoroutine((IEnumerator)GetType().GetMethod(method, Engine.Flags).Invoke(this, null));

		public void StartCoroutine(IEnumerator routine)
		{
			if (Engine.Step(routine))
				Engine.routines.Add((this, routine));
		}

		public static void print(object message) => Debug.Log(message);
	}

	// No rotation or scale is handed down: a child's position is its parent's plus its own.
	public class Transform : Component
	{
		public Transform parent;
		public Vector3 localPosition;
		public Vector3 localScale = new Vector3(1, 1, 1);

		public Vector3 position
		{
			get => parent == null ? localPosition : parent.position + localPosition;
			set => localPosition = parent == null ? value : value - parent.position;
		}
	}

	public struct Vector3
	{
		public float x, y, z;

		public Vector3(float x, float y, float z)
		{
			this.x = x;
			this.y = y;
			this.z = z;
		}

		public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);

		public static Vector3 operator -(Vector3 a, Vector3 b) => new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);

		public static Vector3 Lerp(Vector3 a, Vector3 b, float t) => new Vector3(Mathf.Lerp(a.x, b.x, t), Mathf.Lerp(a.y, b.y, t), Mathf.Lerp(a.z, b.z, t));

		public override string ToString() => $"({x:F2}, {y:F2}, {z:F2})";
	}

	public class Sprite : Object
	{
	}

	public static class Application
	{
		public static int loadedLevel => SceneManager.loaded;

		public static void LoadLevel(string name) => SceneManager.LoadScene(name);

		public static void LoadLevel(int index) => SceneManager.LoadScene(index);

		// There is no browser here: the address is printed.
		public static void OpenURL(string url) => Debug.Log("OpenURL " + url);
	}

	public enum KeyCode
	{
		Escape
	}

	// There is no screen here: the pointer is given in world units.
	public static class Input
	{
		internal static KeyCode? held;
		internal static bool down;
		public static Vector3 mousePosition;

		// True only in the frame the key went down.
		public static bool GetKeyDown(KeyCode key) => down && held == key;
	}

	public class Camera : Component
	{
		public static readonly Camera main = new Camera();

		public Vector3 ScreenToWorldPoint(Vector3 position) => position;
	}

	public static class Time
	{
		public static float deltaTime, time;
	}

	public static class Mathf
	{
		public static float Lerp(float a, float b, float t)
		{
			t = Math.Clamp(t, 0, 1);
			return a * (1 - t) + b * t;
		}
	}

	public static class Debug
	{
		public static void Log(object message) => Console.WriteLine(message);
	}

	public class WaitForSeconds
	{
		internal readonly float seconds;
		internal float until;

		public WaitForSeconds(float seconds) => this.seconds = seconds;
	}

	public class ParticleSystem : Component
	{
		public bool isPlaying;

		public void Play() => isPlaying = true;
	}

	public class AudioSource : Component
	{
		public bool isPlaying;

		public void Play() => isPlaying = true;
	}

	public class Animator : Component
	{
	}

	/// <summary>
	/// What the host calls to run the engine: start it on a build list, run frames, press a key,
	/// drag the pointer.
	/// </summary>
	public static class Engine
	{
		internal const BindingFlags Flags = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;
		internal static readonly List<(MonoBehaviour owner, IEnumerator routine)> routines = new List<(MonoBehaviour, IEnumerator)>();

		// Clears whatever ran before and loads the first scene of the build list.
		public static void Start(string[] scenes, Action<string> build)
		{
			GameObject.all.ToList().ForEach(Object.Destroy);
			DOTween.tweens.Clear();
			routines.Clear();
			SceneManager.buildList = scenes;
			SceneManager.build = build;
			SceneManager.LoadScene(0);
			Frame();
		}

		public static void Frame(float deltaTime = 1 / 60f)
		{
			Time.deltaTime = deltaTime;
			Time.time += deltaTime;
			foreach (var b in GameObject.all.Where(g => g.activeSelf).SelectMany(g => g.components.OfType<MonoBehaviour>()).ToList())
			{
				if (b.Gone)
					continue;
				if (!b.started)
				{
					b.started = true;
					b.Call("Start", null);
				}
				b.Call("Update", null);
			}
			foreach (var r in routines.ToList())
				if (r.owner.Gone || !Step(r.routine))
					routines.Remove(r);
			DOTween.Update(deltaTime);
			SceneManager.EndOfFrame();
		}

		public static void Run(float seconds)
		{
			for (int i = 0; i < seconds * 60; i++)
				Frame();
		}

		// The key is held for the given frames.
		public static void Press(KeyCode key, int frames = 1)
		{
			Input.held = key;
			for (int i = 0; i < frames; i++)
			{
				Input.down = i == 0;
				Frame();
			}
			Input.held = null;
			Input.down = false;
		}

		public static void Drag(GameObject o, Vector3 to)
		{
			Input.mousePosition = to;
			o.components.ToList().ForEach(c => c.Call("OnMouseDrag", null));
			Frame();
		}

		// Finds an object of the loaded or a kept scene, active or not.
		public static GameObject Lookup(string name) => GameObject.all.FirstOrDefault(g => g.name == name);

		// Runs a coroutine to its next yield once it may go on; false once it has ended.
		internal static bool Step(IEnumerator routine)
		{
			if (routine.Current is WaitForSeconds w && Time.time < w.until)
				return true;
			try
			{
				if (!routine.MoveNext())
					return false;
			}
			catch (Exception e)
			{
				Debug.Log(e);
				return false;
			}
			if (routine.Current is WaitForSeconds next)
				next.until = Time.time + next.seconds;
			return true;
		}
	}
}

namespace UnityEngine.UI
{
	public class ScrollRect : Component
	{
		public float horizontalNormalizedPosition, verticalNormalizedPosition;
	}
}

namespace UnityEngine.SceneManagement
{
	public static class SceneManager
	{
		internal static string[] buildList;
		internal static Action<string> build;
		internal static int loaded = -1, pending = -1;

		public static void LoadScene(string name) => LoadScene(Array.IndexOf(buildList, name));

		public static void LoadScene(int index) => pending = index;

		// A load takes effect here: what is not kept goes, and the host builds the new scene.
		internal static void EndOfFrame()
		{
			if (pending < 0)
				return;
			GameObject.all.Where(g => !g.Kept).ToList().ForEach(Object.Destroy);
			loaded = pending;
			pending = -1;
			build(buildList[loaded]);
		}
	}
}
