/*
 * A garage screen for choosing a biker costume and buying three stat upgrades (Xp, Win, Skill),
 * with all progress kept in PlayerPrefs. Four costumes are gated by counters under the Unlock
 * keys: a counter of 0 means unlocked, and either a cash purchase or repeated video watches bring
 * it to 0. Upgrade levels start at 1, and updateBarsAndPrices derives prices as level times 1000
 * and bar fills as level over 10. check runs every frame to hide controls for upgrades at level
 * 10. Every costume change ends in updateCostume, which applies the texture, saves it and
 * refreshes the lock icons.
 */
using UnityEngine;
using UnityEngine.UI;


public class playerSelection : MonoBehaviour
{
	/// <summary>
	/// Shown while this component is enabled and hidden in OnDisable.
	/// </summary>
	public GameObject biker;
	public GameObject videoErrorPanel;
	/// <summary>
	/// bikerUpgrade is the upgrade panel; Update treats it being active as the signal that Escape
	/// should close it instead of going back.
	/// </summary>
	public GameObject upgradesBtn,  bikerUpgrade;
	public GameObject loading;
	public GameObject redPop,blackPop,bundlePanel,bluePop,greyPop;
	public GameObject redLock,blackLock,blueLock,greyLock;
	public GameObject inappDlg;
	public Text cashText;
	public Text redVideoText,blackVideoText,blueVideoText,greyVideoText;
	public Text redPriceText,blackPriceText,bluePriceText,greyPriceText;
	public Text XpPriceText,WinPriceText,skillPriceText,XpVideoText,WinVideoText,skillVideoText;
   public Image XpBarFront,XpBarBack,XpUpgradFront,XpUpgradeBack;
   public Image winBarFront,winBarBack,winUpgradFront,winUpgradeBack;
    public Image skillBarFront,skillBarBack,skillUpgradFront,skillUpgradeBack;
	public Texture[] bikerText;
	public  Renderer bikerRend;
	/// <summary>
	/// bikerTextNo indexes bikerText; the selection methods use 0 to 9, with the lockable costumes
	/// at 0, 5, 7 and 9. The costume prices come from the Inspector, while the upgrade prices and
	/// video counters are overwritten from PlayerPrefs by updateBarsAndPrices.
	/// </summary>
	public int bikerTextNo, redVideoCounter,BlackVideoCounter, BlueVideoCounter, GreyVideoCounter,redTextPrice,blackTextPrice,BlueTextPrice,GreyTExtPrice,XpTextPrice,winTextPrice,skillTextPrice,XpVideoCounter,winVideoCounter,SkillVideoCounter;
    /// <summary>
    /// Back bars are drawn this much fuller than their front bars, so they lead by 0.1.
    /// </summary>
    public float backFill;
    /// <summary>
    /// Assigned in Start, so it refers to the most recently started instance.
    /// </summary>
    public static playerSelection instance;
	// Use this for initialization
	void Start ()
    {
        instance = this;
        backFill = 0.1f;
        // One-time seeding guarded by OnlyOnce: each lockable costume starts needing one video
        // (counter 1). Without the guard, each visit would relock costumes that were already
        // unlocked.
        if (PlayerPrefs.GetInt("OnlyOnce") != 1)
        {
            PlayerPrefs.SetInt("Unlockbiker08Text", 1);
            PlayerPrefs.SetInt("Unlockbiker10Text", 1);
            PlayerPrefs.SetInt("Unlockbiker12Text", 1);
            PlayerPrefs.SetInt("Unlockgangster01Text", 1);
            print("value Set");
            PlayerPrefs.SetInt("OnlyOnce", 1);
        }
        cashText.text = PlayerPrefs.GetInt("TotalCash").ToString();

        redPriceText.text = redTextPrice.ToString();
        blackPriceText.text = blackTextPrice.ToString();
        bluePriceText.text = BlueTextPrice.ToString();
        greyPriceText.text = GreyTExtPrice.ToString();
        // The video labels show each lock's remaining counter; 0 means the costume is already
        // unlocked.
        redVideoText.text = "" + PlayerPrefs.GetInt("Unlockbiker12Text");
        blackVideoText.text = "" + PlayerPrefs.GetInt("Unlockbiker10Text");
        blueVideoText.text = "" + PlayerPrefs.GetInt("Unlockgangster01Text");
        greyVideoText.text = "" + PlayerPrefs.GetInt("Unlockbiker08Text");

        // For levels below 10 these labels are overwritten at once by updateBarsAndPrices with the
        // stored values.
        XpPriceText.text = XpTextPrice.ToString();
        WinPriceText.text = winTextPrice.ToString();
        skillPriceText.text = skillTextPrice.ToString();
        XpVideoText.text = XpVideoCounter.ToString();
        WinVideoText.text = winVideoCounter.ToString();
        skillVideoText.text = SkillVideoCounter.ToString();
        updateBarsAndPrices();
        // Falls back to the Inspector value of bikerTextNo when no costume was saved; must come
        // before updateCostume, which saves it back.
        bikerTextNo = PlayerPrefs.GetInt("BikerCostume", bikerTextNo);
        updateCostume();

    }

