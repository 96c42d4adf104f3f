/*
 * Runs a garage screen where the player picks a bike texture and upgrades four stats: nitro,
 * speed, handling and braking. All progress lives in PlayerPrefs. Start seeds the texture unlock
 * counters once, applies the saved texture and calls updateBarsAndPrices. That method sets each
 * upgrade level to at least 1, prices the next level at level × 1000 and fills the bar images.
 * Purchases and rewarded-video callbacks change those PlayerPrefs values and then redraw, while
 * Update credits cash bundles, hides maxed-out controls through check and refreshes the cash label
 * every frame.
 */
using UnityEngine;
using UnityEngine.UI;

public class BikeSelection : MonoBehaviour {

	public GameObject bike, videoErrorPanel, upgradesBtn, loading, bikeUpgrades,
		redPop, blackPop, bundlePanel, bluePop, greyPop, redLock, blackLock, blueLock, greyLock, inappDlg;
	public Text cashText, redVideoText, blackVideoText, blueVideoText, greyVideoText, redPriceText, blackPriceText,
		bluePriceText, greyPriceText, nitroPriceText, handlingPriceText, speedPriceText, brakingPriceText, nitroVideoText,
		handlingVideoText, speedVideoText, brakingVideoText;
	public Image nitroBarFront, nitroBarBack, nitroUpgradFront, nitroUpgradeBack, speedBarFront, speedBarBack,
		speedUpgradFront, speedUpgradeBack, handlingBarFront, handlingBarBack, handlingUpgradFront, handlingUpgradeBack,
		brakingBarFront, brakingBarBack, brakingUpgradFront, brakingUpgradeBack;

	/// <summary>
	/// Indexed by bikeTextNo; the code selects indices 0 to 4, so this array needs at least five
	/// textures or updateCostume throws.
	/// </summary>
	public Texture[] bikeText;
	public Renderer bikeRend;

	/// <summary>
	/// The four texture prices come from the Inspector. The four upgrade prices and video counters
	/// are overwritten from PlayerPrefs by updateBarsAndPrices.
	/// </summary>
	public int bikeTextNo, redVideoCounter, BlackVideoCounter, BlueVideoCounter, GreyVideoCounter, redTextPrice,
		blackTextPrice, BlueTextPrice, GreyTExtPrice, nitroTextPrice, handlingTextPrice, SpeedTextPrice, BrakingTextPrice,
		nitroVideoCounter, handlingVideoCounter, SpeedVideoCounter, BrakingVideoCounter;

	/// <summary>
	/// Added to each back bar's fill so it shows a band one tenth ahead of the front bar, like a
	/// preview of the next level.
	/// </summary>
	private float backFill;
	public static BikeSelection instance;
	/// <summary>
	/// Holds the reward callback chosen in OnWatchVideo, which is handed to the ad call.
	/// </summary>
	public AndroidTool.AdCallBack watchVideoEventHandler;

	void Start () {

		backFill = 0.1f;

		instance = this;
		// Runs only on the first launch. Each locked texture gets a counter of 1, so one watched
		// video unlocks it, as watchVideoRed and its siblings unlock when the counter is at or
		// below 1.
		if (PlayerPrefs.GetInt("OnceAgain") != 1)
		{
			PlayerPrefs.SetInt("unlockText2", 1);
			PlayerPrefs.SetInt("unlockText3", 1);
			PlayerPrefs.SetInt("unlockText4", 1);
			PlayerPrefs.SetInt("unlockText5", 1);

			print("value Set");
			PlayerPrefs.SetInt("OnceAgain", 1);
		}

		cashText.text = PlayerPrefs.GetInt ("TotalCash").ToString ();

		redPriceText.text = redTextPrice.ToString ();
		blackPriceText.text = blackTextPrice.ToString ();
		bluePriceText.text = BlueTextPrice.ToString ();
		greyPriceText.text = GreyTExtPrice.ToString ();

		// These labels show how many videos are still needed; keys 5, 4, 3 and 2 map to red,
		// black, blue and grey.
		redVideoText.text = PlayerPrefs.GetInt ("unlockText5").ToString ();
		blackVideoText.text = PlayerPrefs.GetInt ("unlockText4").ToString ();
		blueVideoText.text = PlayerPrefs.GetInt ("unlockText3").ToString ();
		greyVideoText.text = PlayerPrefs.GetInt ("unlockText2").ToString ();

		// These show the Inspector values only briefly; updateBarsAndPrices at the end of Start
		// replaces them with prices derived from the saved levels.
		handlingPriceText.text = handlingTextPrice.ToString ();
		speedPriceText.text = SpeedTextPrice.ToString ();
		brakingPriceText.text = BrakingTextPrice.ToString ();

		handlingVideoText.text = handlingVideoCounter.ToString ();
		speedVideoText.text = SpeedVideoCounter.ToString ();
		brakingVideoText.text = BrakingVideoCounter.ToString ();

		// updateCostume runs before the bars and prices are drawn, with the saved "BikeCostume", or
		// bikeTextNo as set in the Inspector when none is saved yet.
		bikeTextNo = PlayerPrefs.GetInt ("BikeCostume", bikeTextNo);
		updateCostume ();
		updateBarsAndPrices ();
	}

