using System;
using UnityEngine;

/// <summary>
/// Plays the engine's part: starts at the splash scene, then reads commands (see README) until quit,
/// the end of input or the game's Application.Quit, and saves PlayerPrefs.
/// </summary>
public static class Program
{
	public static void Main()
	{
		Scenes.Register();
		Engine.LoadScene("splash");
		Console.WriteLine("scene: splash");
		string line;
		while (!Engine.quitRequested && (line = Console.ReadLine()) != null && line.Trim() != "quit")
		{
			if (line.Trim().StartsWith("#"))
				continue;
			string scene = Application.loadedLevelName;
			try
			{
				Console.Write(Commands.Run(line));
			}
			catch (Exception e)
			{
				Console.WriteLine("error: " + (e.InnerException ?? e).Message);
			}
			if (Application.loadedLevelName != scene)
				Console.WriteLine("scene: " + Application.loadedLevelName);
		}
		PlayerPrefs.Save();
	}
}
