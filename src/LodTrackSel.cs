/*
 * Drives a race setup screen where the player steps through five track objects, picks a
 * difficulty, and sets lap and opponent counts. Every choice is written to PlayerPrefs under
 * Tracks, DifficultySel, Laps and Opponents. Each time the object is enabled, LodChecker reads the
 * stored difficulty and the ModeSel key, shows the matching difficulty marker, and resets laps and
 * opponents to that mode's defaults. It also enables or disables the buttons of each panel. The
 * plus and minus handlers then step from the values LodChecker left in the laps and opponents
 * fields, so they depend on it having run first.
 */
using UnityEngine;
using UnityEngine.UI;
public class LodTrackSel : MonoBehaviour
{
    /// <summary>
    /// These counts are shown in lapsText and oppText. They stay 0 until LodChecker assigns a
    /// mode's defaults, and the plus and minus handlers step them from there.
    /// </summary>
    int laps,opponents;
    /// <summary>
    /// This is only assigned in Awake to seed DifficultySel; later choices are written straight to
    /// PlayerPrefs.
    /// </summary>
    string difficulty;
    /// <summary>
    /// These are scene references. The plus and minus buttons are hidden at the ends of their
    /// ranges, and the three Selct objects mark the chosen difficulty. The track handlers test
    /// track1 to track5 in order and act only on the first active one.
    /// </summary>
    public GameObject laps_plus,laps_minus,opp_plus,opp_minus,diffPanel,LapsPanel,OppPanel,easySelct,mediumSelct,hardSelct,track1,track2,track3,track4,track5,trackNext,trackPrev;
    public Text lapsText, oppText;
    // Awake runs once, before the first OnEnable, so LodChecker shows the difficulty stored here.
    void Awake()
    {
        difficulty = "Easy";
        PlayerPrefs.SetString("DifficultySel", difficulty);
        // Tracks is reset to First, the same value trackPrevFtn writes when it shows track1.
        PlayerPrefs.SetString("Tracks", "First");
    }
    void OnEnable()
    {
        LodChecker();
    }
    // Update is called once per frame
    void Update()
    {
        // GetKeyUp is true only on the frame the key is released, so one Escape press switches
        // menus once rather than on every frame the key is held.
        if (Input.GetKeyUp(KeyCode.Escape))
        {
            mainSceneHandler.instance.activeMenu();
            MainMenu.instance.showNative();
        }
    }
    /// <summary>
    /// Advances one track. The else-if chain acts only on the first active track, so a single click
    /// moves exactly one step. Each branch rewrites all five objects so only one stays visible,
    /// then stores the new track name. It hides trackNext on track 5, and when track5 is already
    /// active no branch matches and only the click sound plays.
    /// </summary>
    public void trackNextFtn()
    {
        if (track1.activeSelf)
        {
            track1.SetActive(false);
            track2.SetActive(true);
            track3.SetActive(false);
            track4.SetActive(false);
            track5.SetActive(false);
            trackNext.SetActive(true);
            trackPrev.SetActive(true);
            PlayerPrefs.SetString("Tracks", "Second");
        }
        else if (track2.activeSelf)
        {
            track1.SetActive(false);
            track2.SetActive(false);
            track3.SetActive(true);
            track4.SetActive(false);
            track5.SetActive(false);
            trackNext.SetActive(true);
            trackPrev.SetActive(true);
            PlayerPrefs.SetString("Tracks", "Three");
        }
        else if (track3.activeSelf)
        {
            track1.SetActive(false);
            track2.SetActive(false);
            track3.SetActive(false);
            track4.SetActive(true);
            track5.SetActive(false);
            trackNext.SetActive(true);
            trackPrev.SetActive(true);
            PlayerPrefs.SetString("Tracks", "Four");
        }
        else if (track4.activeSelf)
        {
            track1.SetActive(false);
            track2.SetActive(false);
            track3.SetActive(false);
            track4.SetActive(false);
            track5.SetActive(true);
            trackNext.SetActive(false);
            trackPrev.SetActive(true);
            PlayerPrefs.SetString("Tracks", "Five");
        }
        // The music object may not exist in this scene, so the click sound is guarded rather than
        // assumed.
        if (GameMusicSetter.instance != null)
        {
            GameMusicSetter.instance.buttonClickYes();
        }
    }
    /// <summary>
    /// Mirrors trackNextFtn by stepping back one track and hiding trackPrev when track1 is reached.
    /// With track1 active, or no track active, no branch runs. For example, with track3 active,
    /// this shows track2 and stores Second.
    /// </summary>
    public void trackPrevFtn()
    {
        if (track2.activeSelf)
        {
            track1.SetActive(true);
            track2.SetActive(false);
            track3.SetActive(false);
            track4.SetActive(false);
            track5.SetActive(false);
            trackNext.SetActive(true);
            trackPrev.SetActive(false);
            PlayerPrefs.SetString("Tracks", "First");
        }
        else if (track3.activeSelf)
        {
            track1.SetActive(false);
            track2.SetActive(true);
            track3.SetActive(false);
            track4.SetActive(false);
            track5.SetActive(false);
            trackNext.SetActive(true);
            trackPrev.SetActive(true);
            PlayerPrefs.SetString("Tracks", "Second");
        }
        else if (track4.activeSelf)
        {
            track1.SetActive(false);
            track2.SetActive(false);
            track3.SetActive(true);
            track4.SetActive(false);
            track5.SetActive(false);
            trackNext.SetActive(true);
            trackPrev.SetActive(true);
            PlayerPrefs.SetString("Tracks", "Three");
        }
        else if (track5.activeSelf)
        {
            track1.SetActive(false);
            track2.SetActive(false);
            track3.SetActive(false);
            track4.SetActive(true);
            track5.SetActive(false);
            trackNext.SetActive(true);
            trackPrev.SetActive(true);
            PlayerPrefs.SetString("Tracks", "Four");
        }
        if (GameMusicSetter.instance != null)
        {
            GameMusicSetter.instance.buttonClickYes();
        }
    }
    /// <summary>
    /// Keeps laps within 1 to 10 together with lapsMinus. For example, from 9 the count becomes 10
    /// and laps_plus is hidden. At 10 the guard skips the change, but the label and the Laps key
    /// are still rewritten with the unchanged value.
    /// </summary>
    public void lapsPlus()
    {
        if (laps < 10)
        {
            laps = laps + 1;
            laps_minus.SetActive(true);
            if (laps == 10)
            {
                laps_plus.SetActive(false);
            }
        }
        lapsText.text = laps.ToString();
        PlayerPrefs.SetInt("Laps", laps);
        // Save writes PlayerPrefs to disk immediately instead of waiting for the application to
        // quit.
        PlayerPrefs.Save();
        if (GameMusicSetter.instance != null)
        {
            GameMusicSetter.instance.buttonClickYes();
        }
    }
    /// <summary>
    /// The lower bound is 1, so stepping from 2 to 1 hides laps_minus. Re-showing laps_plus lets
    /// the player climb back after reaching 10.
    /// </summary>
    public void lapsMinus()
    {
        if (laps > 1)
        {
            laps = laps - 1;
            laps_plus.SetActive(true);
            if (laps == 1)
            {
                laps_minus.SetActive(false);
            }
        }
        lapsText.text = laps.ToString();
        PlayerPrefs.SetInt("Laps", laps);
        PlayerPrefs.Save();
        if (GameMusicSetter.instance != null)
        {
            GameMusicSetter.instance.buttonClickYes();
        }
    }
    /// <summary>
    /// Opponents can rise to at most 9, and reaching 9 hides opp_plus. Because OppMinus stops at 1,
    /// the 0 that Test Ride sets can be raised by these buttons but never reached again through
    /// them.
    /// </summary>
    public void OppPlus()
    {
        if (opponents < 9)
        {
            opponents = opponents + 1;
            opp_minus.SetActive(true);
            if (opponents == 9)
            {
                opp_plus.SetActive(false);
            }
        }
        oppText.text = opponents.ToString();
        PlayerPrefs.SetInt("Opponents", opponents);
        PlayerPrefs.Save();
        if (GameMusicSetter.instance != null)
        {
            GameMusicSetter.instance.buttonClickYes();
        }
    }
    public void OppMinus()
    {
        if (opponents > 1)
        {
            opponents = opponents - 1;
            opp_plus.SetActive(true);
            if (opponents == 1)
            {
                opp_minus.SetActive(false);
            }
        }
        oppText.text = opponents.ToString();
        PlayerPrefs.SetInt("Opponents", opponents);
        PlayerPrefs.Save();
        if (GameMusicSetter.instance != null)
        {
            GameMusicSetter.instance.buttonClickYes();
        }
    }
    /// <summary>
    /// Each of the three difficulty handlers stores its choice in DifficultySel and shows only the
    /// matching marker object. LodChecker uses the same pattern when it restores the choice.
    /// </summary>
    public void easySel()
    {

        PlayerPrefs.SetString("DifficultySel", "Easy");

        easySelct.SetActive(true);
        mediumSelct.SetActive(false);
        hardSelct.SetActive(false);
        if (GameMusicSetter.instance != null)
        {
            GameMusicSetter.instance.buttonClickYes();
        }
    }
    public void mediumSel()
    {
        PlayerPrefs.SetString("DifficultySel", "Medium");
        easySelct.SetActive(false);
        mediumSelct.SetActive(true);
        hardSelct.SetActive(false);
        if (GameMusicSetter.instance != null)
        {
            GameMusicSetter.instance.buttonClickYes();
        }
    }
    public void hardSel()
    {

        PlayerPrefs.SetString("DifficultySel", "Hard");

        easySelct.SetActive(false);
        mediumSelct.SetActive(false);
        hardSelct.SetActive(true);
        if (GameMusicSetter.instance != null)
        {
            GameMusicSetter.instance.buttonClickYes();
        }
    }
    /// <summary>
    /// Restores the screen from PlayerPrefs on each enable. First the stored difficulty picks one
    /// marker. An unknown value, or the empty string Unity returns for a missing key, falls back to
    /// Easy and is written back. Then ModeSel sets fixed lap and opponent defaults and decides
    /// which panels' buttons are interactable. Any other ModeSel value leaves laps, opponents and
    /// buttons as they were.
    /// </summary>
    public void LodChecker()
    {
        if (PlayerPrefs.GetString("DifficultySel") == "Easy")
        {
            easySelct.SetActive(true);
            mediumSelct.SetActive(false);
            hardSelct.SetActive(false);
        }
        else if (PlayerPrefs.GetString("DifficultySel") == "Medium")
        {
            easySelct.SetActive(false);
            mediumSelct.SetActive(true);
            hardSelct.SetActive(false);
        }
        else if (PlayerPrefs.GetString("DifficultySel") == "Hard")
        {
            easySelct.SetActive(false);
            mediumSelct.SetActive(false);
            hardSelct.SetActive(true);
        }
        else
        {
            PlayerPrefs.SetString("DifficultySel", "Easy");
            easySelct.SetActive(true);
            mediumSelct.SetActive(false);
            hardSelct.SetActive(false);
        }
        // Test Ride means one lap and no opponents. Only the laps buttons stay usable, and all
        // difficulty markers are hidden, overriding the marker chosen above.
        if (PlayerPrefs.GetString("ModeSel") == "Test Ride")
        {
            lapsText.text = "" + 1;
            oppText.text = "" + 0;
            laps = 1;
            opponents = 0;
            PlayerPrefs.SetInt("Laps", laps);
            PlayerPrefs.SetInt("Opponents", opponents);

            // GetComponentsInChildren without includeInactive skips inactive objects, so LapsPanel
            // is activated before its buttons are collected. The other two panels are not
            // activated here, so only their currently active buttons get disabled.
            LapsPanel.SetActive(true);
            easySelct.SetActive(false);
            mediumSelct.SetActive(false);
            hardSelct.SetActive(false);

            Button[] buttons1 = LapsPanel.GetComponentsInChildren<Button>();
            for (int i = 0; i < buttons1.Length; i++)
            {
                buttons1[i].interactable = true;
            }
            Button[] buttons2 = diffPanel.GetComponentsInChildren<Button>();
            for (int i = 0; i < buttons2.Length; i++)
            {
                buttons2[i].interactable = false;
            }
            Button[] buttons3 = OppPanel.GetComponentsInChildren<Button>();
            for (int i = 0; i < buttons3.Length; i++)
            {
                buttons3[i].interactable = false;
            }
            PlayerPrefs.SetInt("Opponents", 0);

        }
        else if (PlayerPrefs.GetString("ModeSel") == "Time Attack")
        {

            // Time Attack means five laps against nine opponents. The laps and difficulty buttons
            // are locked, and only the opponent buttons can change the setup.
            lapsText.text = "" + 5;
            oppText.text = "" + 9;
            laps = 5;
            opponents = 9;
            PlayerPrefs.SetInt("Laps", laps);
            PlayerPrefs.SetInt("Opponents", opponents);
            Button[] buttons1 = LapsPanel.GetComponentsInChildren<Button>();
            for (int i = 0; i < buttons1.Length; i++)
            {
                buttons1[i].interactable = false;
            }
            Button[] buttons2 = OppPanel.GetComponentsInChildren<Button>();
            for (int i = 0; i < buttons2.Length; i++)
            {
                buttons2[i].interactable = true;
            }
            Button[] buttons3 = diffPanel.GetComponentsInChildren<Button>();
            for (int i = 0; i < buttons3.Length; i++)
            {
                buttons3[i].interactable = false;
            }
            LapsPanel.SetActive(true);
            diffPanel.SetActive(true);
            OppPanel.SetActive(true);


        }
        else if (PlayerPrefs.GetString("ModeSel") == "Quick Race")
        {
            // Quick Race means one lap against nine opponents, with all three panels shown and
            // fully interactive.
            lapsText.text = "" + 1;
            oppText.text = "" + 9;
            laps = 1;
            opponents = 9;
            PlayerPrefs.SetInt("Laps", laps);
            PlayerPrefs.SetInt("Opponents", opponents);
            Button[] buttons1 = diffPanel.GetComponentsInChildren<Button>();
            for (int i = 0; i < buttons1.Length; i++)
            {
                buttons1[i].interactable = true;
            }
            Button[] buttons2 = OppPanel.GetComponentsInChildren<Button>();
            for (int i = 0; i < buttons2.Length; i++)
            {
                buttons2[i].interactable = true;
            }
            Button[] buttons3 = LapsPanel.GetComponentsInChildren<Button>();
            for (int i = 0; i < buttons3.Length; i++)
            {
                buttons3[i].interactable = true;
            }
            LapsPanel.SetActive(true);
            diffPanel.SetActive(true);
            OppPanel.SetActive(true);
        }
        else if (PlayerPrefs.GetString("ModeSel") == "ChampionShip")
        {
            // ChampionShip uses the same values and buttons as Quick Race but activates only
            // LapsPanel and diffPanel, leaving OppPanel's visibility unchanged.
            lapsText.text = "" + 1;
            oppText.text = "" + 9;
            laps = 1;
            opponents = 9;
            PlayerPrefs.SetInt("Laps", laps);
            PlayerPrefs.SetInt("Opponents", opponents);

            LapsPanel.SetActive(true);
            diffPanel.SetActive(true);
            Button[] buttons1 = diffPanel.GetComponentsInChildren<Button>();
            for (int i = 0; i < buttons1.Length; i++)
            {
                buttons1[i].interactable = true;
            }
            Button[] buttons2 = OppPanel.GetComponentsInChildren<Button>();
            for (int i = 0; i < buttons2.Length; i++)
            {
                buttons2[i].interactable = true;
            }
            Button[] buttons3 = LapsPanel.GetComponentsInChildren<Button>();
            for (int i = 0; i < buttons3.Length; i++)
            {
                buttons3[i].interactable = true;
            }
        }
        else if (PlayerPrefs.GetString("ModeSel") == "KnockOut")
        {
            // KnockOut matches Quick Race exactly in values, button states and panels.
            lapsText.text = "" + 1;
            oppText.text = "" + 9;
            laps = 1;
            opponents = 9;
            PlayerPrefs.SetInt("Laps", laps);
            PlayerPrefs.SetInt("Opponents", opponents);

            Button[] buttons1 = diffPanel.GetComponentsInChildren<Button>();
            for (int i = 0; i < buttons1.Length; i++)
            {
                buttons1[i].interactable = true;
            }
            Button[] buttons2 = OppPanel.GetComponentsInChildren<Button>();
            for (int i = 0; i < buttons2.Length; i++)
            {
                buttons2[i].interactable = true;
            }
            Button[] buttons3 = LapsPanel.GetComponentsInChildren<Button>();
            for (int i = 0; i < buttons3.Length; i++)
            {
                buttons3[i].interactable = true;
            }
            LapsPanel.SetActive(true);
            diffPanel.SetActive(true);
            OppPanel.SetActive(true);
        }
    }
    /// <summary>
    /// Handles the play button by handing control to mainSceneHandler's garage view and playing the
    /// click sound.
    /// </summary>
    public void playbtnFtn()
    {
        mainSceneHandler.instance.activeGaragePlayer();
        if (GameMusicSetter.instance != null)
        {
            GameMusicSetter.instance.buttonClickYes();
        }
        if (PlayerPrefs.GetInt("removeads") != 1)
        {
        }
    }
}