    /// <summary>
    /// For each upgrade, a stored level of 0 (key never written) is raised to 1, so the lowest
    /// level is 1. At level 10 or more both labels read N/A. Otherwise the video label is reloaded
    /// from its count key and the price becomes level times 1000, for example level 3 costs 3000.
    /// The bars are then redrawn from the level.
    /// </summary>
    void updateBarsAndPrices()
    {
         
        //xp bar stuff
        if (PlayerPrefs.GetInt("upgradeXp") == 0)
        {
            // Seeding the video count together with the level keeps the two equal for a first-time
            // player.
            PlayerPrefs.SetInt("upgradeXp",1);
            PlayerPrefs.SetInt("XpVideoCount", 1);
        }
        if (PlayerPrefs.GetInt("upgradeXp") >= 10)
        {   XpPriceText.text = XpVideoText.text = "N/A";
        }
        else
        {
            XpVideoCounter = PlayerPrefs.GetInt("XpVideoCount");
            XpVideoText.text = XpVideoCounter.ToString();
            XpTextPrice = PlayerPrefs.GetInt("upgradeXp") * 1000;
            XpPriceText.text = XpTextPrice.ToString();
        }
        // The bars are redrawn at every level, including 10, where the fill reaches 1.
        XpBars(PlayerPrefs.GetInt("upgradeXp"));
        /////winbar stuff
        if (PlayerPrefs.GetInt("upgradeWin") == 0)
        {
            PlayerPrefs.SetInt("upgradeWin", 1);
            PlayerPrefs.SetInt("WinVideoCount", 1);
        }
        if (PlayerPrefs.GetInt("upgradeWin") >= 10)
        {
            WinPriceText.text = "N/A";
            WinVideoText.text = "N/A";
        }
        else
        {
            winVideoCounter = PlayerPrefs.GetInt("WinVideoCount");
            WinVideoText.text = winVideoCounter.ToString();
            winTextPrice = PlayerPrefs.GetInt("upgradeWin") * 1000;
            WinPriceText.text = winTextPrice.ToString();
        }
        WinBars(PlayerPrefs.GetInt("upgradeWin"));

        //skill bar stuff
        if (PlayerPrefs.GetInt("upgradeSkill") == 0)
        {
            PlayerPrefs.SetInt("upgradeSkill", 1);
            PlayerPrefs.SetInt("SkillVideoCount", 1);
        }
        if (PlayerPrefs.GetInt("upgradeSkill") >= 10)
        {
            skillPriceText.text = "N/A";
            skillVideoText.text = "N/A";
        }
        else
        {
            SkillVideoCounter = PlayerPrefs.GetInt("SkillVideoCount");
            skillVideoText.text = SkillVideoCounter.ToString();
            skillTextPrice = PlayerPrefs.GetInt("upgradeSkill") * 1000;
            skillPriceText.text = skillTextPrice.ToString();
        }
        SkillBars(PlayerPrefs.GetInt("upgradeSkill"));
    }
    /// <summary>
    /// Level 4 gives 0.4 on the front images and 0.5 on the back images. Unity clamps fillAmount to
    /// 0..1, so at level 10 both read full.
    /// </summary>
    void XpBars(int amount)
    {
        float fill = amount/ 10f;
        XpBarFront.fillAmount = fill ;
        XpBarBack.fillAmount = fill +backFill;
        XpUpgradFront.fillAmount = fill ;
        XpUpgradeBack.fillAmount = fill + backFill;
    }
    /// <summary>
    /// Same mapping as XpBars, applied to the four win images.
    /// </summary>
    void WinBars(int amount)
    {
        float fill = amount/ 10f;
        winBarFront.fillAmount = fill ;
        winBarBack.fillAmount =fill + backFill;
        winUpgradFront.fillAmount = fill ;
        winUpgradeBack.fillAmount = fill + backFill;
    }
    /// <summary>
    /// Same mapping for the skill images; it takes a float, but callers pass the integer level.
    /// </summary>
    void SkillBars(float amount)
    {
        float fill = amount / 10f;
        skillBarFront.fillAmount = fill;
        skillBarBack.fillAmount = fill + backFill;
        skillUpgradFront.fillAmount = fill;
        skillUpgradeBack.fillAmount = fill + backFill;
    }
    /// <summary>
    /// Calls the ad helper, then swaps the garage objects owned by mainSceneHandler for the upgrade
    /// panel and closes any costume pop-up.
    /// </summary>
    public void openUpgrades()
    {
        AndroidTool.single.Ad2Func();
        bikerUpgrade.SetActive(true);
        mainSceneHandler.instance.garageObjs.SetActive(false);
        closeAllPopUps();
        if (GameMusicSetter.instance != null)
        {
            GameMusicSetter.instance.buttonClickYes();
        }
    }

