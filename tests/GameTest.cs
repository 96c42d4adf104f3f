using System;
using System.IO;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Each test starts from empty PlayerPrefs and loads its own scene, then plays through the host's commands.</summary>
public abstract class GameTest : IDisposable
{
	readonly TextWriter console = Console.Out;
	protected readonly StringWriter printed = new StringWriter();

	static GameTest()
	{
		Scenes.Register();
		PlayerPrefs.path = Path.Combine(Path.GetTempPath(), "bike-racing-tests", "playerprefs.json");
	}

	protected GameTest()
	{
		PlayerPrefs.DeleteAll();
		Time.timeScale = 1f;
		Engine.quitRequested = false;
		InAppStore.AnswerPaidForTest(false);
		mainSceneHandler.fromGarage = mainSceneHandler.isLodtracksShow = false;
		Console.SetOut(printed);
	}

	public void Dispose() => Console.SetOut(console);

	protected static void Do(params string[] commands)
	{
		foreach (string command in commands)
			Commands.Run(command);
	}

	protected static T Get<T>() where T : Component => (T)Engine.FindComponent(typeof(T).Name);

	protected static bool Shown(GameObject go) => go.activeInHierarchy;

	/// <summary>Loads the menu with the first-start profile dialog already seen.</summary>
	protected static void Menu()
	{
		PlayerPrefs.SetString("login", "done");
		Do("load MainMenu");
	}

	protected static int Cash => PlayerPrefs.GetInt("TotalCash");
}
