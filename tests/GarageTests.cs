/*
 * Drives the rider garage, the store scene and the bike garage through host commands, and checks
 * the PlayerPrefs keys each screen writes: cash, unlock counters, chosen costumes and upgrade
 * levels. Each test sets keys before loading a scene, because the base class clears PlayerPrefs
 * first. RiderGarage reaches the rider garage the way a player does, from the menu through quick
 * race and the track setup. Costume choices are checked both as stored numbers and as the texture
 * names the renderers show, including after a later scene load.
 */
using UnityEngine;
using Xunit;

public class GarageTests : GameTest
{
	/// <summary>
	/// Returns the garage component once the track setup's play button has opened it. Calling it
	/// again reloads the menu, which is how the first test checks that the saved outfit survives a
	/// scene change.
	/// </summary>
	static playerSelection RiderGarage()
	{
		Menu();
		Do("click MainMenu.quickRace", "click LodTrackSel.playbtnFtn");
		return Get<playerSelection>();
	}

	[Fact]
	public void RiderGarageUnlocksOutfitsUpgradesAndMovesOn()
	{
		playerSelection rider = RiderGarage();
		Do("click playerSelection.biker12Text");
		// With no cash, picking a locked outfit shows its popup, and buying opens the in-app
		// dialog instead, leaving the unlock flag at 1.
		Assert.True(rider.redPop.activeSelf);
		Do("click playerSelection.purcahseGreen");
		Assert.True(rider.inappDlg.activeSelf);
		Assert.Equal(1, PlayerPrefs.GetInt("Unlockbiker12Text"));

		// With 5000 cash the purchase goes through: 5000 - 1500 leaves 3500, the flag drops to 0,
		// and costume 9 is both stored and drawn.
		PlayerPrefs.SetInt("TotalCash", 5000);
		Do("click playerSelection.purcahseGreen");
		Assert.Equal((3500, 0, 9), (Cash, PlayerPrefs.GetInt("Unlockbiker12Text"), PlayerPrefs.GetInt("BikerCostume")));
		Assert.False(rider.redLock.activeSelf);
		Assert.Equal("bikerText[9]", rider.bikerRend.material.mainTexture.name);

		// Video rewards unlock and select without spending: the yello video clears
		// Unlockbiker10Text and selects costume 7. Clicking an already unlocked outfit only
		// selects it, here 8.
		Do("click MainMenu.OnWatchVideo yello");
		Assert.Equal((0, 7), (PlayerPrefs.GetInt("Unlockbiker10Text"), PlayerPrefs.GetInt("BikerCostume")));
		Do("click playerSelection.red11Text");
		Assert.Equal(8, PlayerPrefs.GetInt("BikerCostume"));

		// The first Xp level costs 1000 (3500 to 2500), while the win% video raises upgradeWin for
		// nothing. The next Xp price reads 2000, which is 1000 per current level.
		Do("click playerSelection.openUpgrades", "click playerSelection.purchaseXp", "click MainMenu.OnWatchVideo win%");
		Assert.Equal((2500, 2, 2), (Cash, PlayerPrefs.GetInt("upgradeXp"), PlayerPrefs.GetInt("upgradeWin")));
		Assert.Equal("2000", rider.XpPriceText.text);
		// Skill level 1 costs 1000, leaving 1500, so the 2000 Xp purchase is refused and upgradeXp
		// stays at 2.
		Do("click playerSelection.purchaseSkill", "click playerSelection.purchaseXp");
		Assert.Equal((1500, 2), (Cash, PlayerPrefs.GetInt("upgradeSkill")));
		Assert.Equal(2, PlayerPrefs.GetInt("upgradeXp"));

		// Escape first closes only the upgrade panel. After the bundle panel is closed, a further
		// Escape goes back to the track setup.
		Do("key Escape");
		Assert.False(rider.bikerUpgrade.activeSelf);
		Assert.True(rider.gameObject.activeSelf);
		Do("click playerSelection.showBundles");
		Assert.True(rider.bundlePanel.activeSelf);
		Do("click playerSelection.closeBunle", "key Escape");
		Assert.True(Get<mainSceneHandler>().lodtracksPanel.activeSelf);

		Do("click LodTrackSel.playbtnFtn", "click playerSelection.nextBtn");
		Assert.Equal("store", Application.loadedLevelName);
		// nextBtn leaves for the store scene. Reopening the rider garage still draws costume 8,
		// the last one chosen, not 9 or 7.
		Assert.Equal("bikerText[8]", RiderGarage().bikerRend.material.mainTexture.name);
	}