    /// <summary>
    /// Reverses openUpgrades, restoring the garage objects.
    /// </summary>
    public void closeUpgrades()
    {
        bikerUpgrade.SetActive(false);
        mainSceneHandler.instance.garageObjs.SetActive(true);
        if (GameMusicSetter.instance != null)
        {
            GameMusicSetter.instance.buttonClickYes();
        }
    }
    void OnEnable()
    {
        biker.SetActive(true);
    }
    /// <summary>
    /// The null check skips the call when biker is unassigned or already destroyed, such as during
    /// a scene unload.
    /// </summary>
    void OnDisable()
    {
        if (biker != null)
        {
            biker.SetActive(false);
        }
    }
	/// <summary>
	/// Each frame re-runs check and rereads TotalCash, so cash changed anywhere, such as the video
	/// reward callback, shows without an explicit refresh.
	/// </summary>
	void Update ()
    {
        check();
        if (Input.GetKeyUp(KeyCode.Escape))
        {
            if (!bikerUpgrade.activeSelf)
            {
                backBtn();
            }
            else
            {
                // Escape inside the upgrade panel also hides the video error panel before closing
                // the upgrades.
                videoErrorPanel.SetActive(false);
                closeUpgrades();
            }
        }
        cashText.text = PlayerPrefs.GetInt("TotalCash").ToString();
	}



    // screen unloking handlers
    public void RedPopUpOpen()
    {
       closeAllPopUps();
        redPop.SetActive(true);
    }
    public void bluePopUpOpen()
    {
       closeAllPopUps();
        bluePop.SetActive(true);
    }
    public void blackPopUpOpen()
    {
       closeAllPopUps();
        blackPop.SetActive(true);
    }
    public void greyPopUpOpen()
    {
        closeAllPopUps();
        greyPop.SetActive(true);
    }
  /// <summary>
  /// Each pop-up opener calls this first, so at most one pop-up is visible.
  /// </summary>
  void  closeAllPopUps()
    {
        greyPop.SetActive(false) ;
        blackPop.SetActive(false);
        bluePop.SetActive(false);
        redPop.SetActive(false);
    }