	void updateBarsAndPrices()
	{
		// GetInt returns 0 for a missing key, so a fresh install starts every stat at level 1 with
		// a video count of 1.
		if (PlayerPrefs.GetInt ("upgradeNitro") == 0) {
			PlayerPrefs.SetInt ("upgradeNitro", 1);
			PlayerPrefs.SetInt ("nitroVideoCount", 1);
		}
		// Level 10 is the cap; both labels read "N/A" and no price is computed, so nitroTextPrice
		// keeps its last value.
		if (PlayerPrefs.GetInt ("upgradeNitro") >= 10) {
			nitroVideoText.text = nitroPriceText.text = "N/A";
		} else {
			nitroVideoCounter = PlayerPrefs.GetInt ("nitroVideoCount");
			nitroVideoText.text = nitroVideoCounter.ToString ();
			// For example, level 3 gives a price of 3000, and buying moves the level to 4 and the
			// price to 4000.
			nitroTextPrice = PlayerPrefs.GetInt ("upgradeNitro") * 1000;
			nitroPriceText.text = nitroTextPrice.ToString ();
		}
		// Bars are redrawn even at the cap, so level 10 shows a full front bar.
		nitroBars (PlayerPrefs.GetInt ("upgradeNitro"));

		if (PlayerPrefs.GetInt ("upgradeSpeed") == 0) {
			PlayerPrefs.SetInt ("upgradeSpeed", 1);
			PlayerPrefs.SetInt ("speedVideoCount", 1);
		}
		if (PlayerPrefs.GetInt ("upgradeSpeed") >= 10) {
			speedVideoText.text = speedPriceText.text = "N/A";
		} else {
			SpeedVideoCounter = PlayerPrefs.GetInt ("speedVideoCount");
			speedVideoText.text = SpeedVideoCounter.ToString();
			SpeedTextPrice = PlayerPrefs.GetInt ("upgradeSpeed") * 1000;
			speedPriceText.text = SpeedTextPrice.ToString();
		}
		speedBars (PlayerPrefs.GetInt ("upgradeSpeed"));

		if (PlayerPrefs.GetInt ("upgradeHandling") == 0) {
			PlayerPrefs.SetInt ("upgradeHandling", 1);
			PlayerPrefs.SetInt ("HandlingVideoCount", 1);
		}
		if (PlayerPrefs.GetInt ("upgradeHandling") >= 10) {
			handlingVideoText.text = handlingPriceText.text = "N/A";
		} else {
			handlingVideoCounter = PlayerPrefs.GetInt ("HandlingVideoCount");
			handlingVideoText.text = handlingVideoCounter.ToString ();
			handlingTextPrice = PlayerPrefs.GetInt ("upgradeHandling") * 1000;
			handlingPriceText.text = handlingTextPrice.ToString ();
		}
		handlingBars (PlayerPrefs.GetInt ("upgradeHandling"));

		if (PlayerPrefs.GetInt ("upgradeBraking") == 0) {
			PlayerPrefs.SetInt ("upgradeBraking", 1);
			PlayerPrefs.SetInt ("BrakingVideoCount", 1);
		}
		if (PlayerPrefs.GetInt ("upgradeBraking") >= 10)  {
			brakingVideoText.text = 	brakingPriceText.text = "N/A";
		} else {
			BrakingVideoCounter = PlayerPrefs.GetInt ("BrakingVideoCount");
			brakingVideoText.text = BrakingVideoCounter.ToString ();
			BrakingTextPrice = PlayerPrefs.GetInt ("upgradeBraking") * 1000;
			brakingPriceText.text = BrakingTextPrice.ToString ();
		}
		brakingBars (PlayerPrefs.GetInt ("upgradeBraking"));
	}

