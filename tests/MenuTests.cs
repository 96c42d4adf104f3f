/*
 * Checks the splash and main menu scenes: volume settings, control choice, panel toggles and the
 * Escape chain, the first-start profile dialog, mode buttons, the race setup panel and the
 * switches between screens. Settings are checked as stored PlayerPrefs values, as widget state
 * after a reload, and as lines the host prints to the console, which the base class captures in
 * printed. Most tests start through Menu so the profile dialog stays closed; the profile test
 * loads the menu directly to see the dialog appear.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class MenuTests : GameTest
{
	/// <summary>
	/// The splash hands over at exactly two seconds: at 1.9 s it is still shown, 0.1 s later the
	/// menu is loaded, and the music setter is still found after the scene change.
	/// </summary>
	[Fact]
	public void SplashLoadsTheMenuAfterTwoSecondsAndKeepsTheSound()
	{
		Do("load splash", "wait 1.9");
		Assert.Equal("splash", Application.loadedLevelName);
		Do("wait 0.1");
		Assert.Equal("MainMenu", Application.loadedLevelName);
		Assert.NotNull(Get<GameMusicSetter>());
	}

	/// <summary>
	/// Each click moves a level by a tenth and stops at zero: the one step down must leave sound at
	/// 0 for three steps up to reach 0.3, and music goes 0, 0.1, 0.2, 0.1. The click sound plays at
	/// the new sound level, the music source takes the new music level, and a reloaded menu lights
	/// one bar per tenth, 3 for sound and 1 for music.
	/// </summary>
	[Fact]
	public void SoundAndMusicLevelsAreSavedAsTenthsAndReadBack()
	{
		Do("load splash", "wait 2", "click MainMenu.soundDec", "click MainMenu.soundInc", "click MainMenu.soundInc", "click MainMenu.soundInc");
		Do("click MainMenu.musicInc", "click MainMenu.musicInc", "click MainMenu.musicDec");
		Assert.Equal(0.3f, PlayerPrefs.GetFloat("GameSounds"));
		Assert.Equal(0.1f, PlayerPrefs.GetFloat("GameMusic"));
		Assert.Contains("yesClip at volume 0.3", printed.ToString());
		Assert.Equal(0.1f, GameMusicSetter.instance.musicSource.volume);

		Do("load MainMenu");
		MainMenu menu = Get<MainMenu>();
		Assert.Equal(3, menu.soundBars.Count(bar => bar.activeSelf));
		Assert.Equal(1, menu.musicBars.Count(bar => bar.activeSelf));
	}

	/// <summary>
	/// At 1.0 a further step keeps the value and plays the refusal clip instead of the confirm
	/// clip.
	/// </summary>
	[Fact]
	public void SoundAtTheCapStaysAtTenAndPlaysTheRefusal()
	{
		PlayerPrefs.SetFloat("GameSounds", 1f);
		Do("load splash", "wait 2", "click MainMenu.soundInc");
		Assert.Equal(1f, PlayerPrefs.GetFloat("GameSounds"));
		Assert.Contains("noClip at volume 1.0", printed.ToString());
	}

	/// <summary>
	/// With no stored choice the menu lights the Tilt glow and writes "Tilt". A Buttons choice
	/// survives a reload, and an unknown value such as "Joystick" is rewritten as Tilt.
	/// </summary>
	[Fact]
	public void ControlChoiceGlowsAndUnknownMeansTilt()
	{
		Menu();
		MainMenu menu = Get<MainMenu>();
		Assert.True(menu.tiltGlow.activeSelf);
		Assert.Equal("Tilt", PlayerPrefs.GetString("BikeControl"));
		Do("click MainMenu.ButtonsSel", "load MainMenu");
		Assert.True(Get<MainMenu>().buttonsGlow.activeSelf);
		Assert.False(Get<MainMenu>().tiltGlow.activeSelf);

		PlayerPrefs.SetString("BikeControl", "Joystick");
		Do("load MainMenu");
		Assert.True(Get<MainMenu>().tiltGlow.activeSelf);
		Assert.Equal("Tilt", PlayerPrefs.GetString("BikeControl"));
	}

	/// <summary>
	/// The help button opens profilePanel, so the test pairs each open button with its matching
	/// close button. The settings button alternates between the appear and hide animations.
	/// </summary>
	[Fact]
	public void PanelsOpenAndCloseAndATipShows()
	{
		Menu();
		MainMenu menu = Get<MainMenu>();
		Assert.Contains(menu.txtTips.text, menu.tips);
		Do("click MainMenu.soundDlgOpen", "click MainMenu.controlDlgOpen", "click MainMenu.helpOpen", "click MainMenu.moreDlgShow");
		Assert.True(menu.soundPanel.activeSelf && menu.controlPanel.activeSelf && menu.profilePanel.activeSelf && menu.morePanel.activeSelf);
		Do("click MainMenu.soundDlgClose", "click MainMenu.controlDlgClose", "click MainMenu.helpClose", "click MainMenu.moreDlgClose");
		Assert.False(menu.soundPanel.activeSelf || menu.controlPanel.activeSelf || menu.profilePanel.activeSelf || menu.morePanel.activeSelf);

		Do("click MainMenu.settingOpenClose");
		Assert.Equal("settingAppearAnim", menu.settingShow.playing);
		Do("click MainMenu.settingOpenClose");
		Assert.Equal("settingHideAnim", menu.settingShow.playing);
	}

	/// <summary>
	/// With all four panels open, each Escape closes one, profile first and sound last, and the
	/// quit panel stays hidden until none is left. A further Escape closes the quit panel again; No
	/// leaves the quit flag clear and Yes sets it.
	/// </summary>
	[Fact]
	public void EscapeClosesProfileMoreControlSoundInThatOrderThenAsksToQuit()
	{
		Menu();
		MainMenu menu = Get<MainMenu>();
		Do("click MainMenu.soundDlgOpen", "click MainMenu.controlDlgOpen", "click MainMenu.moreDlgShow", "click MainMenu.helpOpen");
		GameObject[] order = { menu.profilePanel, menu.morePanel, menu.controlPanel, menu.soundPanel };
		for (int i = 0; i < order.Length; i++)
		{
			Do("key Escape");
			Assert.Equal(i + 1, order.Count(panel => !panel.activeSelf));
			Assert.False(menu.quitPanel.activeSelf);
		}
		Do("key Escape");
		Assert.True(menu.quitPanel.activeSelf);
		Do("key Escape");
		Assert.False(menu.quitPanel.activeSelf);
		Do("key Escape", "click MainMenu.quitNo");
		Assert.False(Engine.quitRequested);
		Do("click MainMenu.quitYes");
		Assert.True(Engine.quitRequested);
	}

	/// <summary>
	/// Without the login key, the profile dialog is open after a second and Guest, America and N/A
	/// are already stored. Entered values reach the menu labels, and submitting empty strings
	/// writes the defaults back rather than blanks. Once the dialog has been used it no longer
	/// opens by itself, only through its button.
	/// </summary>
	[Fact]
	public void ProfileOpensOnceAndEmptyInputStoresDefaults()
	{
		Do("load MainMenu", "wait 1");
		LoginInfo login = Get<LoginInfo>();
		Assert.True(login.loginDlg.activeSelf);
		Assert.Equal(new[] { "Guest", "America", "N/A" }, new[] { "playerNamee", "countryNamee", "playerAge" }.Select(PlayerPrefs.GetString));

		Do("click LoginInfo.Name Alice", "click LoginInfo.Country Chile", "click LoginInfo.riderAge 21", "click LoginInfo.crossBtn");
		Assert.Equal("Alice", login.playerNameAtMenu.text);
		Assert.Equal("21", Get<MainMenu>().ageText.text);
		Assert.False(login.loginDlg.activeSelf);
		Do("click LoginInfo.Name \"\"", "click LoginInfo.Country \"\"", "click LoginInfo.riderAge \"\"");
		Assert.Equal(new[] { "Guest", "America", "N/A" }, new[] { "playerNamee", "countryNamee", "playerAge" }.Select(PlayerPrefs.GetString));

		Do("load MainMenu", "wait 1");
		Assert.False(Get<LoginInfo>().loginDlg.activeSelf);
		Do("click LoginInfo.showLOginDlgBtn");
		Assert.True(Get<LoginInfo>().loginDlg.activeSelf);
	}

	/// <summary>
	/// Championship asks whether to continue when champTrackNo is above 0, and knockout asks when
	/// isKnockOut reads continue; otherwise the mode goes straight to the race setup. Resetting
	/// championship sets champTrackNo to 0, and resetting knockout rewrites the racer key stored as
	/// KnockOut to nothing.
	/// </summary>
	[Fact]
	public void ModesOpenTheRaceSetupOrAskToContinue()
	{
		Menu();
		mainSceneHandler screens = Get<mainSceneHandler>();
		Do("click MainMenu.testRide");
		Assert.Equal("Test Ride", PlayerPrefs.GetString("ModeSel"));
		Assert.True(screens.lodtracksPanel.activeSelf);
		Assert.False(screens.mainMenu.activeSelf);

		PlayerPrefs.SetInt("champTrackNo", 2);
		Do("click mainSceneHandler.activeMenu", "click MainMenu.championShip");
		Assert.True(screens.askPanel.activeSelf);
		Do("click MainMenu.resetChampionShip", "click mainSceneHandler.activeMenu", "click MainMenu.championShip");
		Assert.Equal(0, PlayerPrefs.GetInt("champTrackNo"));
		Assert.True(screens.lodtracksPanel.activeSelf);

		PlayerPrefs.SetString("isKnockOut", "continue");
		PlayerPrefs.SetString("阿北", "KnockOut");
		Do("click mainSceneHandler.activeMenu", "click MainMenu.knockOut");
		Assert.True(screens.askPanel.activeSelf);
		Do("click MainMenu.resetKnockout", "click mainSceneHandler.activeMenu", "click MainMenu.knockOut");
		Assert.Equal("KnockOut", PlayerPrefs.GetString("ModeSel"));
		Assert.Equal("nothing", PlayerPrefs.GetString("阿北"));
		Assert.True(screens.lodtracksPanel.activeSelf);
	}

	/// <summary>
	/// champTrackNo 5 is past the last of the four championship tracks, so no question is asked and
	/// the setup opens.
	/// </summary>
	[Fact]
	public void ChampionshipPastTheFourthTrackStartsAfresh()
	{
		PlayerPrefs.SetInt("champTrackNo", 5);
		Menu();
		Do("click MainMenu.championShip");
		Assert.True(Get<mainSceneHandler>().lodtracksPanel.activeSelf);
	}

	/// <summary>
	/// Quick race starts from 1 lap, 9 opponents, Easy and the First track. Next, next, prev lands
	/// on Second and shows its picture, and plus, plus, minus gives 2 laps. Plus at 9 opponents has
	/// no effect, so the following minus gives 8.
	/// </summary>
	[Fact]
	public void RaceSetupStoresTrackLapsOpponentsAndDifficulty()
	{
		Menu();
		Do("click MainMenu.quickRace");
		LodTrackSel setup = Get<LodTrackSel>();
		Assert.Equal((1, 9, "Easy", "First"), (PlayerPrefs.GetInt("Laps"), PlayerPrefs.GetInt("Opponents"), PlayerPrefs.GetString("DifficultySel"), PlayerPrefs.GetString("Tracks")));
		Do("click LodTrackSel.trackNextFtn", "click LodTrackSel.trackNextFtn", "click LodTrackSel.trackPrevFtn");
		Assert.Equal("Second", PlayerPrefs.GetString("Tracks"));
		Assert.True(setup.track2.activeSelf);
		Do("click LodTrackSel.lapsPlus", "click LodTrackSel.lapsPlus", "click LodTrackSel.lapsMinus");
		Assert.Equal(2, PlayerPrefs.GetInt("Laps"));
		Assert.Equal("2", setup.lapsText.text);
		Do("click LodTrackSel.OppPlus", "click LodTrackSel.OppMinus", "click LodTrackSel.hardSel");
		Assert.Equal(8, PlayerPrefs.GetInt("Opponents"));
		Assert.Equal("Hard", PlayerPrefs.GetString("DifficultySel"));
		Assert.True(setup.hardSelct.activeSelf && !setup.easySelct.activeSelf);
		Do("click LodTrackSel.playbtnFtn");
		Assert.True(Get<mainSceneHandler>().garagePlayer.activeSelf);
	}

	/// <summary>
	/// Minus at 1 lap and plus at 9 opponents change nothing. Twelve plus clicks stop at 10 laps
	/// and hide the plus button, and eight next clicks stop on the fifth track, Five, and hide the
	/// next button.
	/// </summary>
	[Fact]
	public void LapsAndOpponentsStopAtTheirLimits()
	{
		Menu();
		Do("click MainMenu.quickRace", "click LodTrackSel.lapsMinus", "click LodTrackSel.OppPlus");
		LodTrackSel setup = Get<LodTrackSel>();
		Assert.Equal((1, 9), (PlayerPrefs.GetInt("Laps"), PlayerPrefs.GetInt("Opponents")));
		for (int i = 0; i < 12; i++)
			Do("click LodTrackSel.lapsPlus");
		Assert.Equal(10, PlayerPrefs.GetInt("Laps"));
		Assert.False(setup.laps_plus.activeSelf);
		for (int i = 0; i < 8; i++)
			Do("click LodTrackSel.trackNextFtn");
		Assert.Equal("Five", PlayerPrefs.GetString("Tracks"));
		Assert.False(setup.trackNext.activeSelf);
	}

	/// <summary>
	/// Test ride fixes 1 lap and no opponents, leaves only laps adjustable and highlights no
	/// difficulty. Time trial fixes 5 laps and 9 opponents with only opponents adjustable. The
	/// other three modes reset to 1 lap and 9 opponents with all panels open, even after time trial
	/// changed them. Escape returns from the setup to the menu so the next mode button can be
	/// pressed.
	/// </summary>
	[Fact]
	public void EachModeFixesItsValuesAndLocksItsButtons()
	{
		Menu();
		LodTrackSel setup = Get<LodTrackSel>();
		bool Unlocked(GameObject panel) => panel.GetComponentsInChildren<Button>().All(b => b.interactable);
		bool Locked(GameObject panel) => panel.GetComponentsInChildren<Button>().All(b => !b.interactable);

		Do("click MainMenu.testRide");
		Assert.Equal((1, 0), (PlayerPrefs.GetInt("Laps"), PlayerPrefs.GetInt("Opponents")));
		Assert.True(Unlocked(setup.LapsPanel) && Locked(setup.diffPanel) && Locked(setup.OppPanel));
		Assert.False(setup.easySelct.activeSelf || setup.mediumSelct.activeSelf || setup.hardSelct.activeSelf);

		Do("key Escape", "click MainMenu.timeTrial");
		Assert.Equal((5, 9), (PlayerPrefs.GetInt("Laps"), PlayerPrefs.GetInt("Opponents")));
		Assert.True(Locked(setup.LapsPanel) && Locked(setup.diffPanel) && Unlocked(setup.OppPanel));

		foreach (string mode in new[] { "quickRace", "championShip", "knockOut" })
		{
			Do("key Escape", "click MainMenu." + mode);
			Assert.Equal((1, 9), (PlayerPrefs.GetInt("Laps"), PlayerPrefs.GetInt("Opponents")));
			Assert.True(Unlocked(setup.LapsPanel) && Unlocked(setup.diffPanel) && Unlocked(setup.OppPanel));
		}
		Assert.True(Get<mainSceneHandler>().lodtracksPanel.activeSelf);
	}

	/// <summary>
	/// Opening the setup overwrites a stored Hard with Easy and highlights the value it wrote, not
	/// the older one.
	/// </summary>
	[Fact]
	public void FirstRaceSetupHighlightsTheDifficultyItStores()
	{
		PlayerPrefs.SetString("DifficultySel", "Hard");
		Menu();
		Do("click MainMenu.quickRace");
		LodTrackSel setup = Get<LodTrackSel>();
		Assert.Equal("Easy", PlayerPrefs.GetString("DifficultySel"));
		Assert.True(setup.easySelct.activeSelf);
		Assert.False(setup.hardSelct.activeSelf);
	}

	/// <summary>
	/// Each screen switch hides the others: the ask panel and the track setup show alone, the
	/// garage screens add garageObjs, and the back image is on for the track setup but off for the
	/// rider garage. The bike garage's back button reloads the menu scene on the rider garage
	/// rather than on the main menu.
	/// </summary>
	[Fact]
	public void EachScreenSwitchShowsExactlyItsPanels()
	{
		Menu();
		mainSceneHandler screens = Get<mainSceneHandler>();
		GameObject[] panels = { screens.mainMenu, screens.lodtracksPanel, screens.garagePlayer, screens.garageBike, screens.askPanel, screens.garageObjs };
		string[] Showing() => panels.Where(p => p.activeSelf).Select(p => p.name).ToArray();

		Do("click mainSceneHandler.activeAskPanel");
		Assert.Equal(new[] { "askPanel" }, Showing());
		Do("click mainSceneHandler.activeLodtracks");
		Assert.Equal(new[] { "lodtracksPanel" }, Showing());
		Assert.True(screens.backImg.enabled);
		Do("click mainSceneHandler.activeAskPanel", "click mainSceneHandler.activeGaragePlayer");
		Assert.Equal(new[] { "garagePlayer", "garageObjs" }, Showing());
		Assert.False(screens.backImg.enabled);
		Do("click mainSceneHandler.activeAskPanel", "click mainSceneHandler.activeGarageBike");
		Assert.Equal(new[] { "garageBike", "garageObjs" }, Showing());
		Do("click mainSceneHandler.activeAskPanel", "click mainSceneHandler.activeMenu");
		Assert.Equal(new[] { "mainMenu" }, Showing());

		Do("load Selection");
		Assert.True(Get<mainSceneHandler>().garageBike.activeSelf);
		Do("click BikeSelection.backBtn", "wait 0.02");
		Assert.Equal("MainMenu", Application.loadedLevelName);
		Assert.True(Get<mainSceneHandler>().garagePlayer.activeSelf);
		Assert.False(Get<mainSceneHandler>().mainMenu.activeSelf);
	}

	/// <summary>
	/// The rate, try, ad and policy buttons each print what they open, and the asserts match those
	/// printed lines.
	/// </summary>
	[Fact]
	public void LinksOpenTheStorePagesAndThePolicy()
	{
		Menu();
		Do("click MainMenu.RateUsBtn", "click MainMenu.tryIt", "click mainSceneHandler.ad1", "click mainSceneHandler.ad3", "click MainMenu.PolicyCallBack");
		string output = printed.ToString();
		Assert.Contains("open URL: https://play.google.com/store/apps/details?id=com.example.rateapp", output);
		Assert.Contains("open URL: https://play.google.com/store/apps/dev?id=0000000000000000000", output);
		Assert.Contains("id=com.example.app1", output);
		Assert.Contains("id=com.example.app3", output);
		Assert.Contains("privacy policy opened", output);
	}
}
