/*
 * Runs the main menu screen and stores its choices in PlayerPrefs. Start reads the saved settings
 * back into the UI: sound and music levels kept as 0–1 floats drawn as ten bars, the Tilt or
 * Buttons control scheme, and a random tip. The button handlers open and close panels, save
 * settings as they change and play a click through the GameMusicSetter singleton when one exists.
 * Picking a race mode saves its name under "ModeSel" and asks mainSceneHandler to switch screens.
 * Update makes the back key close one open panel per press, and opens the quit panel only when
 * none is open.
 */
using UnityEngine;
using UnityEngine.UI;

public class MainMenu : MonoBehaviour
{
	public GameObject quitPanel;
	public GameObject controlPanel;
	public GameObject profilePanel;
	public GameObject soundPanel;

	public GameObject tiltGlow;
	public GameObject buttonsGlow;

	public GameObject morePanel;

	public Animation settingShow;
	public Animation settingHide;
	/// <summary>
	/// Records which settings animation played last, so settingOpenClose alternates; false means
	/// the first call plays the appear clip.
	/// </summary>
	bool isSettingShow = false;

	/// <summary>
	/// Both arrays need at least ten entries, since every refresh loop indexes 0 through 9.
	/// </summary>
	public GameObject []soundBars;
	public GameObject []musicBars;
	/// <summary>
	/// Whole volume steps from 0 to 10, saved as tenths, so 7 is stored as 0.7.
	/// </summary>
	int soundVal;
	int musicVal;

	/// <summary>
	/// Assigned in Start, so it stays null until a MainMenu has started, and the most recently
	/// started one replaces it.
	/// </summary>
	public static MainMenu instance;

	public Text ageText;

	/// <summary>
	/// Holds the reward action built by the latest OnWatchVideo call; it is reset to null at the
	/// start of each call.
	/// </summary>
	public AndroidTool.AdCallBack watchVideoEventHandler;

	/// <summary>
	/// Must hold at least one entry, because GenerateRandomTips indexes the array with no length
	/// check.
	/// </summary>
	public string[] tips;
	public Text txtTips;

	void Start()
	{
		// Time scale and listener volume are forced back to normal on entering the menu, whatever
		// values were in place before it loaded.
		Time.timeScale = 1f;
		AudioListener.volume = 1;
		Screen.sleepTimeout = SleepTimeout.NeverSleep;
		instance = this;

		//Show or Hide mute symbol on sound bars
		soundVal = Mathf.RoundToInt(PlayerPrefs.GetFloat("GameSounds") * 10);

		// Example: a stored 0.7 gives soundVal 7, so bars 0–6 are shown and 7–9 hidden; a missing
		// key reads as 0 and hides every bar.
		for(int i=0; i<10; i++)
		{
			if(i < soundVal)
			{
				soundBars[i].SetActive(true);
			}
			else
			{
				soundBars[i].SetActive(false);
			}
		}

		musicVal = Mathf.RoundToInt(PlayerPrefs.GetFloat("GameMusic") * 10);

		for(int i=0; i<10; i++)
		{
			if(i < musicVal)
			{
				musicBars[i].SetActive(true);
			}
			else
			{
				musicBars[i].SetActive(false);
			}
		}



		// A missing or unrecognized value falls to the last branch, which shows Tilt and also
		// saves "Tilt", so later reads find a known scheme.
		if(PlayerPrefs.GetString("BikeControl") == "Tilt")
		{
			tiltGlow.SetActive(true);
			buttonsGlow.SetActive(false);
		}

		else if(PlayerPrefs.GetString("BikeControl") == "Buttons")
		{
			tiltGlow.SetActive(false);
			buttonsGlow.SetActive(true);
		}
		else
		{
			tiltGlow.SetActive(true);
			buttonsGlow.SetActive(false);
			PlayerPrefs.SetString("BikeControl", "Tilt");
		}


		if(PlayerPrefs.GetInt("removeads") != 1)
		{
		}

		//Tips
		txtTips.text = GenerateRandomTips();


	}
	public void share(){
	}