	/// <summary>
	/// For example, level 3 gives a front fill of 0.3 and a back fill of 0.4; Unity clamps
	/// fillAmount to 0–1, so at level 10 the back bar's 1.1 shows as full.
	/// </summary>
	void nitroBars( int amount )
	{
		float fill = (float)amount / 10;
		nitroBarFront.fillAmount = fill;
		nitroBarBack.fillAmount = fill + backFill;

		nitroUpgradFront.fillAmount = fill;
		nitroUpgradeBack.fillAmount = fill + backFill;
	}

	void speedBars( int amount )
	{
		float fill = (float)amount / 10;
		speedBarFront.fillAmount = fill;
		speedBarBack.fillAmount = fill + backFill;

		speedUpgradFront.fillAmount = fill;
		speedUpgradeBack.fillAmount = fill + backFill;
	}

	/// <summary>
	/// Takes a float, unlike nitroBars and speedBars; the int levels passed in convert implicitly
	/// and give the same fill.
	/// </summary>
	void handlingBars( float amount )
	{
		float fill = amount / 10;
		handlingBarFront.fillAmount = fill;
		handlingBarBack.fillAmount = fill + backFill;

		handlingUpgradFront.fillAmount = fill;
		handlingUpgradeBack.fillAmount = fill + backFill;
	}

	void brakingBars( float amount )
	{
		float fill = amount / 10;
		brakingBarFront.fillAmount = fill;
		brakingBarBack.fillAmount = fill + backFill;

		brakingUpgradFront.fillAmount = fill;
		brakingUpgradeBack.fillAmount = fill + backFill;
	}

	void OnEnable()
	{
	}

	void OnDisable()
	{
	}

	/// <summary>
	/// Polls PlayerPrefs every frame for bundle flags set by the inAppPurchases callback. Each flag
	/// is reset to 0 before the cash is added, so a bundle is credited only once.
	/// </summary>
	private void Update()
	{
		if (PlayerPrefs.GetInt ("CashBundle_1") == 1) {
			PlayerPrefs.SetInt ("CashBundle_1", 0);
			// Bundles 1, 2 and 3 add 1000, 3000 and 5000 cash.
			PlayerPrefs.SetInt ("TotalCash",  1000 + PlayerPrefs.GetInt ("TotalCash"));
		}
		if (PlayerPrefs.GetInt ("CashBundle_2") == 1) {
			PlayerPrefs.SetInt ("CashBundle_2", 0);
			PlayerPrefs.SetInt ("TotalCash", 3000 + PlayerPrefs.GetInt ("TotalCash"));
		}
		if (PlayerPrefs.GetInt ("CashBundle_3") == 1) {
			PlayerPrefs.SetInt ("CashBundle_3", 0);
			PlayerPrefs.SetInt ("TotalCash", PlayerPrefs.GetInt ("TotalCash") + 5000);
		}

		check ();
		// Escape closes the upgrades panel if it is open; otherwise it leaves the garage through
		// backBtn.
		if (Input.GetKeyUp (KeyCode.Escape)) {
			if (bikeUpgrades.activeSelf == false) {
				backBtn ();
			} else {
				upgradesClose ();
			}
		}
		// Refreshing here picks up cash changed anywhere, including reward callbacks and bundle
		// credits.
		cashText.text = PlayerPrefs.GetInt ("TotalCash").ToString ();
	}

