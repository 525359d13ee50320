using UnityEngine;
using Xunit;

// The engine state is static: one test at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Each test starts from empty PlayerPrefs and loads its screens through the start's loader.
public abstract class ScreenTest
{
	readonly StringWriter output = new StringWriter();

	protected ScreenTest()
	{
		PlayerPrefs.DeleteAll();
		Console.SetOut(output);
	}

	protected string Log => output.ToString();

	protected static T Open<T>(float seconds = 1, int level = 1, int stars = 3, int xp = 100) where T : MonoBehaviour
	{
		var script = (T)Loader.Load(typeof(T).Name, level, stars, xp);
		Host.Run(seconds);
		return script;
	}

	protected static void Press(MonoBehaviour script, string button) => Loader.Act(script, button);
}