  /// <summary>
  /// Once an upgrade reaches 10, this hides the parents of its price and video labels, and the
  /// whole upgrades button once all three have. A video label is also hidden once its in-memory
  /// counter reaches 10. Nothing here shows them again, so they stay hidden for the rest of the
  /// scene.
  /// </summary>
  void  check()
    {
        if (PlayerPrefs.GetInt("upgradeXp") >= 10 && PlayerPrefs.GetInt("upgradeWin") >= 10 && PlayerPrefs.GetInt("upgradeSkill") >= 10)
        {
            upgradesBtn.SetActive(false);
        }
        if (PlayerPrefs.GetInt("upgradeXp") >= 10)
        {
            XpPriceText.transform.parent.gameObject.SetActive(false);
            XpVideoText.transform.parent.gameObject.SetActive(false);
        }
        if (PlayerPrefs.GetInt("upgradeWin") >= 10)
        {
            WinPriceText.transform.parent.gameObject.SetActive(false);
            WinVideoText.transform.parent.gameObject.SetActive(false);
        }
        if (PlayerPrefs.GetInt("upgradeSkill") >= 10)
        {
            skillPriceText.transform.parent.gameObject.SetActive(false);
            skillVideoText.transform.parent.gameObject.SetActive(false);
        }

        if (XpVideoCounter >= 10)
        {
            XpVideoText.transform.parent.gameObject.SetActive(false);
        }
        if (winVideoCounter >= 10)
        {
            WinVideoText.transform.parent.gameObject.SetActive(false);
        }
        if (SkillVideoCounter >= 10)
        {
            skillVideoText.transform.parent.gameObject.SetActive(false);
        }
    }
/// <summary>
/// Spends XpTextPrice, as set by the last updateBarsAndPrices, raises the level by one and sets the
/// video count to the new level. For example, 2500 cash at level 2 pays 2000, leaving 500 at level
/// 3 with a next price of 3000. When cash is short it calls the ad helper and opens the in-app
/// dialog. Labels refresh in both cases.
/// </summary>
public void purchaseXp()
    {
        if (PlayerPrefs.GetInt("TotalCash") >= XpTextPrice)
        {
            PlayerPrefs.SetInt("TotalCash", PlayerPrefs.GetInt("TotalCash") - XpTextPrice);
            print("purchase");
            PlayerPrefs.SetInt("upgradeXp", PlayerPrefs.GetInt("upgradeXp") + 1);
            XpBars(PlayerPrefs.GetInt("upgradeXp"));
            PlayerPrefs.SetInt("XpVideoCount", PlayerPrefs.GetInt("upgradeXp"));
        }
        else
        {
            AndroidTool.single.Ad2Func();
            inappDlg.SetActive(true);
        }
        updateBarsAndPrices();
    }
  /// <summary>
  /// Same flow as purchaseXp, using the win level, price and video count keys.
  /// </summary>
  public  void purchaseWin()
    {
        if (PlayerPrefs.GetInt("TotalCash") >= winTextPrice)
        {
            PlayerPrefs.SetInt("TotalCash", PlayerPrefs.GetInt("TotalCash") - winTextPrice);
            PlayerPrefs.SetInt("upgradeWin", PlayerPrefs.GetInt("upgradeWin") + 1);
            WinBars(PlayerPrefs.GetInt("upgradeWin"));
            PlayerPrefs.SetInt("WinVideoCount", PlayerPrefs.GetInt("upgradeWin"));
        }
        else
        {
            AndroidTool.single.Ad2Func();
            inappDlg.SetActive(true);
        }
        updateBarsAndPrices();
    }
  /// <summary>
  /// Same flow as purchaseXp, using the skill level, price and video count keys.
  /// </summary>
  public  void purchaseSkill()
    {
        if (PlayerPrefs.GetInt("TotalCash") >= skillTextPrice)
        {
            PlayerPrefs.SetInt("TotalCash", PlayerPrefs.GetInt("TotalCash") - skillTextPrice);
            PlayerPrefs.SetInt("upgradeSkill", PlayerPrefs.GetInt("upgradeSkill") + 1);
            SkillBars(PlayerPrefs.GetInt("upgradeSkill"));
            PlayerPrefs.SetInt("SkillVideoCount", PlayerPrefs.GetInt("upgradeSkill"));
        }
        else
        {
            AndroidTool.single.Ad2Func();
            inappDlg.SetActive(true);
        }
        updateBarsAndPrices();
    }

