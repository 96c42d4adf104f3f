/*
 * Shows a player profile dialog once, on the first run, and keeps the name, country and age in
 * PlayerPrefs. Each value falls back to a default (Guest, America or N/A) when it is empty. Start
 * schedules ShowLoginDlg one second later, which loads the stored values into the labels. The
 * three setter methods store edited text and then refresh their labels from PlayerPrefs.
 */
using UnityEngine;
using UnityEngine.UI;
public class LoginInfo : MonoBehaviour
{
	public GameObject loginDlg;
	public Text playerName, playerNameAtMenu, countryName, Age;
	public static LoginInfo instance;
	void Start()
	{
		// Invoke finds the method by its string name, so renaming ShowLoginDlg would break this
		// call without a compile error.
		Invoke("ShowLoginDlg", 1.0f);
	}
	void Update()
	{
		if (Input.GetKeyUp(KeyCode.Escape))
		{
			if (loginDlg.activeSelf)
			{
				loginDlg.SetActive(false);
			}
		}
	}
	public void showLOginDlgBtn()
	{
		loginDlg.SetActive(true);
	}
	public void ShowLoginDlg()
	{
		
		// The login key is set to done right after the first display, so later launches show the
		// dialog only through showLOginDlgBtn.
		if (PlayerPrefs.GetString("login") != "done")
		{
			loginDlg.SetActive(true);
			PlayerPrefs.SetString("login", "done");
		}

		if (PlayerPrefs.GetString("playerNamee").Length != 0)
		{
			playerNameAtMenu.text = playerName.text = PlayerPrefs.GetString("playerNamee");
		}
		else
		{
			playerNameAtMenu.text = playerName.text = PlayerPrefs.GetString("playerNamee", "Guest");
			PlayerPrefs.SetString("playerNamee", "Guest");
		}
		if (PlayerPrefs.GetString("countryNamee").Length != 0)
		{
			countryName.text = PlayerPrefs.GetString("countryNamee");
		}
		else
		{
			countryName.text = PlayerPrefs.GetString("countryNamee", "America");
			PlayerPrefs.SetString("countryNamee", "America");
		}
		if (PlayerPrefs.GetString("playerAge").Length != 0)
		{
			Age.text = PlayerPrefs.GetString("playerAge");
		}
		else
		{
			Age.text = PlayerPrefs.GetString("playerAge", "N/A");
			PlayerPrefs.SetString("playerAge", "N/A");
		}

		if (GameMusicSetter.instance != null)
		{
			GameMusicSetter.instance.buttonClickYes();
		}
	}
	/// <summary>
	/// An empty string stores Guest. Reading the value back means both labels always match what was
	/// saved. Country and riderAge follow the same pattern with their own defaults.
	/// </summary>
	public void Name(string name)
	{
		if (name.Length != 0)
		{
			PlayerPrefs.SetString("playerNamee", name);
		}
		else
		{
			PlayerPrefs.SetString("playerNamee", "Guest");
		}
		playerNameAtMenu.text = playerName.text = PlayerPrefs.GetString("playerNamee");
	}
	public void Country(string country)
	{
		if (country.Length != 0)
		{
			PlayerPrefs.SetString("countryNamee", country);
		}
		else
		{
			PlayerPrefs.SetString("countryNamee", "America");
		}
		countryName.text = PlayerPrefs.GetString("countryNamee");
	}
	public void riderAge(string age)
	{
		if (age.Length != 0)
		{
			PlayerPrefs.SetString("playerAge", age);
		}
		else
		{
			PlayerPrefs.SetString("playerAge", "N/A");
		}
		Age.text = PlayerPrefs.GetString("playerAge");
	}
	public void crossBtn()
	{
		loginDlg.SetActive(false);
		if (GameMusicSetter.instance != null)
		{
			GameMusicSetter.instance.buttonClickYes();
		}
	}
}
