using UnityEngine;

/// <summary>
/// Sound manager made in the splash scene and kept across scenes. Clicks play at the volume MainMenu
/// saves as tenths in "GameSounds"; the music follows "GameMusic".
/// </summary>
public class GameMusicSetter : MonoBehaviour
{
	public AudioSource musicSource;
	public AudioSource clickSource;
	public AudioClip yesClip, noClip;
	public static GameMusicSetter instance;

	void Awake()
	{
		instance = this;
		DontDestroyOnLoad(gameObject);
	}

	void Start()
	{
		musicSource.volume = PlayerPrefs.GetFloat("GameMusic");
		musicSource.Play();
	}

	void Update()
	{
		musicSource.volume = PlayerPrefs.GetFloat("GameMusic");
	}

	public void buttonClickYes()
	{
		clickSource.volume = PlayerPrefs.GetFloat("GameSounds");
		clickSource.PlayOneShot(yesClip);
	}

	public void buttonClickNo()
	{
		clickSource.volume = PlayerPrefs.GetFloat("GameSounds");
		clickSource.PlayOneShot(noClip);
	}
}