    /// <summary>
    /// Grants one level without spending cash. XpVideoCount is not changed, so the video label
    /// keeps its previous value.
    /// </summary>
    public void watchVideoXP()
    {
        PlayerPrefs.SetInt("upgradeXp", PlayerPrefs.GetInt("upgradeXp") + 1);
        XpBars(PlayerPrefs.GetInt("upgradeXp")); 
        updateBarsAndPrices();
    }
    public void watchVideoWin()
    {
        PlayerPrefs.SetInt("upgradeWin", PlayerPrefs.GetInt("upgradeWin") + 1);
        WinBars(PlayerPrefs.GetInt("upgradeWin"));
        updateBarsAndPrices();
    }
    /// <summary>
    /// Grants one skill level without cash; updateBarsAndPrices then redraws all three bar sets
    /// from the stored levels.
    /// </summary>
    public void watchVideoSkill()
    {
        PlayerPrefs.SetInt("upgradeSkill", PlayerPrefs.GetInt("upgradeSkill") + 1);
        WinBars(PlayerPrefs.GetInt("upgradeSkill"));
        updateBarsAndPrices();
    }

    /// <summary>
    /// Counts down the lock on costume index 9 (key Unlockbiker12Text, red pop-up). A counter of 1
    /// or less means this video is the last one needed: the lock is cleared, the costume is
    /// equipped and the pop-ups close. Otherwise the counter drops by one and the red label shows
    /// what remains. With the seeded value of 1, a single video unlocks it.
    /// </summary>
    public void watchVideoGreen()
    {
        if (PlayerPrefs.GetInt("Unlockbiker12Text") <= 1)
        {
            PlayerPrefs.SetInt("Unlockbiker12Text", 0);
            bikerTextNo = 9;
            updateCostume();
            closeAllPopUps();
        }

        else
        {
            PlayerPrefs.SetInt("Unlockbiker12Text", PlayerPrefs.GetInt("Unlockbiker12Text") - 1);
            redVideoText.text = PlayerPrefs.GetInt("Unlockbiker12Text").ToString();
        }
    }
    /// <summary>
    /// Same countdown for Unlockbiker10Text, equipping costume index 7 and updating the black
    /// label.
    /// </summary>
    public void watchVideoyg()
    {
        if (PlayerPrefs.GetInt("Unlockbiker10Text") <= 1)
        {
            PlayerPrefs.SetInt("Unlockbiker10Text", 0);
            bikerTextNo = 7;
            updateCostume();
            closeAllPopUps();
        }

        else
        {
            PlayerPrefs.SetInt("Unlockbiker10Text", PlayerPrefs.GetInt("Unlockbiker10Text") - 1);
            blackVideoText.text = PlayerPrefs.GetInt("Unlockbiker10Text").ToString();
        }
    }
    /// <summary>
    /// Same countdown for Unlockgangster01Text, equipping costume index 0 and updating the blue
    /// label.
    /// </summary>
    public void watchVideogb()
    {

        if (PlayerPrefs.GetInt("Unlockgangster01Text") <= 1)
        {
            PlayerPrefs.SetInt("Unlockgangster01Text", 0);
            bikerTextNo = 0;
            updateCostume();
            closeAllPopUps();
        }

        else
        {
            PlayerPrefs.SetInt("Unlockgangster01Text", PlayerPrefs.GetInt("Unlockgangster01Text") - 1);
            blueVideoText.text = PlayerPrefs.GetInt("Unlockgangster01Text").ToString();
        }
    }
    /// <summary>
    /// Same countdown for Unlockbiker08Text, equipping costume index 5 and updating the grey label.
    /// </summary>
    public void watchVideogrey()
    {
        if (PlayerPrefs.GetInt("Unlockbiker08Text") <= 1)
        {
            PlayerPrefs.SetInt("Unlockbiker08Text", 0);
            bikerTextNo = 5;
            updateCostume();
            print("unlocked");
            closeAllPopUps();
        }

        else
        {
            print("decrease");
            PlayerPrefs.SetInt("Unlockbiker08Text", PlayerPrefs.GetInt("Unlockbiker08Text") - 1);
            greyVideoText.text = PlayerPrefs.GetInt("Unlockbiker08Text").ToString();
        }
    }


