using UnityEngine;

// dotnet run --project example -- <Screen> [level stars xp] [action ...]
const string prefsFile = "playerprefs.txt";
var words = new Queue<string>(args);
string screen = words.Count > 0 && Loader.Screens.Contains(words.Peek()) ? words.Dequeue() : "Menu";
var handed = new List<int> { 1, 3, 100 };
for (int i = 0; screen == "LevelComplete" && i < 3 && words.Count > 0 && int.TryParse(words.Peek(), out int n); i++)
{
	handed[i] = n;
	words.Dequeue();
}

Host.LoadPrefs(prefsFile);
var script = Loader.Load(screen, handed[0], handed[1], handed[2]);
bool running = Go(5);
while (running && words.Count > 0)
{
	Loader.Act(script, words.Dequeue());
	running = Go(0) && Go(2);
}
Loader.Print(script);
Host.SavePrefs(prefsFile);
Console.WriteLine("== PlayerPrefs");
Console.Write(File.ReadAllText(prefsFile));

// Runs frames, then follows a scene change into one of the three screens; false when the run ends.
bool Go(float seconds)
{
	Host.Run(seconds);
	if (Host.quit)
		return false;
	if (Application.loadedLevelName == screen)
		return true;
	screen = Application.loadedLevelName;
	if (!Loader.Screens.Contains(screen))
	{
		Console.WriteLine("Scene " + screen + " is not part of this code: the run ends here.");
		return false;
	}
	script = Loader.Load(screen);
	return Go(5);
}
