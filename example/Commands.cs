using System;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Text.RegularExpressions;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// What the engine and the player do, as typed commands: a click, a key, the Inspector, the Scene
/// view, and a look at the screen. Each command but wait is followed by one frame, and one more
/// when a scene was loaded, so that the new scene has started; show prints the screen after that.
/// </summary>
public static class Commands
{
	/// <summary>Runs one command line; returns what it shows, if anything.</summary>
	public static string Run(string line)
	{
		string[] words = Regex.Matches(line, "\"([^\"]*)\"|(\\S+)").Select(m => m.Groups[1].Success ? m.Groups[1].Value : m.Value).ToArray();
		if (words.Length == 0)
			return "";
		string rest = string.Join(" ", words.Skip(1));
		GameObject shown = null;
		switch (words[0])
		{
			case "load":
				Engine.LoadScene(rest);
				break;
			case "click":
				Click(words[1], words.Length > 2 ? string.Join(" ", words.Skip(2)) : null);
				break;
			case "key":
				Engine.DeliverKey(Enum.Parse<KeyCode>(words[1]));
				break;
			case "wait":
				if (Engine.Run(float.Parse(words[1], CultureInfo.InvariantCulture)))
					Engine.Frame();
				return "";
			case "set":
				var (component, fieldName) = Target(words[1]);
				FieldInfo field = component.GetType().GetField(fieldName) ?? throw new ArgumentException("no field " + words[1]);
				field.SetValue(component, Convert(string.Join(" ", words.Skip(2)), field.FieldType));
				break;
			case "active":
				Named(string.Join(" ", words.Skip(1).SkipLast(1))).SetActive(bool.Parse(words[^1]));
				break;
			case "move":
				Named(string.Join(" ", words.Skip(1).SkipLast(1))).transform.position = new Vector3(0, 0, float.Parse(words[^1], CultureInfo.InvariantCulture));
				break;
			case "pref":
				SetPref(words[1], string.Join(" ", words.Skip(2)));
				break;
			case "show":
				shown = words.Length > 1 ? Named(rest) : null;
				break;
			default:
				throw new ArgumentException("unknown command " + words[0]);
		}
		if (Engine.Frame())
			Engine.Frame();
		return words[0] == "show" ? Show(shown) : "";
	}

	static void Click(string target, string argument)
	{
		var (component, methodName) = Target(target);
		MethodInfo method = component.GetType().GetMethods()
			.FirstOrDefault(m => m.Name == methodName && m.GetParameters().Length == (argument == null ? 0 : 1))
			?? throw new ArgumentException("no method " + target);
		object[] args = argument == null ? null : new[] { Convert(argument, method.GetParameters()[0].ParameterType) };
		method.Invoke(component, args);
	}

	static (Component, string) Target(string typeAndMember)
	{
		string[] parts = typeAndMember.Split('.');
		Component component = Engine.FindComponent(parts[0]) ?? throw new ArgumentException("no " + parts[0] + " in this scene");
		return (component, parts[1]);
	}

	/// <summary>Of the objects of that name, the first on the open part of the scene (parent active, or none), else the first.</summary>
	static GameObject Named(string name) =>
		Engine.Objects.Where(o => o.name == name).OrderBy(o => o.transform.parent?.gameObject.activeInHierarchy == false).FirstOrDefault()
		?? throw new ArgumentException("no object " + name);

	static object Convert(string value, Type type) =>
		type == typeof(string) ? value : System.Convert.ChangeType(value, type, CultureInfo.InvariantCulture);

	/// <summary>A whole number is stored as an int, one with a point as a float, anything else as a string.</summary>
	static void SetPref(string key, string value)
	{
		if (int.TryParse(value, NumberStyles.Integer, CultureInfo.InvariantCulture, out int whole))
			PlayerPrefs.SetInt(key, whole);
		else if (value.Contains('.') && float.TryParse(value, NumberStyles.Float, CultureInfo.InvariantCulture, out float number))
			PlayerPrefs.SetFloat(key, number);
		else
			PlayerPrefs.SetString(key, value);
	}

	/// <summary>Each active object under its parent, with what it draws and its y angle when turned.</summary>
	public static string Show(GameObject top)
	{
		var screen = new StringBuilder();
		foreach (GameObject go in top != null ? new[] { top } : Engine.Objects.Where(o => o.transform.parent == null))
			Show(go, 0, screen);
		return screen.ToString();
	}

	static void Show(GameObject go, int depth, StringBuilder screen)
	{
		if (!go.activeSelf)
			return;
		screen.Append(new string(' ', 2 * depth)).Append(go.name);
		foreach (Component c in go.GetComponents<Component>())
			screen.Append(Describe(c));
		if (go.transform.eulerAngles.y != 0f)
			screen.Append($" [turned {go.transform.eulerAngles.y:0}°]");
		screen.AppendLine();
		for (int i = 0; i < go.transform.childCount; i++)
			Show(go.transform.GetChild(i).gameObject, depth + 1, screen);
	}

	static string Describe(Component c)
	{
		switch (c)
		{
			case Text text:
				return $" \"{text.text}\"";
			case Image image:
				Sprite sprite = image.overrideSprite;
				return " [image" + (image.enabled ? "" : " off") + (image.fillAmount < 1f ? $" fill {image.fillAmount:0.0#}" : "")
					+ (image.color.Equals(Color.white) ? "" : " " + image.color) + (sprite != null ? " " + sprite.name : "") + "]";
			case Button button:
				return button.interactable ? " [button]" : " [button locked]";
			case Renderer renderer:
				return $" [texture {renderer.material.mainTexture?.name}]";
			case Animation animation:
				return animation.playing != null ? $" [playing {animation.playing}]" : "";
			case Transform:
			case AudioSource:
				return "";
			default:
				return $" <{c.GetType().Name}>";
		}
	}
}