    // purchasing texts
    public void purcahseGreen()
    {
        // Buys costume index 9 outright: deducts redTextPrice, zeroes its lock counter and equips
        // it. Unlike the upgrade purchases, a shortfall only opens the in-app dialog and makes no
        // ad call.
        if (PlayerPrefs.GetInt("TotalCash") >= redTextPrice)
        {
            PlayerPrefs.SetInt("TotalCash", PlayerPrefs.GetInt("TotalCash") - redTextPrice);
            PlayerPrefs.SetInt("Unlockbiker12Text", 0);
            bikerTextNo = 9;
            updateCostume();
            closeAllPopUps();
        }
        else
        {
            inappDlg.SetActive(true);
        }
    }
    
    public void purcahseYg()
    {
        // Same outright purchase for costume index 7, priced by blackTextPrice.
        if (PlayerPrefs.GetInt("TotalCash") >= blackTextPrice)
        {
            PlayerPrefs.SetInt("TotalCash", PlayerPrefs.GetInt("TotalCash") - blackTextPrice);
            PlayerPrefs.SetInt("Unlockbiker10Text", 0);
            bikerTextNo = 7;
            updateCostume();
            closeAllPopUps();
        }
        else
        {
            inappDlg.SetActive(true);
        }
    }

    public void purcahseGb()
    {
        // Same outright purchase for costume index 0, priced by BlueTextPrice.
        if (PlayerPrefs.GetInt("TotalCash") >= BlueTextPrice)
        {
            PlayerPrefs.SetInt("TotalCash", PlayerPrefs.GetInt("TotalCash") - BlueTextPrice);
            PlayerPrefs.SetInt("Unlockgangster01Text", 0);
            bikerTextNo = 0;
            updateCostume();
            closeAllPopUps();
        }
        else
        {
            inappDlg.SetActive(true);
        }
    }

    public void purcahseGrey()
    {
        // Same outright purchase for costume index 5, priced by GreyTExtPrice.
        if (PlayerPrefs.GetInt("TotalCash") >= GreyTExtPrice)
        {
            PlayerPrefs.SetInt("TotalCash", PlayerPrefs.GetInt("TotalCash") - GreyTExtPrice);
            PlayerPrefs.SetInt("Unlockbiker08Text", 0);
            bikerTextNo = 5;
            updateCostume();
            closeAllPopUps();
        }
        else
        {
            inappDlg.SetActive(true);
        }
    }

    //selecting textures
    public void yellow02Text()
    {

        {
            // Costumes 1, 2, 3, 4, 6 and 8 have no lock key and are equipped directly;
            // updateCostume also closes any open pop-up.
            bikerTextNo = 1;
            updateCostume();
            if (GameMusicSetter.instance != null)
            {
                GameMusicSetter.instance.buttonClickYes();
            }
        }
    }
    public void red11Text()
    {
        closeAllPopUps();
            bikerTextNo = 8;
            updateCostume();
        if (GameMusicSetter.instance != null)
        {
            GameMusicSetter.instance.buttonClickYes();
        }
    }
    public void grayblack04Text()
    {
        {
            bikerTextNo = 3;
            updateCostume();
        }
    }
    public void lightblue03Text()
    {
        {
            bikerTextNo = 2;
            updateCostume();
            if (GameMusicSetter.instance != null)
            {
                GameMusicSetter.instance.buttonClickYes();
            }
        }
    }
    public void gangster01Text()
    {
        // A nonzero lock counter opens the blue pop-up instead of equipping index 0; the button
        // sound plays either way. biker08Text, biker10Text and biker12Text follow the same
        // pattern.
        if (PlayerPrefs.GetInt("Unlockgangster01Text") != 0)
        {
            closeAllPopUps();
            bluePopUpOpen();
        }
        else
        {
            bikerTextNo = 0;
            updateCostume();
        }
        if (GameMusicSetter.instance != null)
        {
            GameMusicSetter.instance.buttonClickYes();
        }
    }
    public void gangster05Text()
    {
        { 
            bikerTextNo = 4;
            updateCostume();
            if (GameMusicSetter.instance != null)
            {
                GameMusicSetter.instance.buttonClickYes();
            }
        }
    }
    public void biker08Text()
    {
        // A locked costume 5 opens the grey pop-up.
        if (PlayerPrefs.GetInt("Unlockbiker08Text") != 0)
        {
            closeAllPopUps();
            greyPopUpOpen();
        }
        else
        {
            bikerTextNo = 5;
            updateCostume();
        }
        if (GameMusicSetter.instance != null)
        {
            GameMusicSetter.instance.buttonClickYes();
        }
    }
    public void biker09Text()
    {
       
            bikerTextNo = 6;
            updateCostume();
            if (GameMusicSetter.instance != null)
            {
                GameMusicSetter.instance.buttonClickYes();
            }
        
    }
    public void biker10Text()
    {
        // A locked costume 7 opens the black pop-up.
        if (PlayerPrefs.GetInt("Unlockbiker10Text") != 0)
        {
            closeAllPopUps();
            blackPopUpOpen();
        }
        else
        {
            bikerTextNo = 7;
            updateCostume();
        }
        if (GameMusicSetter.instance != null)
        {
            GameMusicSetter.instance.buttonClickYes();
        }
    }
    public void biker12Text()
    {
        // A locked costume 9 opens the red pop-up.
        if (PlayerPrefs.GetInt("Unlockbiker12Text") != 0)
        {
            closeAllPopUps();
            RedPopUpOpen();
        }
        else
        {
            bikerTextNo = 9;
            updateCostume();
        }
        if (GameMusicSetter.instance != null)
        {
            GameMusicSetter.instance.buttonClickYes();
        }
    }