	/// <summary>
	/// Called every frame. It only deactivates objects and never reactivates them, so a hidden
	/// button stays hidden for the life of the scene.
	/// </summary>
	void check()
	{
		if (PlayerPrefs.GetInt ("upgradeNitro") >= 10 &&
		   PlayerPrefs.GetInt ("upgradeHandling") >= 10 &&
		   PlayerPrefs.GetInt ("upgradeSpeed") >= 10 &&
		   PlayerPrefs.GetInt ("upgradeBraking") >= 10) {
			// The upgrades entry button disappears once all four stats reach level 10.
			upgradesBtn.SetActive (false);
		}

		// These counters mirror the "VideoCount" keys loaded by updateBarsAndPrices, which each
		// purchase sets equal to the new level.
		if (nitroVideoCounter >= 10)
			nitroVideoText.transform.parent.gameObject.SetActive (false);
		
		if (handlingVideoCounter >= 10)
			handlingVideoText.transform.parent.gameObject.SetActive (false);
		
		if (SpeedVideoCounter >= 10)
			speedVideoText.transform.parent.gameObject.SetActive (false);
		
		if (BrakingVideoCounter >= 10)
			brakingVideoText.transform.parent.gameObject.SetActive (false);
		
		// At the cap, both the price and the video button containers (the labels' parents) are
		// hidden.
		if (PlayerPrefs.GetInt ("upgradeNitro") >= 10)
		{
			nitroPriceText.transform.parent.gameObject.SetActive (false);
			nitroVideoText.transform.parent.gameObject.SetActive (false);
		}

		if (PlayerPrefs.GetInt ("upgradeHandling") >= 10)
		{
			handlingPriceText.transform.parent.gameObject.SetActive (false);
			handlingVideoText.transform.parent.gameObject.SetActive (false);
		}
	
		if (PlayerPrefs.GetInt ("upgradeSpeed") >= 10)
		{
			speedPriceText.transform.parent.gameObject.SetActive (false);
			speedVideoText.transform.parent.gameObject.SetActive (false);
		}
	
		if (PlayerPrefs.GetInt ("upgradeBraking") >= 10)
		{
			brakingPriceText.transform.parent.gameObject.SetActive (false);
			brakingVideoText.transform.parent.gameObject.SetActive (false);
		}
	}

	/// <summary>
	/// Adds one level at no cost. updateBarsAndPrices then recomputes the price and labels from the
	/// new level and redraws the bars again.
	/// </summary>
	public void watchVideoNitro()
	{
		PlayerPrefs.SetInt ("upgradeNitro", PlayerPrefs.GetInt ("upgradeNitro") + 1);
		nitroBars (PlayerPrefs.GetInt ("upgradeNitro"));
		updateBarsAndPrices ();
	}

	public void watchVideoHandling()
	{
		PlayerPrefs.SetInt ("upgradeHandling", PlayerPrefs.GetInt ("upgradeHandling") + 1);
		handlingBars (PlayerPrefs.GetInt ("upgradeHandling"));
		updateBarsAndPrices ();
	}

	public void watchVideoSpeed()
	{
		PlayerPrefs.SetInt ("upgradeSpeed", PlayerPrefs.GetInt ("upgradeSpeed") + 1);
		speedBars (PlayerPrefs.GetInt ("upgradeSpeed"));
		updateBarsAndPrices ();
	}

	public void watchVideoBraking()
	{
		PlayerPrefs.SetInt ("upgradeBraking", PlayerPrefs.GetInt ("upgradeBraking") + 1);
		brakingBars (PlayerPrefs.GetInt ("upgradeBraking"));
		updateBarsAndPrices ();
	}

	/// <summary>
	/// The price used is the one computed by the last updateBarsAndPrices call. For example, 5000
	/// cash at level 3 pays 3000, leaving 2000 at level 4.
	/// </summary>
	public void purchaseNitro()
	{
		if (PlayerPrefs.GetInt ("TotalCash") >= nitroTextPrice) {
			PlayerPrefs.SetInt ("TotalCash", PlayerPrefs.GetInt ("TotalCash") - nitroTextPrice);
			PlayerPrefs.SetInt ("upgradeNitro", PlayerPrefs.GetInt ("upgradeNitro") + 1);
			nitroBars (PlayerPrefs.GetInt ("upgradeNitro"));
			// Copying the new level into the video count means check hides the video button once
			// the level reaches 10.
			PlayerPrefs.SetInt ("nitroVideoCount", PlayerPrefs.GetInt ("upgradeNitro"));

		} else {
			// Without enough cash, an ad is triggered through Ad2Func and the in-app store dialog
			// opens.
			AndroidTool.single.Ad2Func ();
			inappDlg.SetActive (true);
		}
		// Runs on both branches, so the labels and price always match the stored level.
		updateBarsAndPrices ();
	}

