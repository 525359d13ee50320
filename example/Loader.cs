using System.Reflection;
using UnityEngine;

// Does the engine's part: loads a screen as its scene would and presses its buttons by name.
public static class Loader
{
	public static readonly string[] Screens = { "Menu", "TrainSelection", "LevelComplete" };

	// Drops the last scene and builds this one: the always-present managers, the screen's script with an object for
	// each inspector field, and the scene's data. For LevelComplete, level, stars and xp are what the driving hands in.
	public static MonoBehaviour Load(string screen, int level = 1, int stars = 3, int xp = 100)
	{
		Host.Clear(screen);
		var sound = Add<BGSoundManager>();
		sound.Sources = new[] { Make<AudioSource>("Music"), Make<AudioSource>("Sounds") };
		sound.Clips = new[] { "MenuMusic", "TrainSelectionMusic", "LevelCompleteMusic" }.Select(name => new AudioClip { name = name }).ToArray();
		Add<SceneFader>();
		Add<GSConfig>();
		Add<gameConfigs>();
		Add<PlusButtonsAPIExample>();
		Add<WebViewExit>();
		Add<FBMainMenu>();
		Add<InAppPurchaseManager>();
		switch (screen)
		{
			case "Menu":
				var menu = Add<Menu>();
				Hide(menu.SettingsPanel, menu.StorePanel);
				return menu;
			case "TrainSelection":
				var selection = Add<TrainSelection>();
				selection.TrainPrices = new[] { 0, 0, 3000, 6000, 10000, 15000 };
				selection.StorePanel.AddComponent<StorePanelTween>();
				Hide(selection.StorePanel, selection.StorePanelMask, selection.UnlcokTrainsPopup);
				return selection;
			default:
				var result = Add<TrainController>();
				(result.CurLevel, result.LevelStars, result.TotalXP) = (level, stars, xp);
				var complete = Add<LevelComplete>();
				complete.Money = Enumerable.Range(0, 50).Select(i => 1000 + 100 * i).ToArray();
				Hide(complete.Stars);
				Hide(complete.RatePanel);
				// Kept by the level selection, which is not in this code: written only when missing.
				if (!PlayerPrefs.HasKey("StarsSaved"))
					PlayerPrefsX.SetIntArray("StarsSaved", new int[complete.Money.Length]);
				if (!PlayerPrefs.HasKey("LevelsUnlocked"))
					PlayerPrefs.SetInt("LevelsUnlocked", 1);
				return complete;
		}
	}

	// Presses a button: "Escape" is the back key, "Name" or "Name=value" calls the screen's public method,
	// "Class.Name" a static one of the game's.
	public static void Act(MonoBehaviour script, string action)
	{
		if (action == "Escape")
		{
			Host.Press(KeyCode.Escape);
			return;
		}
		var words = action.Split('=', 2);
		var name = words[0].Split('.');
		var type = name.Length > 1 ? typeof(Menu).Assembly.GetType(name[0]) : script.GetType();
		var method = type?.GetMethod(name[^1]);
		if (method == null)
		{
			Console.WriteLine("There is no button " + words[0]);
			return;
		}
		var parameters = method.GetParameters().Select(p => Convert.ChangeType(words[1], p.ParameterType)).ToArray();
		method.Invoke(method.IsStatic ? null : script, BindingFlags.DoNotWrapExceptions, null, parameters, null);
	}

	// The script's objects that are active, then every text.
	public static void Print(MonoBehaviour script)
	{
		Console.WriteLine("== " + script.GetType().Name);
		var shown = new List<string>();
		foreach (var field in script.GetType().GetFields(BindingFlags.Public | BindingFlags.Instance))
			foreach (var value in field.GetValue(script) is Array array ? array.Cast<object>() : new[] { field.GetValue(script) })
			{
				var go = value is Component c ? c.gameObject : value as GameObject;
				if (go && go.activeSelf)
					shown.Add(go.name);
				if (value is UnityEngine.UI.Text text)
					Console.WriteLine(go.name + ": " + text.text);
			}
		Console.WriteLine("Shown: " + string.Join(", ", shown));
	}

	static T Add<T>() where T : MonoBehaviour
	{
		var script = Make<T>(typeof(T).Name);
		foreach (var field in typeof(T).GetFields(BindingFlags.Public | BindingFlags.Instance))
		{
			var type = field.FieldType.IsArray ? field.FieldType.GetElementType() : field.FieldType;
			if (field.GetValue(script) != null || (type != typeof(GameObject) && !type.IsSubclassOf(typeof(Component))))
				continue;
			var array = Array.CreateInstance(type, 6);
			for (int i = 0; i < array.Length; i++)
				array.SetValue(Make(type, field.Name + (i + 1)), i);
			field.SetValue(script, field.FieldType.IsArray ? array : Make(type, field.Name));
		}
		return script;
	}

	static T Make<T>(string name) where T : Component => (T)Make(typeof(T), name);

	static object Make(Type type, string name)
	{
		var go = new GameObject(name);
		return type == typeof(GameObject) ? go : type == typeof(Transform) ? go.transform : go.AddComponent(type);
	}

	static void Hide(params GameObject[] objects)
	{
		foreach (var go in objects)
			go.SetActive(false);
	}
}