    public void showBundles()
    {
        // Calls the ad helper before showing the bundle panel; closeBunle only hides the panel.
        AndroidTool.single.Ad2Func();
        bundlePanel.SetActive(true);
    }
    public void closeBunle()
    {
        bundlePanel.SetActive(false);
    }

    /// <summary>
    /// Because it also closes the pop-ups, it runs after every successful unlock or selection.
    /// </summary>
    public void updateCostume()
	{
		// bikerTextNo must be a valid index into bikerText; a saved value outside the array throws
		// here before anything is saved.
		bikerRend.material.mainTexture = bikerText[bikerTextNo];
		PlayerPrefs.SetInt ("BikerCostume", bikerTextNo);
        closeAllPopUps();
        // Each lock icon mirrors its counter: hidden at 0, shown for any other value.
        if (PlayerPrefs.GetInt("Unlockbiker12Text") == 0)
        {
            redLock.SetActive(false);
        }
        else
        {
            redLock.SetActive(true);
        }

        if (PlayerPrefs.GetInt("Unlockbiker10Text") == 0)
        {
            blackLock.SetActive(false);
        }
        else
        {
            blackLock.SetActive(true);
        }
        if (PlayerPrefs.GetInt("Unlockgangster01Text") == 0)
        {
            blueLock.SetActive(false);
        }
        else
        {
            blueLock.SetActive(true);
        }
        if (PlayerPrefs.GetInt("Unlockbiker08Text") == 0)
        {
            greyLock.SetActive(false);
        }
        else
        {
            greyLock.SetActive(true);
        }
    }

	public void backBtn()
	{
        videoErrorPanel.SetActive(false);
        // Hands control back to mainSceneHandler, which activates its track objects.
        mainSceneHandler.instance.activeLodtracks();
        if (GameMusicSetter.instance != null)
        {
            GameMusicSetter.instance.buttonClickYes();
        }
    }

    public void close()
    {
        videoErrorPanel.SetActive(false);
    }
          
	public void nextBtn()
	{
		// Shows the loading overlay, then loads the store scene.
		loading.SetActive (true);
        Application.LoadLevel("store");
    }

    public void OnStoreVideoButtonClickEvent()
    {
        // Requests a video through AndroidTool. The callback adds 500 to TotalCash, for example
        // 1200 becomes 1700, and updates the label at once instead of waiting for Update.
        AndroidTool.single.CallAdEvent(AndroidToolEnum.Video, () =>
          {
              PlayerPrefs.SetInt("TotalCash", PlayerPrefs.GetInt("TotalCash") + 500);
              cashText.text=PlayerPrefs.GetInt("TotalCash")+"";
              
          } );
    }
}