	public void purchaseHandling()
	{
		if (PlayerPrefs.GetInt ("TotalCash") >= handlingTextPrice) {
			PlayerPrefs.SetInt ("TotalCash", PlayerPrefs.GetInt ("TotalCash") - handlingTextPrice);
			PlayerPrefs.SetInt ("upgradeHandling", PlayerPrefs.GetInt ("upgradeHandling") + 1);
			handlingBars (PlayerPrefs.GetInt ("upgradeHandling"));
			PlayerPrefs.SetInt ("HandlingVideoCount", PlayerPrefs.GetInt ("upgradeHandling"));
		} else {
			AndroidTool.single.Ad2Func ();
			inappDlg.SetActive (true);
		}
		updateBarsAndPrices ();
	}

	public void purchaseSpeed()
	{
		if (PlayerPrefs.GetInt ("TotalCash") >= SpeedTextPrice) {
			PlayerPrefs.SetInt ("TotalCash", PlayerPrefs.GetInt ("TotalCash") - SpeedTextPrice);
			PlayerPrefs.SetInt ("upgradeSpeed", PlayerPrefs.GetInt ("upgradeSpeed") + 1);
			speedBars (PlayerPrefs.GetInt ("upgradeSpeed"));
			PlayerPrefs.SetInt ("speedVideoCount", PlayerPrefs.GetInt ("upgradeSpeed"));
		} else {
			AndroidTool.single.Ad2Func ();
			inappDlg.SetActive (true);
		}
		updateBarsAndPrices ();
	}

	public void purchaseBraking()
	{
		if (PlayerPrefs.GetInt ("TotalCash") >= BrakingTextPrice) {
			PlayerPrefs.SetInt ("TotalCash", PlayerPrefs.GetInt ("TotalCash") - BrakingTextPrice);
			PlayerPrefs.SetInt ("upgradeBraking", PlayerPrefs.GetInt ("upgradeBraking") + 1);
			brakingBars (PlayerPrefs.GetInt ("upgradeBraking"));
			PlayerPrefs.SetInt ("BrakingVideoCount", PlayerPrefs.GetInt ("upgradeBraking"));
		} else {
			AndroidTool.single.Ad2Func ();
			inappDlg.SetActive (true);
		}
		updateBarsAndPrices ();
	}

	/// <summary>
	/// A counter at or below 1 means this video is the last one needed: it is set to 0, which marks
	/// red (texture 1) as unlocked, and red is applied. Otherwise the counter drops by one, for
	/// example from 2 to 1, and the label shows the videos still needed.
	/// </summary>
	public void watchVideoRed()
	{
		if (PlayerPrefs.GetInt ("unlockText5") <= 1) {
			PlayerPrefs.SetInt ("unlockText5", 0);
			bikeTextNo = 1;
			updateCostume ();
			closeAllPopUps ();
		} else {
			PlayerPrefs.SetInt ("unlockText5", PlayerPrefs.GetInt ("unlockText5") - 1);
			redVideoText.text = PlayerPrefs.GetInt ("unlockText5").ToString ();
		}
	}

	public void watchVideoBlack()
	{
		if (PlayerPrefs.GetInt ("unlockText4") <= 1) {
			PlayerPrefs.SetInt ("unlockText4", 0);
			bikeTextNo = 4;
			updateCostume ();
			closeAllPopUps ();
		} else {
			PlayerPrefs.SetInt ("unlockText4", PlayerPrefs.GetInt ("unlockText4") - 1);
			blackVideoText.text = PlayerPrefs.GetInt ("unlockText4").ToString ();
		}
	}

	public void watchVideoBlue()
	{
		if (PlayerPrefs.GetInt ("unlockText3") <= 1) {
			PlayerPrefs.SetInt ("unlockText3", 0);
			bikeTextNo = 3;
			updateCostume ();
			closeAllPopUps ();
		} else {
			PlayerPrefs.SetInt ("unlockText3", PlayerPrefs.GetInt ("unlockText3") - 1);
			blueVideoText.text = PlayerPrefs.GetInt ("unlockText3").ToString ();
		}
	}

