using System;
using System.IO;
using UnityEngine;
using Xunit;

// The engine keeps static state, so the cases run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Each case starts from empty PlayerPrefs and the menu freshly loaded as the example loads it, with
/// what the game writes caught in output.
/// </summary>
public abstract class GameTest
{
	private static readonly string prefs = Path.Combine(Path.GetTempPath(), "game-tests-" + Environment.ProcessId + ".txt");
	protected readonly StringWriter output = new StringWriter();

	protected GameTest()
	{
		Environment.SetEnvironmentVariable("PLAYERPREFS_FILE", prefs);
		File.Delete(prefs);
		Console.SetOut(output);
		Time.timeScale = 1;
		AudioListener.volume = 1;
		Application.quitRequested = false;
		MainUtill.PlayBuySound = false;
		Example.Start();
	}

	protected static void Run(params string[] commands)
	{
		foreach (var command in commands)
		{
			Example.Run(command);
		}
	}

	protected static GameObject Find(string name)
	{
		return GameObject.Find(name);
	}

	protected static bool Shown(string name)
	{
		return GameObject.Find(name) != null;
	}
}
