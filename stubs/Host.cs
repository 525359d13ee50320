// Stand-in for the engine's player loop, used only by the start (example/): frames, the back key, scene changes, saved PlayerPrefs.
using System.Collections;
using System.Reflection;

namespace UnityEngine
{
	public static class Host
	{
		public static bool quit;
		internal static KeyCode? down;
		static KeyCode? pressed;
		static readonly List<MonoBehaviour> behaviours = new List<MonoBehaviour>();
		static readonly List<(float at, object owner, Action act)> pending = new List<(float, object, Action)>();

		// Presses a key for the next frame.
		public static void Press(KeyCode key) => pressed = key;

		// Runs frames for the given seconds, or until a scene is loaded or the app quits.
		public static void Run(float seconds)
		{
			string scene = Application.loadedLevelName;
			for (float end = Time.time + seconds - Time.deltaTime / 2; Time.time < end && scene == Application.loadedLevelName && !quit;)
				Frame();
		}

		static void Frame()
		{
			Time.time += Time.deltaTime;
			down = pressed;
			pressed = null;
			foreach (var b in behaviours.ToArray())
				if (!b.started && b.gameObject.activeSelf)
				{
					b.started = true;
					Call(b, "Start");
				}
			foreach (var b in behaviours.ToArray())
				if (b.started && b.gameObject.activeSelf)
					Call(b, "Update");
			var due = pending.Where(p => p.at <= Time.time).ToList();
			pending.RemoveAll(p => p.at <= Time.time);
			due.ForEach(p => p.act());
			down = null;
		}

		// Drops every live object and pending call, as a scene change does, and names the new scene.
		public static void Clear(string scene)
		{
			foreach (var b in behaviours)
				if (b.gameObject.activeSelf)
					Call(b, "OnDisable");
			behaviours.Clear();
			pending.Clear();
			pressed = null;
			quit = false;
			Application.loadedLevelName = scene;
		}

		public static void LoadPrefs(string path)
		{
			if (!File.Exists(path))
				return;
			foreach (var fields in File.ReadAllLines(path).Select(line => line.Split('\t', 3)))
				PlayerPrefs.values[fields[0]] = fields[1] == "int" ? int.Parse(fields[2]) : fields[2];
		}

		public static void SavePrefs(string path) =>
			File.WriteAllLines(path, PlayerPrefs.values.OrderBy(p => p.Key).Select(p => p.Key + (p.Value is int ? "\tint\t" : "\tstring\t") + p.Value));

		internal static void Add(MonoBehaviour behaviour)
		{
			behaviours.Add(behaviour);
			Call(behaviour, "Awake");
			Call(behaviour, "OnEnable");
		}

		internal static void Later(float delay, object owner, Action act) => pending.Add((Time.time + delay, owner, act));

		internal static void Cancel(object owner) => pending.RemoveAll(p => p.owner == owner);

		// Runs a coroutine to its next yield; WaitForSeconds resumes it then, anything else on the next frame.
		internal static void Step(IEnumerator routine, object owner)
		{
			if (routine.MoveNext())
				Later(routine.Current is WaitForSeconds wait ? wait.seconds : 0, owner, () => Step(routine, owner));
		}

		internal static MethodInfo Find(object target, string name) =>
			target.GetType().GetMethod(name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, Type.EmptyTypes, null);

		internal static void Call(object target, string name) =>
			Find(target, name)?.Invoke(target, BindingFlags.DoNotWrapExceptions, null, null, null);
	}
}