	public void watchVideoGrey()
	{
		if (PlayerPrefs.GetInt ("unlockText2") <= 1) {
			PlayerPrefs.SetInt ("unlockText2", 0);
			bikeTextNo = 2;
			updateCostume ();
			closeAllPopUps ();
		} else {
			PlayerPrefs.SetInt ("unlockText2", PlayerPrefs.GetInt ("unlockText2") - 1);
			greyVideoText.text = PlayerPrefs.GetInt ("unlockText2").ToString ();
		}
	}

	/// <summary>
	/// Buys red outright for the Inspector price by setting its counter to 0. Unlike the upgrade
	/// purchases, a shortfall only opens the store dialog, with no ad.
	/// </summary>
	public void purcahseRed()
	{
		if (PlayerPrefs.GetInt ("TotalCash") >= redTextPrice) {
			PlayerPrefs.SetInt ("TotalCash", PlayerPrefs.GetInt ("TotalCash") - redTextPrice);
			PlayerPrefs.SetInt ("unlockText5", 0);
			bikeTextNo = 1;
			updateCostume ();
			closeAllPopUps ();
		} else {
			inappDlg.SetActive (true);
		}
	}

	public void purcahseBlack()
	{
		if (PlayerPrefs.GetInt ("TotalCash") >= blackTextPrice) {
			PlayerPrefs.SetInt ("TotalCash", PlayerPrefs.GetInt ("TotalCash") - blackTextPrice);
			PlayerPrefs.SetInt ("unlockText4", 0);
			bikeTextNo = 4;
			updateCostume ();
			closeAllPopUps ();
		} else {
			inappDlg.SetActive (true);
		}
	}

	public void purcahseBlue()
	{
		if (PlayerPrefs.GetInt ("TotalCash") >= BlueTextPrice) {
			PlayerPrefs.SetInt ("TotalCash", PlayerPrefs.GetInt ("TotalCash") - BlueTextPrice);
			PlayerPrefs.SetInt ("unlockText3", 0);
			bikeTextNo = 3;
			updateCostume ();
			closeAllPopUps ();
		} else {
			inappDlg.SetActive (true);
		}
	}

	public void purcahseGrey()
	{
		if (PlayerPrefs.GetInt ("TotalCash") >= GreyTExtPrice) {
			PlayerPrefs.SetInt ("TotalCash", PlayerPrefs.GetInt ("TotalCash") - GreyTExtPrice);
			PlayerPrefs.SetInt ("unlockText2", 0);
			bikeTextNo = 2;
			updateCostume ();
			closeAllPopUps ();
		} else {
			inappDlg.SetActive (true);
		}
	}
		
	/// <summary>
	/// Closing every popup first ensures that only one texture offer is shown at a time.
	/// </summary>
	public void RedPopUpOpen()
	{
		closeAllPopUps ();
		redPop.SetActive (true);
	}

	public void bluePopUpOpen()
	{
		closeAllPopUps ();
		bluePop.SetActive (true);
	}

	public void blackPopUpOpen()
	{
		closeAllPopUps ();
		blackPop.SetActive (true);
	}

	public void greyPopUpOpen()
	{
		closeAllPopUps ();
		greyPop.SetActive (true);
	}

	void closeAllPopUps()
	{
		greyPop.SetActive (false);
		blackPop.SetActive (false);
		bluePop.SetActive (false);
		redPop.SetActive (false);
	}

	public void purchaseBikeText()
	{
	}

	/// <summary>
	/// Triggers an ad before showing the upgrades panel.
	/// </summary>
	public void upgradesOpen()
	{
		AndroidTool.single.Ad2Func ();
		bikeUpgrades.SetActive (true);
		closeAllPopUps ();

		if (GameMusicSetter.instance != null)
			GameMusicSetter.instance.buttonClickYes ();
	}

	public void upgradesClose()
	{
		bikeUpgrades.SetActive (false);

		if (GameMusicSetter.instance != null)
			GameMusicSetter.instance.buttonClickYes ();
	}

	/// <summary>
	/// Texture 0 has no unlock counter, so it can always be selected.
	/// </summary>
	public void yellowText()
	{
		closeAllPopUps ();
		bikeTextNo = 0;
		updateCostume ();

		if (GameMusicSetter.instance != null)
			GameMusicSetter.instance.buttonClickYes ();
	}