	/// <summary>
	/// Level 9 shows price 9000 and a front bar of 9/10; the back bar previews the next level,
	/// 10/10, and the win bar at level 1 previews 2/10. One purchase spends 9000 of 20000 and
	/// reaches the cap of 10, where the price reads N/A and its parent is hidden while the win row
	/// stays shown.
	/// </summary>
	[Fact]
	public void UpgradePriceAndBarsFollowTheLevelUpToTen()
	{
		PlayerPrefs.SetInt("upgradeXp", 9);
		PlayerPrefs.SetInt("TotalCash", 20000);
		playerSelection rider = RiderGarage();
		Assert.Equal("9000", rider.XpPriceText.text);
		Assert.Equal(0.9f, rider.XpBarFront.fillAmount, 4);
		Assert.Equal(1f, rider.XpBarBack.fillAmount, 4);
		Assert.Equal("1000", rider.WinPriceText.text);
		Assert.Equal(0.2f, rider.winBarBack.fillAmount, 4);

		Do("click playerSelection.purchaseXp");
		Assert.Equal((10, 11000), (PlayerPrefs.GetInt("upgradeXp"), Cash));
		Assert.Equal("N/A", rider.XpPriceText.text);
		Assert.Equal(1f, rider.XpBarFront.fillAmount, 4);
		Assert.False(rider.XpPriceText.transform.parent.gameObject.activeSelf);
		Assert.True(rider.WinPriceText.transform.parent.gameObject.activeSelf);
	}

	/// <summary>
	/// A video-locked outfit stores how many videos remain: two grey1 videos take 3 down to 1 and
	/// the lock still shows, and the third reaches 0 and selects costume 5. A cash unlock clears
	/// its counter at once, here 3 to 0 for all 2500 cash, and the outfit then opens without its
	/// popup.
	/// </summary>
	[Fact]
	public void OutfitVideosCountDownWhileCashUnlocksAtOnce()
	{
		PlayerPrefs.SetInt("OnlyOnce", 1);
		PlayerPrefs.SetInt("Unlockbiker08Text", 3);
		PlayerPrefs.SetInt("Unlockgangster01Text", 3);
		PlayerPrefs.SetInt("TotalCash", 2500);
		playerSelection rider = RiderGarage();
		Do("click MainMenu.OnWatchVideo grey1", "click MainMenu.OnWatchVideo grey1");
		Assert.Equal(1, PlayerPrefs.GetInt("Unlockbiker08Text"));
		Assert.True(rider.greyLock.activeSelf);
		Do("click MainMenu.OnWatchVideo grey1");
		Assert.Equal((0, 5), (PlayerPrefs.GetInt("Unlockbiker08Text"), PlayerPrefs.GetInt("BikerCostume")));

		Do("click playerSelection.purcahseGb");
		Assert.Equal((0, 0), (PlayerPrefs.GetInt("Unlockgangster01Text"), Cash));
		Do("click playerSelection.gangster01Text");
		Assert.False(rider.bluePop.activeSelf);
	}

	/// <summary>
	/// One step forward puts both textures on index 1 with a 500 cc label. Two steps back from
	/// there end on rider texture 9 but bike costume 4 with 60 % oil, so the two lists are indexed
	/// separately.
	/// </summary>
	[Fact]
	public void StoreCyclesRiderAndBikeTogether()
	{
		Do("load store", "click StoreController.nextBikeTex");
		StoreController store = Get<StoreController>();
		Assert.Equal("bikerText[1]", store.bikerRend.material.mainTexture.name);
		Assert.Equal("bikeText[1]", store.bikeRend.material.mainTexture.name);
		Assert.Equal("500 cc", store.textBikePower.text);
		Do("click StoreController.PrevBikeTex", "click StoreController.PrevBikeTex");
		Assert.Equal("bikerText[9]", store.bikerRend.material.mainTexture.name);
		Assert.Equal(4, PlayerPrefs.GetInt("BikeCostume"));
		Assert.Equal("60 %", store.EngineOiltext.text);
		Do("click StoreController.GotoModeSel");
		Assert.Equal("Selection", Application.loadedLevelName);
	}

