// Stand-in for the Unity engine: the frame loop that a host drives in Unity's place. It loads a
// scene by name from the builders the host registers, runs frames and delivers keys.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public static class Engine
	{
		/// <summary>Game time one frame adds at a time scale of 1.</summary>
		public const float frameTime = 0.02f;

		static readonly Dictionary<string, Action> builders = new Dictionary<string, Action>();
		static readonly List<GameObject> objects = new List<GameObject>();
		static readonly List<(MonoBehaviour target, string method, double due)> invokes = new List<(MonoBehaviour, string, double)>();
		static readonly Dictionary<(Type, string), MethodInfo> messages = new Dictionary<(Type, string), MethodInfo>();
		static bool building;
		static string pendingScene;
		static KeyCode? pendingKey;
		internal static KeyCode? keyUp;
		static double gameTime;

		public static bool quitRequested;

		public static void Register(string scene, Action build) => builders[scene] = build;

		/// <summary>Every object of the loaded scene and those kept across loads, in creation order.</summary>
		public static IReadOnlyList<GameObject> Objects => objects;

		/// <summary>The first component, active or not, whose class has that name.</summary>
		public static Component FindComponent(string typeName) =>
			objects.SelectMany(o => o.components).FirstOrDefault(c => c.GetType().Name == typeName);

		/// <summary>Leaves the current scene now (kept objects stay), builds the named one, then wakes it.</summary>
		public static void LoadScene(string scene)
		{
			if (!builders.TryGetValue(scene, out Action build))
				throw new ArgumentException("no scene named " + scene);
			pendingScene = null;
			foreach (GameObject go in objects.Where(o => !Root(o).keptOnLoad && o.activeInHierarchy).ToList())
				foreach (MonoBehaviour mb in go.components.OfType<MonoBehaviour>().ToList())
					if (mb.onEnableSent)
						SetEnabledState(mb, false);
			objects.RemoveAll(o => !Root(o).keptOnLoad);
			invokes.RemoveAll(i => !objects.Contains(i.target.gameObject));
			Application.loadedLevelName = scene;
			int first = objects.Count;
			building = true;
			try { build(); }
			finally { building = false; }
			foreach (GameObject go in objects.Skip(first).ToList())
				if (go.activeInHierarchy)
					foreach (MonoBehaviour mb in go.components.OfType<MonoBehaviour>().ToList())
						Wake(mb);
		}

		/// <summary>The key reads as up in the next frame.</summary>
		public static void DeliverKey(KeyCode key) => pendingKey = key;

		/// <summary>One frame: Start where due, Update, due invokes, then a scene load asked for (true if one was done).</summary>
		public static bool Frame()
		{
			keyUp = pendingKey;
			pendingKey = null;
			var running = objects.Where(o => o.activeInHierarchy)
				.SelectMany(o => o.components.OfType<MonoBehaviour>()).Where(b => b.enabled).ToList();
			foreach (MonoBehaviour mb in running)
				if (!mb.started && mb.isActiveAndEnabled)
				{
					mb.started = true;
					Send(mb, "Start");
				}
			foreach (MonoBehaviour mb in running)
				if (mb.started && mb.isActiveAndEnabled)
					Send(mb, "Update");
			keyUp = null;
			gameTime += frameTime * Time.timeScale;
			while (true)
			{
				var due = invokes.Where(i => i.due <= gameTime + 1e-6).OrderBy(i => i.due).FirstOrDefault();
				if (due.target == null)
					break;
				invokes.Remove(due);
				Send(due.target, due.method);
			}
			if (pendingScene == null)
				return false;
			LoadScene(pendingScene);
			return true;
		}

		/// <summary>Frames for that many seconds of real time, whatever the time scale; true if the last one loaded a scene.</summary>
		public static bool Run(float seconds)
		{
			bool loaded = false;
			int frames = (int)Math.Round(seconds / frameTime);
			for (int i = 0; i < frames && !quitRequested; i++)
				loaded = Frame();
			return loaded;
		}

		internal static void Add(GameObject go) => objects.Add(go);

		internal static void RequestLoad(string scene) => pendingScene = scene;

		internal static void Schedule(MonoBehaviour target, string method, float delay) =>
			invokes.Add((target, method, gameTime + delay));

		/// <summary>Awake once, then OnEnable when enabled, as the object first becomes active.</summary>
		internal static void Wake(MonoBehaviour mb)
		{
			if (building)
				return;
			if (!mb.awake)
			{
				mb.awake = true;
				Send(mb, "Awake");
			}
			if (mb.enabled && !mb.onEnableSent && mb.gameObject.activeInHierarchy)
				SetEnabledState(mb, true);
		}

		internal static void SetEnabledState(MonoBehaviour mb, bool on)
		{
			if (building || mb.onEnableSent == on)
				return;
			mb.onEnableSent = on;
			Send(mb, on ? "OnEnable" : "OnDisable");
		}

		/// <summary>SetActive changed whether the object is active in the hierarchy: tell its subtree.</summary>
		internal static void ActivationChanged(GameObject go, bool nowActive)
		{
			if (building)
				return;
			foreach (MonoBehaviour mb in go.components.OfType<MonoBehaviour>().ToList())
			{
				if (nowActive)
					Wake(mb);
				else if (mb.onEnableSent)
					SetEnabledState(mb, false);
			}
			foreach (Transform child in go.transform.children.ToList())
				if (child.gameObject.activeSelf)
					ActivationChanged(child.gameObject, nowActive);
		}

		static GameObject Root(GameObject go) => go.transform.parent == null ? go : Root(go.transform.parent.gameObject);

		static void Send(MonoBehaviour mb, string message)
		{
			var key = (mb.GetType(), message);
			if (!messages.TryGetValue(key, out MethodInfo method))
			{
				for (Type t = mb.GetType(); t != null && method == null; t = t.BaseType)
					method = t.GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly, null, Type.EmptyTypes, null);
				messages[key] = method;
			}
			try { method?.Invoke(mb, null); }
			catch (TargetInvocationException e) { System.Runtime.ExceptionServices.ExceptionDispatchInfo.Capture(e.InnerException).Throw(); }
		}
	}
}