	/// <summary>
	/// A non-zero counter means red is still locked, so the buy/watch popup opens instead of
	/// applying the texture.
	/// </summary>
	public void redText()
	{
		if (PlayerPrefs.GetInt ("unlockText5") != 0)
			RedPopUpOpen ();
		else {
			bikeTextNo = 1;
			updateCostume ();
		}

		if (GameMusicSetter.instance != null)
			GameMusicSetter.instance.buttonClickYes ();
	}

	public void grayText()
	{
		if (PlayerPrefs.GetInt ("unlockText2") != 0)
			greyPopUpOpen ();
		else {
			bikeTextNo = 2;
			updateCostume ();
		}

		if (GameMusicSetter.instance != null)
			GameMusicSetter.instance.buttonClickYes ();
	}

	public void blackText()
	{
		if (PlayerPrefs.GetInt ("unlockText4") != 0)
			blackPopUpOpen ();
		else {
			bikeTextNo = 4;
			updateCostume ();
		}

		if (GameMusicSetter.instance != null)
			GameMusicSetter.instance.buttonClickYes ();
	}

	public void blueText()
	{
		if (PlayerPrefs.GetInt ("unlockText3") != 0)
			bluePopUpOpen ();
		else {
			bikeTextNo = 3;
			updateCostume ();
		}

		if (GameMusicSetter.instance != null)
			GameMusicSetter.instance.buttonClickYes ();
	}

	/// <summary>
	/// bikeTextNo must be a valid index into bikeText. Reading Renderer.material gives this
	/// renderer its own material instance, so only this bike changes.
	/// </summary>
	public void updateCostume()
	{
		bikeRend.material.mainTexture = bikeText [bikeTextNo];
		// Saving here is what Start reads back on the next visit.
		PlayerPrefs.SetInt ("BikeCostume", bikeTextNo);
		closeAllPopUps ();

		// Each lock icon shows exactly while its counter is non-zero.
		if (PlayerPrefs.GetInt ("unlockText5") == 0)
			redLock.SetActive (false);
		else
			redLock.SetActive (true);

		if (PlayerPrefs.GetInt ("unlockText4") == 0)
			blackLock.SetActive (false);
		else
			blackLock.SetActive (true);

		if (PlayerPrefs.GetInt ("unlockText3") == 0)
			blueLock.SetActive (false);
		else
			blueLock.SetActive (true);

		if (PlayerPrefs.GetInt ("unlockText2") == 0)
			greyLock.SetActive (false);
		else
			greyLock.SetActive (true);
	}

	/// <summary>
	/// The loading overlay is shown and mainSceneHandler.fromGarage is set before MainMenu is
	/// loaded by name.
	/// </summary>
	public void backBtn()
	{
		loading.SetActive (true);
		mainSceneHandler.fromGarage = true;
		Application.LoadLevel ("MainMenu");
	}

	public void backLODBtn()
	{
		mainSceneHandler.instance.activeLodtracks();
		if (GameMusicSetter.instance != null)
			GameMusicSetter.instance.buttonClickYes ();
	}

	public void backMenuBtn()
	{
		mainSceneHandler.instance.activeMenu();
		if (GameMusicSetter.instance != null)
			GameMusicSetter.instance.buttonClickYes ();
	}

	public void showBundles()
	{
		AndroidTool.single.Ad2Func ();

		bundlePanel.SetActive (true);
	}

	public void closeBunle()
	{
		bundlePanel.SetActive (false);
	}