	// Update is called once per frame
	void Update()
	{
		// Refreshed every frame from PlayerPrefs, so an age saved by other code shows up without a
		// call into this class.
		ageText.text = PlayerPrefs.GetString("playerAge");
		// Panels are checked in a fixed order (quit, profile, more, control, sound), and only the
		// first open one is closed. Every branch except the quit-panel one plays the click below;
		// that branch calls quitNo, which plays its own.
		if(Input.GetKeyUp(KeyCode.Escape))
		{
			if(!quitPanel.activeSelf)
			{
				if(!profilePanel.activeSelf)
				{
					if(!morePanel.activeSelf)
					{
						if(!controlPanel.activeSelf)
						{
							if(!soundPanel.activeSelf)
							{
								quitPanel.SetActive(true);

								if(PlayerPrefs.GetInt("removeads") != 1)
								{
								}
							}

							else
							{
								soundPanel.SetActive(false);
							}
						}

						else
						{
							controlPanel.SetActive(false);
						}
					} 

					else
					{
						morePanel.SetActive(false);

					}


				}

				else
				{
					profilePanel.SetActive(false);
				}

				if(GameMusicSetter.instance!=null)
				{
					GameMusicSetter.instance.buttonClickYes();
				}
			}

			else
			{
				quitNo();
			}
		} 
	}

	/// <summary>
	/// Each panel that calls hideNative on opening has a matching showNative call on closing.
	/// </summary>
	public void moreDlgShow(){
		morePanel.SetActive (true);
		hideNative ();
	}

	public void moreDlgClose(){
		morePanel.SetActive (false);
		showNative ();
	}

	public void tryIt(){
		Application.OpenURL ("https://play.google.com/store/apps/dev?id=0000000000000000000");
	}

	public void hideNative(){
	}

	public void showNative(){
	}





	/// <summary>
	/// Tilt and Buttons glows stay mutually exclusive, and the choice is saved at once, so Start
	/// shows the same selection next time.
	/// </summary>
	public void tiltSel()
	{
		tiltGlow.SetActive(true);
		buttonsGlow.SetActive(false);
		PlayerPrefs.SetString("BikeControl", "Tilt");

		if(GameMusicSetter.instance!=null)
		{
			GameMusicSetter.instance.buttonClickYes();
		}
	}

	public void ButtonsSel()
	{
		tiltGlow.SetActive(false);
		buttonsGlow.SetActive(true);
		PlayerPrefs.SetString("BikeControl", "Buttons");

		if(GameMusicSetter.instance!=null)
		{
			GameMusicSetter.instance.buttonClickYes();
		}
	}


	public void soundDlgOpen()
	{
		soundPanel.SetActive(true);

		if(GameMusicSetter.instance!=null)
		{
			GameMusicSetter.instance.buttonClickYes();
		}
		hideNative ();
	}
	public void soundDlgClose()
	{
		soundPanel.SetActive(false);

		if(GameMusicSetter.instance!=null)
		{
			GameMusicSetter.instance.buttonClickYes();
		}
		showNative ();
	}

	/// <summary>
	/// Capped at 10. At the cap the refusal click plays in place of the normal one, and the
	/// unchanged value is saved again. Example: 9 becomes 10, all bars show, and 1.0 is stored.
	/// </summary>
	public void soundInc()
	{
		if(soundVal < 10)
		{
			soundVal ++;

			for(int i=0; i<10; i++)
			{
				if(i < soundVal)
				{
					soundBars[i].SetActive(true);
				}
				else
				{
					soundBars[i].SetActive(false);
				}
			}

			if(GameMusicSetter.instance!=null)
			{
				GameMusicSetter.instance.buttonClickYes();
			}
		}

		else
		{
			if(GameMusicSetter.instance!=null)
			{
				GameMusicSetter.instance.buttonClickNo();
			}
		}
		// The float divisor matters: 7/10.0f is 0.7, while integer division would store 0.
		PlayerPrefs.SetFloat("GameSounds", soundVal/10.0f);
	}
	/// <summary>
	/// Floors at 0. Unlike musicDec, no click plays at the floor.
	/// </summary>
	public void soundDec()
	{
		if(soundVal > 0)
		{
			soundVal --;

			for(int i=0; i<10; i++)
			{
				if(i < soundVal)
				{
					soundBars[i].SetActive(true);
				}
				else
				{
					soundBars[i].SetActive(false);
				}
			}

			if(GameMusicSetter.instance!=null)
			{
				GameMusicSetter.instance.buttonClickYes();
			}
		}

		PlayerPrefs.SetFloat("GameSounds", soundVal/10.0f);
	}

