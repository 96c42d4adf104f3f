// Stand-in for the Unity engine: textures, renderers, animation, sound and the UI components. There
// is no renderer or sound device here, so these hold what would be drawn; sound is printed.
using System;

namespace UnityEngine
{
	public class Texture : Object
	{
	}

	public class Sprite : Object
	{
	}

	public class Material : Object
	{
		public Texture mainTexture;
	}

	public class Renderer : Component
	{
		Material own;

		/// <summary>Each renderer gets its own material, as Unity's Renderer.material does.</summary>
		public Material material => own ??= new Material { name = name + " (Instance)" };
	}

	public class Animation : Behaviour
	{
		/// <summary>The clip last played, for the host to show.</summary>
		public string playing;

		public bool Play(string clip)
		{
			playing = clip;
			return true;
		}
	}

	public class AudioClip : Object
	{
	}

	/// <summary>Stands for the sound device: playing prints the clip and its volume.</summary>
	public class AudioSource : Behaviour
	{
		public AudioClip clip;
		public float volume = 1f;
		public bool loop;

		public void Play() => Console.WriteLine($"sound: {clip?.name} at volume {volume:0.0}" + (loop ? " (looping)" : ""));

		public void PlayOneShot(AudioClip shot) => Console.WriteLine($"sound: {shot?.name} at volume {volume:0.0}");
	}
}

namespace UnityEngine.UI
{
	public class Text : Behaviour
	{
		public string text = "";
	}

	public class Image : Behaviour
	{
		float fill = 1f;

		public Color color = Color.white;
		public Sprite overrideSprite;

		/// <summary>Kept within 0–1, as Unity does.</summary>
		public float fillAmount
		{
			get => fill;
			set => fill = Math.Clamp(value, 0f, 1f);
		}
	}

	public class Button : Behaviour
	{
		public bool interactable = true;
	}
}