	/// <summary>
	/// In championship mode with champTrackNo from 1 to 4, the first GamePlay scene not marked
	/// "Done" loads, and "GamePlay" is used when all five are done. Otherwise the "Tracks" value
	/// picks the scene, and any unrecognised value loads nothing.
	/// </summary>
	public void nextBtn()
	{
		loading.SetActive (true);

		if (PlayerPrefs.GetString ("ModeSel") == "ChampionShip" &&
		   PlayerPrefs.GetInt ("champTrackNo") <= 4 && PlayerPrefs.GetInt ("champTrackNo") != 0) {
			if (PlayerPrefs.GetString ("GamePlay") != "Done")
				Application.LoadLevel ("GamePlay");
			else if (PlayerPrefs.GetString ("GamePlay 1") != "Done")
				Application.LoadLevel ("GamePlay 1");
			else if (PlayerPrefs.GetString ("GamePlay 2") != "Done")
				Application.LoadLevel ("GamePlay 2");
			else if (PlayerPrefs.GetString ("GamePlay 3") != "Done")
				Application.LoadLevel ("GamePlay 3");
			else if (PlayerPrefs.GetString ("GamePlay 4") != "Done")
				Application.LoadLevel ("GamePlay 4");
			else
				Application.LoadLevel ("GamePlay");
		}else if(PlayerPrefs.GetString("Tracks") == "First")
			Application.LoadLevel("GamePlay");
		else if(PlayerPrefs.GetString("Tracks") == "Second")
			Application.LoadLevel("GamePlay 1");
		else if(PlayerPrefs.GetString("Tracks") == "Three")
			Application.LoadLevel("GamePlay 2");
		else if(PlayerPrefs.GetString("Tracks") == "Four")
			Application.LoadLevel("GamePlay 3");
		else if(PlayerPrefs.GetString("Tracks") == "Five")
			Application.LoadLevel("GamePlay 4");

		if (GameMusicSetter.instance != null)
			GameMusicSetter.instance.buttonClickYes ();
	}

	public void homeBtn()
	{
		mainSceneHandler.instance.activeMenu ();

		if (GameMusicSetter.instance != null)
			GameMusicSetter.instance.buttonClickYes ();
	}

	/// <summary>
	/// The callback given to InAppStore.Buy sets a PlayerPrefs key named after the product id to 1.
	/// Update turns CashBundle_1 to CashBundle_3 into cash.
	/// </summary>
	public void inAppPurchases(string str)
	{
		InAppStore.Buy (str, delegate { PlayerPrefs.SetInt (str, 1); });
	}

	public void close()
	{
		videoErrorPanel.SetActive (false);
	}

	/// <summary>
	/// Stores the reward name and builds the matching callback. The handler is cleared first so an
	/// earlier reward is never reused, and an unrecognised name passes a null handler to
	/// CallAdEvent.
	/// </summary>
	public void OnWatchVideo(string str)
	{
		PlayerPrefs.SetString ("reward", str);
		watchVideoEventHandler = null;
		if(str == "coins")
		{
			watchVideoEventHandler = delegate 
			{
				PlayerPrefs.SetInt ("TotalCash", PlayerPrefs.GetInt ("TotalCash") + 500);
			};
		}
		if(str == "nitro")
		{
			watchVideoEventHandler = delegate 
			{
				watchVideoNitro();
			};
		}	
		if(str == "speed")
		{
			watchVideoEventHandler = delegate 
			{
				watchVideoSpeed();
			};
		}
		if(str == "handling")
		{
			watchVideoEventHandler = delegate 
			{
				watchVideoHandling();
			};
		}
		if(str == "braking")
		{
			watchVideoEventHandler = delegate 
			{
				watchVideoBraking();
			};
		}
		if(str == "blue")
		{
			watchVideoEventHandler = delegate 
			{
				watchVideoBlue();
			};
		}
		if(str == "grey")
		{
			watchVideoEventHandler = delegate 
			{
				watchVideoGrey();
			};
		}
		// "green1" maps to the black texture's video counter.
		if(str == "green1")
		{
			watchVideoEventHandler = delegate 
			{
				watchVideoBlack();
			};
		}
		if(str == "red")
		{
			watchVideoEventHandler = delegate 
			{
				watchVideoRed();
			};
		}
		AndroidTool.single.CallAdEvent (AndroidToolEnum.Video, watchVideoEventHandler);
	}

	/// <summary>
	/// Adds 500 cash for a store video and updates the label at once rather than waiting for the
	/// next Update.
	/// </summary>
	public void OnStoreVideoButtonClickEvent()
	{
		AndroidTool.single.CallAdEvent (AndroidToolEnum.Video, delegate {
			PlayerPrefs.SetInt ("TotalCash", PlayerPrefs.GetInt ("TotalCash") + 500);
			cashText.text = PlayerPrefs.GetInt ("TotalCash").ToString ();
		});
	}
}
