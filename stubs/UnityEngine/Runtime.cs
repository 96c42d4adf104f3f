// Stand-in for the Unity engine: saved preferences, input, the application, time and the small
// value types the game's scripts use.
using System;
using System.Collections.Generic;
using System.IO;
using System.Text.Json;

namespace UnityEngine
{
	/// <summary>Typed values kept in a JSON file, so progress lasts from one run to the next.</summary>
	public static class PlayerPrefs
	{
		class Store
		{
			public Dictionary<string, int> ints { get; set; } = new Dictionary<string, int>();
			public Dictionary<string, float> floats { get; set; } = new Dictionary<string, float>();
			public Dictionary<string, string> strings { get; set; } = new Dictionary<string, string>();
		}

		static string file = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData, Environment.SpecialFolderOption.DoNotVerify), "bike-racing", "playerprefs.json");
		static Store store;

		/// <summary>The file the values are read from and saved to; setting it reads that file.</summary>
		public static string path
		{
			get => file;
			set { file = value; store = null; }
		}

		static Store Values
		{
			get
			{
				if (store == null)
					store = File.Exists(file) ? JsonSerializer.Deserialize<Store>(File.ReadAllText(file)) : new Store();
				return store;
			}
		}

		static void Put<T>(Dictionary<string, T> typed, string key, T value)
		{
			Values.ints.Remove(key);
			Values.floats.Remove(key);
			Values.strings.Remove(key);
			typed[key] = value;
		}

		public static void SetInt(string key, int value) => Put(Values.ints, key, value);
		public static void SetFloat(string key, float value) => Put(Values.floats, key, value);
		public static void SetString(string key, string value) => Put(Values.strings, key, value);

		public static int GetInt(string key) => GetInt(key, 0);
		public static int GetInt(string key, int defaultValue) => Values.ints.TryGetValue(key, out int v) ? v : defaultValue;
		public static float GetFloat(string key) => Values.floats.TryGetValue(key, out float v) ? v : 0f;
		public static string GetString(string key) => GetString(key, "");
		public static string GetString(string key, string defaultValue) => Values.strings.TryGetValue(key, out string v) ? v : defaultValue;

		public static void DeleteAll() => store = new Store();

		public static void Save()
		{
			Directory.CreateDirectory(Path.GetDirectoryName(Path.GetFullPath(file)));
			File.WriteAllText(file, JsonSerializer.Serialize(Values));
		}
	}

	public enum KeyCode
	{
		Escape
	}

	public static class Input
	{
		/// <summary>True in the one frame after the host delivered the key.</summary>
		public static bool GetKeyUp(KeyCode key) => Engine.keyUp == key;
	}

	public static class Application
	{
		public static string loadedLevelName { get; internal set; }

		/// <summary>Done at the end of the frame; objects kept with DontDestroyOnLoad stay.</summary>
		public static void LoadLevel(string name) => Engine.RequestLoad(name);

		/// <summary>There is no browser here: the address is printed.</summary>
		public static void OpenURL(string url) => Console.WriteLine("open URL: " + url);

		public static void Quit() => Engine.quitRequested = true;
	}

	public static class Time
	{
		public static float timeScale = 1f;
	}

	public static class AudioListener
	{
		public static float volume = 1f;
	}

	public static class Screen
	{
		public static int sleepTimeout;
	}

	public static class SleepTimeout
	{
		public const int NeverSleep = -1;
	}

	public static class Mathf
	{
		public static int RoundToInt(float f) => (int)Math.Round(f);
	}

	public static class Random
	{
		static readonly System.Random generator = new System.Random();

		/// <summary>From min up to, but not including, max.</summary>
		public static int Range(int min, int max) => max <= min ? min : generator.Next(min, max);
	}

	public struct Color
	{
		public float r, g, b, a;

		public Color(float r, float g, float b, float a = 1f)
		{
			this.r = r;
			this.g = g;
			this.b = b;
			this.a = a;
		}

		public static Color red => new Color(1f, 0f, 0f);
		public static Color white => new Color(1f, 1f, 1f);

		public override string ToString() => $"RGBA({r:0.0}, {g:0.0}, {b:0.0}, {a:0.0})";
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
	}
}