	public void musicInc()
	{
		if(musicVal < 10)
		{
			musicVal ++;

			for(int i=0; i<10; i++)
			{
				if(i < musicVal)
				{
					musicBars[i].SetActive(true);
				}
				else
				{
					musicBars[i].SetActive(false);
				}
			}

			if(GameMusicSetter.instance!=null)
			{
				GameMusicSetter.instance.buttonClickYes();
			}
		}

		else
		{
			if(GameMusicSetter.instance!=null)
			{
				GameMusicSetter.instance.buttonClickNo();
			}
		}

		PlayerPrefs.SetFloat("GameMusic", musicVal/10.0f);
	}
	public void musicDec()
	{
		if(musicVal > 0)
		{
			musicVal --;

			for(int i=0; i<10; i++)
			{
				if(i < musicVal)
				{
					musicBars[i].SetActive(true);
				}
				else
				{
					musicBars[i].SetActive(false);
				}
			}

			if(GameMusicSetter.instance!=null)
			{
				GameMusicSetter.instance.buttonClickYes();
			}
		}

		else
		{
			if(GameMusicSetter.instance!=null)
			{
				GameMusicSetter.instance.buttonClickNo();
			}
		}

		PlayerPrefs.SetFloat("GameMusic", musicVal/10.0f);
	}

	public void controlDlgOpen()
	{
		controlPanel.SetActive(true);

		if(GameMusicSetter.instance!=null)
		{
			GameMusicSetter.instance.buttonClickYes();
		}
	}
	public void controlDlgClose()
	{
		controlPanel.SetActive(false);

		if(GameMusicSetter.instance!=null)
		{
			GameMusicSetter.instance.buttonClickYes();
		}
	}

	/// <summary>
	/// Both clip names are played on the settingShow Animation component.
	/// </summary>
	public void settingOpenClose()
	{
		if(isSettingShow == true)
		{
			settingShow.Play("settingHideAnim");
			isSettingShow = false;
		}

		else
		{
			settingShow.Play("settingAppearAnim");
			isSettingShow = true;
		}

		if(GameMusicSetter.instance!=null)
		{
			GameMusicSetter.instance.buttonClickYes();
		}
	}

	public void helpOpen()
	{
		profilePanel.SetActive(true);

		if(GameMusicSetter.instance!=null)
		{
			GameMusicSetter.instance.buttonClickYes();
		}
		hideNative ();
	}
	public void helpClose()
	{
		profilePanel.SetActive(false);

		if(GameMusicSetter.instance!=null)
		{
			GameMusicSetter.instance.buttonClickYes();
		}
	}

	public void driveAssistOpen()
	{
		if(GameMusicSetter.instance!=null)
		{
			GameMusicSetter.instance.buttonClickYes();
		}
	}
	public void driveAssistClose()
	{
		if(GameMusicSetter.instance!=null)
		{
			GameMusicSetter.instance.buttonClickYes();
		}
	}



	/// <summary>
	/// Like the other mode buttons, this needs mainSceneHandler.instance to be set, which happens
	/// in that class's Start; otherwise the call throws.
	/// </summary>
	public void testRide()
	{
		PlayerPrefs.SetString("ModeSel", "Test Ride");
		mainSceneHandler.instance.activeLodtracks();

		if(GameMusicSetter.instance!=null)
		{
			GameMusicSetter.instance.buttonClickYes();
		}
		if(PlayerPrefs.GetInt("removeads") != 1)
		{
		}


	}

	public void quickRace()
	{
		PlayerPrefs.SetString("ModeSel", "Quick Race");
		mainSceneHandler.instance.activeLodtracks();
		if(GameMusicSetter.instance!=null)
		{
			GameMusicSetter.instance.buttonClickYes();

		}
		if(PlayerPrefs.GetInt("removeads") != 1)
		{
		}

	}
	public void timeTrial()
	{
		PlayerPrefs.SetString("ModeSel", "Time Attack");
		mainSceneHandler.instance.activeLodtracks();
		if(GameMusicSetter.instance!=null)
		{
			GameMusicSetter.instance.buttonClickYes();
		}
		if(PlayerPrefs.GetInt("removeads") != 1)
		{
		}

	}
	public void championShip()
	{
		PlayerPrefs.SetString("ModeSel", "ChampionShip");
		// A saved track number from 1 to 4 opens the ask panel. Anything else, including the 0
		// written by resetChampionShip, goes straight to track selection. Example: 3 opens the ask
		// panel, 5 opens the tracks.
		if(PlayerPrefs.GetInt("champTrackNo") <=4  && PlayerPrefs.GetInt("champTrackNo") != 0)
		{
			mainSceneHandler.instance.activeAskPanel();
		}

		else
		{
			mainSceneHandler.instance.activeLodtracks();
		}
		if(GameMusicSetter.instance!=null)
		{
			GameMusicSetter.instance.buttonClickYes();
		}
		if(PlayerPrefs.GetInt("removeads") != 1)
		{
		}

	}

