// Stand-in for the Unity engine (Unity does not run here): objects, components and the messages
// Unity sends them (Awake, OnEnable, Start, Update, OnDisable), driven by Engine's frame loop.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public class Object
	{
		public virtual string name { get; set; }

		public static void DontDestroyOnLoad(Object target)
		{
			GameObject go = target as GameObject ?? (target as Component)?.gameObject;
			if (go != null)
				go.keptOnLoad = true;
		}
	}

	public class GameObject : Object
	{
		internal readonly List<Component> components = new List<Component>();
		internal bool keptOnLoad;
		bool active = true;

		public GameObject(string name = "New Game Object")
		{
			this.name = name;
			transform = new Transform();
			transform.gameObject = this;
			components.Add(transform);
			Engine.Add(this);
		}

		public Transform transform { get; }
		public bool activeSelf => active;
		public bool activeInHierarchy => active && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);

		public void SetActive(bool value)
		{
			bool was = activeInHierarchy;
			active = value;
			if (was != activeInHierarchy)
				Engine.ActivationChanged(this, !was);
		}

		public T GetComponent<T>() where T : Component => components.OfType<T>().FirstOrDefault();

		public T[] GetComponents<T>() where T : Component => components.OfType<T>().ToArray();

		/// <summary>Itself and all descendants, skipping inactive objects as Unity does by default.</summary>
		public T[] GetComponentsInChildren<T>() where T : Component
		{
			var found = new List<T>();
			Collect(this, found);
			return found.ToArray();
		}

		static void Collect<T>(GameObject go, List<T> found) where T : Component
		{
			if (!go.activeInHierarchy)
				return;
			foreach (Component c in go.components)
				if (c is T t)
					found.Add(t);
			foreach (Transform child in go.transform.children)
				Collect(child.gameObject, found);
		}

		public T AddComponent<T>() where T : Component, new()
		{
			var c = new T();
			c.gameObject = this;
			components.Add(c);
			if (c is MonoBehaviour mb && activeInHierarchy)
				Engine.Wake(mb);
			return c;
		}
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }

		public override string name
		{
			get => gameObject.name;
			set => gameObject.name = value;
		}

		public Transform transform => gameObject.transform;
		public T GetComponent<T>() where T : Component => gameObject.GetComponent<T>();
	}

	public class Transform : Component
	{
		internal readonly List<Transform> children = new List<Transform>();
		Transform parentTransform;

		/// <summary>
		/// These are plain fields, so a child is neither moved with its parent nor placed relative
		/// to it; in Unity, position is the world position computed through the hierarchy.
		/// </summary>
		public Vector3 position;
		public Vector3 eulerAngles;

		public Transform parent => parentTransform;

		public void SetParent(Transform newParent)
		{
			parentTransform?.children.Remove(this);
			parentTransform = newParent;
			newParent?.children.Add(this);
		}

		public int childCount => children.Count;
		public Transform GetChild(int index) => children[index];

		/// <summary>Adds the angles, kept within 0–360 as Unity reports them.</summary>
		public void Rotate(float x, float y, float z)
		{
			// Each axis is added on its own here; Unity composes a quaternion, so after turns
			// about several axes its reported angles can differ.
			eulerAngles = new Vector3(Wrap(eulerAngles.x + x), Wrap(eulerAngles.y + y), Wrap(eulerAngles.z + z));
		}

		static float Wrap(float angle) => ((angle % 360f) + 360f) % 360f;
	}

	public class Behaviour : Component
	{
		bool isEnabled = true;

		public bool enabled
		{
			get => isEnabled;
			set
			{
				if (isEnabled == value)
					return;
				isEnabled = value;
				if (this is MonoBehaviour mb && gameObject.activeInHierarchy && mb.awake)
					Engine.SetEnabledState(mb, value);
			}
		}

		public bool isActiveAndEnabled => enabled && gameObject.activeInHierarchy;
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool awake, onEnableSent, started;

		/// <summary>Calls the method of that name after that many seconds of game time.</summary>
		public void Invoke(string methodName, float time) => Engine.Schedule(this, methodName, time);

		public static void print(object message) => Console.WriteLine(message);
	}
}
