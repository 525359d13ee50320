// Stand-in for the Unity engine (UnityEngine and UnityEngine.UI): only the members the game's scripts and the start call.
using System.Collections;

namespace UnityEngine
{
	public class Object
	{
		public string name { get; set; }
		/// <summary>
		/// Only checks for null, whereas in Unity a destroyed object also converts to false.
		/// </summary>
		public static implicit operator bool(Object o) => o is not null;
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }
		public Transform transform => gameObject.transform;
	}

	public class Transform : Component
	{
		public Vector3 position;
		public Vector3 localScale = new Vector3(1, 1, 1);
	}

	public class MonoBehaviour : Component
	{
		internal bool started;
		public void Invoke(string methodName, float time) => Host.Later(time, this, () => Host.Call(this, methodName));
		public void StartCoroutine(IEnumerator routine) => Host.Step(routine, this);
		public static void print(object message) => Debug.Log(message);
	}

	public class GameObject : Object
	{
		readonly List<Component> components = new List<Component>();
		public bool activeSelf { get; private set; } = true;
		/// <summary>
		/// Equals activeSelf because parents are not tracked, whereas Unity also checks the parent
		/// objects.
		/// </summary>
		public bool activeInHierarchy => activeSelf;
		public Transform transform { get; }
		public GameObject gameObject => this;

		public GameObject(string name)
		{
			this.name = name;
			transform = AddComponent<Transform>();
		}

		public void SetActive(bool value) => activeSelf = value;
		public T AddComponent<T>() where T : Component => (T)AddComponent(typeof(T));

		public Component AddComponent(Type componentType)
		{
			var component = (Component)Activator.CreateInstance(componentType);
			component.gameObject = this;
			component.name = name;
			components.Add(component);
			if (component is MonoBehaviour behaviour)
				Host.Add(behaviour);
			return component;
		}

		public void SendMessage(string methodName)
		{
			var receivers = components.Where(c => Host.Find(c, methodName) != null).ToList();
			if (receivers.Count == 0)
				Debug.LogError("SendMessage " + methodName + " has no receiver!");
			receivers.ForEach(c => Host.Call(c, methodName));
		}
	}

	public struct Vector3
	{
		public float x, y, z;
		public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
	}

	public struct Color
	{
		public float r, g, b, a;
		public Color(float r, float g, float b, float a) { this.r = r; this.g = g; this.b = b; this.a = a; }
	}

	public class WaitForSeconds
	{
		internal readonly float seconds;
		public WaitForSeconds(float seconds) => this.seconds = seconds;
	}

	public class AudioClip : Object { }
	public class Sprite : Object { }

	public class AudioSource : Component
	{
		public AudioClip clip;
		public bool loop;
		public bool isPlaying { get; private set; }
		public void Play() => isPlaying = true;
		public void Stop() => isPlaying = false;
	}

	public static class Debug
	{
		public static void Log(object message) => Console.WriteLine(message);
		public static void LogError(object message) => Console.WriteLine("Error: " + message);
	}

	public static class PlayerPrefs
	{
		internal static readonly Dictionary<string, object> values = new Dictionary<string, object>();
		public static int GetInt(string key, int defaultValue = 0) => values.TryGetValue(key, out var v) && v is int i ? i : defaultValue;
		public static void SetInt(string key, int value) => values[key] = value;
		public static string GetString(string key, string defaultValue = "") => values.TryGetValue(key, out var v) && v is string s ? s : defaultValue;
		public static void SetString(string key, string value) => values[key] = value;
		public static bool HasKey(string key) => values.ContainsKey(key);
		public static void DeleteKey(string key) => values.Remove(key);
		public static void DeleteAll() => values.Clear();
	}

	public enum KeyCode { Escape = 27 }

	public static class Input
	{
		public static bool GetKeyDown(KeyCode key) => Host.down == key;
	}

	public static class Time
	{
		public static float time { get; internal set; }
		/// <summary>
		/// Fixed at 1/30 s, whereas Unity measures each real frame.
		/// </summary>
		public static float deltaTime => 1f / 30f;
	}

	public static class Application
	{
		public static string loadedLevelName { get; internal set; }

		public static void LoadLevel(string name)
		{
			Debug.Log("Loading scene " + name);
			// The scene name changes at once, whereas Unity finishes loading the level at the end
			// of the frame.
			loadedLevelName = name;
		}

		public static void OpenURL(string url) => Debug.Log("The phone opens " + url);

		public static void Quit()
		{
			Debug.Log("The app quits");
			Host.quit = true;
		}
	}

	public static class SleepTimeout
	{
		public const int NeverSleep = -1;
	}

	public static class Screen
	{
		public static int sleepTimeout { get; set; }
	}

	public static class Random
	{
		static readonly System.Random random = new System.Random();
		public static float Range(float min, float max) => min + (float)random.NextDouble() * (max - min);
	}
}

namespace UnityEngine.UI
{
	public class Text : Component
	{
		public string text;
	}

	public class Image : Component
	{
		public Color color = new Color(1, 1, 1, 1);
	}
}