	public void knockOut()
	{
		PlayerPrefs.SetString("ModeSel", "KnockOut");
		// Only the exact value "continue" opens the ask panel. The "reset" written by
		// resetKnockout, or any other value, opens track selection.
		if(PlayerPrefs.GetString("isKnockOut") == "continue")
		{
			mainSceneHandler.instance.activeAskPanel();
		}

		else
		{
			mainSceneHandler.instance.activeLodtracks();
		}
		if(GameMusicSetter.instance!=null)
		{
			GameMusicSetter.instance.buttonClickYes();
		}
		if(PlayerPrefs.GetInt("removeads") != 1)
		{
		}

	}



	public void quitYes()
	{
		Application.Quit();

		if(GameMusicSetter.instance!=null)
		{
			GameMusicSetter.instance.buttonClickYes();
		}
	}
	public void quitNo()
	{
		quitPanel.SetActive(false);

		if(GameMusicSetter.instance!=null)
		{
			GameMusicSetter.instance.buttonClickYes();
		}
	}

	public void RateUsBtn()
	{
		Application.OpenURL("https://play.google.com/store/apps/details?id=com.example.rateapp");

		if(GameMusicSetter.instance!=null)
		{
			GameMusicSetter.instance.buttonClickYes();
		}
	}


	public void resetKnockout()
	{
		// Each rider key, under the racer names the standings store knockouts by, and the player's,
		// under "playerNamee", is cleared to nothing; the knockout flag is set last to reset.
		PlayerPrefs.SetString("阿北", "nothing");
		PlayerPrefs.SetString("阿南", "nothing");
		PlayerPrefs.SetString("明川", "nothing");
		PlayerPrefs.SetString("岚", "nothing");
		PlayerPrefs.SetString("志远", "nothing");
		PlayerPrefs.SetString("乐乐", "nothing");
		PlayerPrefs.SetString("晴川", "nothing");
		PlayerPrefs.SetString("路人甲", "nothing");
		PlayerPrefs.SetString("炮兵乙", "nothing");
		PlayerPrefs.SetString("流氓丙", "nothing");
		PlayerPrefs.SetString("土匪丁", "nothing");
		PlayerPrefs.SetString(PlayerPrefs.GetString("playerNamee"), "nothing");
		PlayerPrefs.SetString("isKnockOut", "reset");
	}

	public void resetChampionShip()
	{
		// Zero is the value championShip treats as nothing to continue, so the next start goes
		// straight to track selection.
		PlayerPrefs.SetInt("champTrackNo", 0);
	}
	/// <summary>
	/// Saves the reward name, then builds the matching reward action. The names are distinct, so at
	/// most one branch matches. An unknown name leaves the handler null, and null is what gets
	/// passed to CallAdEvent. The "coins1" action adds 500 to TotalCash whenever it runs.
	/// </summary>
	public void OnWatchVideo(string str)
	{
		watchVideoEventHandler = null;
		PlayerPrefs.SetString("reward", str);

		if (str == "coins1") {
			watchVideoEventHandler = () => {
				
				PlayerPrefs.SetInt("TotalCash", PlayerPrefs.GetInt("TotalCash") + 500);
			};
		}

		if (str == "XP") {
			watchVideoEventHandler = () => {
				
				playerSelection.instance.watchVideoXP();
			};
		}
		if (str == "win%") {
			watchVideoEventHandler = () => {
				
				playerSelection.instance.watchVideoWin();
			};
		}
		if (str == "skill") {
			watchVideoEventHandler = () => {
				
				playerSelection.instance.watchVideoSkill();
			};
		}
		if (str == "green") {
			watchVideoEventHandler = () => {
				
				playerSelection.instance.watchVideoGreen();
			};
		}
		
		if (str == "grey1") {
			watchVideoEventHandler = () => {
				
				playerSelection.instance.watchVideogrey();
			};
		}
		if (str == "yello") {
			watchVideoEventHandler = () => {
				
				playerSelection.instance.watchVideoyg();
			};
		}
		
		if (str == "white") {
			watchVideoEventHandler = () => {
				
				playerSelection.instance.watchVideogb();
			};
		}

		AndroidTool.single.CallAdEvent (AndroidToolEnum.Video, watchVideoEventHandler);
	}



	#region Tips
	/// <summary>
	/// The integer Random.Range excludes its upper bound, so with five tips the index is 0 to 4 and
	/// every tip can be picked.
	/// </summary>
	string GenerateRandomTips()
	{
		return tips[Random.Range(0, tips.Length)];

	}
	#endregion 

	// Privacy Policy
	public void PolicyCallBack()
	{
		AndroidTool.single.Policy ();
	}
}
