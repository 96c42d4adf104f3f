using UnityEngine;

/// <summary>
/// Race scene controller: the countdown, the stop, and the complete and fail dialogs that the
/// standings panel opens. The riding itself, which sets isComplete when the race is over, is not in
/// this code.
/// </summary>
public class GameController : MonoBehaviour
{
	public GameObject countDown;
	public GameObject completeDlg;
	public GameObject failDlg;
	public bool isComplete;
	public static GameController instance;

	void Awake()
	{
		instance = this;
	}

	public void StartCount()
	{
		countDown.SetActive(true);
	}

	/// <summary>
	/// MainMenu.Start sets the time scale back to 1.
	/// </summary>
	public void GameStopFtn()
	{
		Time.timeScale = 0f;
	}

	/// <summary>
	/// A championship marks this track "Done" under its scene name, as BikeSelection.nextBtn reads it,
	/// and moves on one track; a knockout is stored as one to continue, as MainMenu.knockOut reads it.
	/// </summary>
	public void closeStatsDlg()
	{
		completeDlg.SetActive(true);
		if (PlayerPrefs.GetString("ModeSel") == "ChampionShip")
		{
			PlayerPrefs.SetString(Application.loadedLevelName, "Done");
			PlayerPrefs.SetInt("champTrackNo", PlayerPrefs.GetInt("champTrackNo") + 1);
		}
		else if (PlayerPrefs.GetString("ModeSel") == "KnockOut")
		{
			PlayerPrefs.SetString("isKnockOut", "continue");
		}
	}

	public void closeStatsDlgForFail()
	{
		failDlg.SetActive(true);
	}
}