	/// <summary>
	/// Same flow for bikes: the red paint costs 1500 (3500 to 2000), the blue video unlocks
	/// unlockText3 and selects costume 3, and the store round trip keeps it drawn. Nitro and
	/// braking cost 1000 each and empty the cash, speed comes by video, handling stays at 1, and
	/// nitro's next price is 2000.
	/// </summary>
	[Fact]
	public void BikeGarageUnlocksPaintsUpgradesAndLoadsTheTrack()
	{
		PlayerPrefs.SetString("ModeSel", "Quick Race");
		Do("load Selection");
		BikeSelection garage = Get<BikeSelection>();
		Do("click BikeSelection.redText");
		Assert.True(garage.redPop.activeSelf);
		Do("click BikeSelection.purcahseRed");
		Assert.True(garage.inappDlg.activeSelf);
		PlayerPrefs.SetInt("TotalCash", 3500);
		Do("click BikeSelection.purcahseRed", "click BikeSelection.OnWatchVideo blue");
		Assert.Equal((2000, 0, 0), (Cash, PlayerPrefs.GetInt("unlockText5"), PlayerPrefs.GetInt("unlockText3")));
		Assert.Equal(3, PlayerPrefs.GetInt("BikeCostume"));
		Assert.Equal("bikeText[3]", garage.bikeRend.material.mainTexture.name);
		Do("load store", "click StoreController.GotoModeSel");
		garage = Get<BikeSelection>();
		Assert.Equal("bikeText[3]", garage.bikeRend.material.mainTexture.name);

		Do("click BikeSelection.upgradesOpen", "click BikeSelection.purchaseNitro", "click BikeSelection.OnWatchVideo speed", "click BikeSelection.purchaseBraking");
		Assert.Equal((2, 2, 2, 1), (PlayerPrefs.GetInt("upgradeNitro"), PlayerPrefs.GetInt("upgradeSpeed"), PlayerPrefs.GetInt("upgradeBraking"), PlayerPrefs.GetInt("upgradeHandling")));
		Assert.Equal(0, Cash);
		Assert.Equal("2000", garage.nitroPriceText.text);
		Do("key Escape");
		Assert.False(garage.bikeUpgrades.activeSelf);
		Do("click BikeSelection.showBundles");
		Assert.True(garage.bundlePanel.activeSelf);

		// Back returns to the track setup, home returns to the menu, and nextBtn loads the race
		// scene for the stored track.
		Do("click BikeSelection.backLODBtn");
		Assert.True(Get<mainSceneHandler>().lodtracksPanel.activeSelf);
		Do("click BikeSelection.homeBtn");
		Assert.True(Get<mainSceneHandler>().mainMenu.activeSelf);
		Do("click BikeSelection.nextBtn");
		Assert.Equal("GamePlay", Application.loadedLevelName);
	}

	/// <summary>
	/// Track names map to race scenes, "Five" to "GamePlay 4" and "Second" to "GamePlay 1", so the
	/// first track uses "GamePlay". In championship mode nextBtn skips tracks marked Done: with the
	/// first two done it loads "GamePlay 2", and with every race scene done it falls back to
	/// "GamePlay".
	/// </summary>
	[Fact]
	public void NextChoosesTheTrackOrTheFirstChampionshipTrackNotDone()
	{
		PlayerPrefs.SetString("Tracks", "Five");
		Do("load Selection", "click BikeSelection.nextBtn");
		Assert.Equal("GamePlay 4", Application.loadedLevelName);
		PlayerPrefs.SetString("Tracks", "Second");
		Do("load Selection", "click BikeSelection.nextBtn");
		Assert.Equal("GamePlay 1", Application.loadedLevelName);

		PlayerPrefs.SetString("ModeSel", "ChampionShip");
		PlayerPrefs.SetInt("champTrackNo", 2);
		PlayerPrefs.SetString("GamePlay", "Done");
		PlayerPrefs.SetString("GamePlay 1", "Done");
		Do("load Selection", "click BikeSelection.nextBtn");
		Assert.Equal("GamePlay 2", Application.loadedLevelName);

		foreach (string track in Scenes.raceScenes)
			PlayerPrefs.SetString(track, "Done");
		Do("load Selection", "click BikeSelection.nextBtn");
		Assert.Equal("GamePlay", Application.loadedLevelName);
	}

	/// <summary>
	/// The two menu videos together leave 500. The three garage and store video clicks then add
	/// 1500, giving 2000, which the bike garage's cash label also shows.
	/// </summary>
	[Fact]
	public void VideosForCoinsAddFiveHundredEach()
	{
		Menu();
		Do("click MainMenu.OnWatchVideo coins1", "click MainMenu.OnWatchVideo coins2");
		Assert.Equal(500, Cash);
		Do("click BikeSelection.OnWatchVideo coins", "click playerSelection.OnStoreVideoButtonClickEvent", "click BikeSelection.OnStoreVideoButtonClickEvent");
		Assert.Equal(2000, Cash);
		Assert.Equal("2000", Get<BikeSelection>().cashText.text);
	}

	/// <summary>
	/// While the store answers unpaid, neither bundle adds cash or sets a flag. Once paid, bundles
	/// 2 and 3 together add 8000 after a one second wait, and the CashBundle_3 key is left at 0.
	/// </summary>
	[Fact]
	public void CashBundlesAreGrantedOnlyWhenPaidAndOnce()
	{
		Do("load Selection", "click mainSceneHandler.inAppPurchases CashBundle_2", "click BikeSelection.inAppPurchases CashBundle_1");
		Assert.Equal(0, Cash);
		Assert.Equal(0, PlayerPrefs.GetInt("CashBundle_2"));

		InAppStore.AnswerPaidForTest(true);
		Do("click mainSceneHandler.inAppPurchases CashBundle_2", "click BikeSelection.inAppPurchases CashBundle_3", "wait 1");
		Assert.Equal(8000, Cash);
		Assert.Equal(0, PlayerPrefs.GetInt("CashBundle_3"));
	}

	/// <summary>
	/// After a 0.06 s wait the bike is at 352 degrees, eight degrees short of a full turn, which is
	/// four steps of two degrees.
	/// </summary>
	[Fact]
	public void DisplayBikeTurnsTwoDegreesAFrame()
	{
		Do("load Selection", "wait 0.06");
		Assert.Equal(352f, Get<rotateBike>().transform.eulerAngles.y, 3);
	}
}
