/*
 * Fills the end-of-race standings panel from PosCalculator's racer list and values saved in
 * PlayerPrefs, picking a knockout or a regular layout from the saved mode. The refresh runs on
 * enable and start, and then reschedules itself every half second. In championship mode it also
 * sorts accumulated totals to find a winner after the fourth track. The start button appears after
 * a delay, and pressing it either starts the countdown or closes the stats dialog through
 * GameController, depending on whether the race is complete.
 */
using UnityEngine;
using UnityEngine.UI;
/* This scrips is for Player Standings in the Last Panel */
public class bikersStandings : MonoBehaviour {
    public   GameObject posCalc;
    public   GameObject startBtn;
    /// <summary>
    /// Row objects indexed like PosCalculator.instance.allRaceBikes, with nameText, bestTimeText
    /// and flagImg as parallel arrays at the same indices.
    /// </summary>
    public   GameObject[] totalRacers;
    public   Text[] nameText;
    public   Text[] bestTimeText;
    public  Image[] flagImg;
    public Sprite[] flags;
    int playerSkip;
    /// <summary>
    /// Parallel championship arrays with racersTotalTime and finish_L_Counter, kept index-aligned
    /// through the sort.
    /// </summary>
    public   float[] TotalTime;
    int[] finish_L_Counter;
    public   string[] racersTotalTime;
    public   GameObject winnerText;
    int winnerIndex;
    bool helpPos=false;
       void Start() {
		helpPos = false;
        startUpSettings();
		// The delay grows with the field size: 5 or fewer opponents wait 1.5 s, 6 to 8 wait 1.9 s,
		// and more wait 2.7 s.
		if(PlayerPrefs.GetInt("Opponents") <= 5){
			Invoke("showStart", 1.5f);
		}
        else if(PlayerPrefs.GetInt("Opponents") > 5 && PlayerPrefs.GetInt("Opponents") <= 8){
			Invoke("showStart", 1.9f);
		}
		else{
            Invoke("showStart", 2.7f);
		}		
    }

    void showStart(){
        startBtn.SetActive(true);
    }

    /// <summary>
    /// Reads each racer's saved championship total and finish-line count, sorts them, and shows the
    /// winner only on championship track 4 once the race is complete.
    /// </summary>
    void TotalChampTime(){
        // TotalTime is created with length 12 in startUpSettings, so allRaceBikes needs at least
        // 12 entries here.
        for(int i=0;i < TotalTime.Length;i++){
            racersTotalTime[i]= PosCalculator.instance.allRaceBikes[i].name;
            TotalTime[i]=PlayerPrefs.GetFloat(PosCalculator.instance.allRaceBikes[i].name+"totalTime");
            finish_L_Counter[i]=PlayerPrefs.GetInt(PosCalculator.instance.allRaceBikes[i].name+"Fnsh_Lin_Crsdd");
        }
        // Bubble sort into descending total time, swapping names and finish-line counts alongside
        // so each stays paired with its time. The fastest totals end up at the highest indices.
        for (int write = TotalTime.Length - 1; write >= 0; write-- ){
            for (int sort = 1; sort <= write; sort++ ){
                if (TotalTime[sort - 1] < TotalTime[sort] ){
                    float swapTime= TotalTime [sort - 1];
                    string swapName= racersTotalTime [sort - 1];
                    int swapCrossings= finish_L_Counter [sort - 1];
                    TotalTime [sort - 1] = TotalTime [sort] ;
                    racersTotalTime[sort - 1] = racersTotalTime [sort] ;
                    finish_L_Counter[sort - 1] = finish_L_Counter [sort] ;
                    TotalTime [sort] = swapTime;
                    racersTotalTime[sort]=swapName;
                    finish_L_Counter[sort]=swapCrossings;
                }
            }
        }

        // Scans from the fastest end for the first racer with a nonzero total and more than 4
        // finish-line crossings. Setting k to -1 ends the loop. If no racer qualifies, winnerIndex
        // keeps its earlier value, which starts at 0.
        for(int k=TotalTime.Length-1;k >= 0;k--){
            if(TotalTime[k]!=0 && finish_L_Counter[k] > 4){
                winnerIndex=k;
                k= -1;
            }
        }
		if(PlayerPrefs.GetString("ModeSel")=="ChampionShip" && PlayerPrefs.GetInt("champTrackNo")==4 && GameController.instance.isComplete){
           winnerText.SetActive(true);
           winnerText.transform.GetChild(0).GetComponent<Text>().text = "ChampionShip \nEnded. \nWinner is \n "+ racersTotalTime[winnerIndex];
		}
		else{
           winnerText.SetActive(false);
		}
    }
    void OnEnable(){
        startUpSettings();
    }
    void startUpSettings() {
		if(PlayerPrefs.GetString("ModeSel")=="KnockOut"){
			knockOutinitRaceBikers ();			
		}
		else{
			OtherinitRaceBikers();
			if(PlayerPrefs.GetString("ModeSel")=="ChampionShip"){
				// Arrays are rebuilt on every refresh, so values left from the previous sort never
				// carry over.
				TotalTime=new float[12];
				racersTotalTime=new string[12];
				finish_L_Counter=new int[12];
                TotalChampTime();
			}
		}
        // Each pass schedules the next one 0.5 s later, so the panel keeps tracking changing
        // PlayerPrefs and positions.
        Invoke("startUpSettings", 0.5f);
        if(GameController.instance.isComplete){
           // Stops position updates once the race is complete, which freezes the order shown.
           posCalc.GetComponent<PosCalculator>().enabled=false;
        }
    }

    void OnDisable() {

    }

void OtherinitRaceBikers() {
    for (int i = 0; i < totalRacers.Length; i++) {            
        // Rows 0 through Opponents inclusive are shown, so 3 opponents show rows 0 to 3 (four
        // rows).
        if (PlayerPrefs.GetInt("Opponents") >= i) {
            totalRacers[i].SetActive(true);
            nameText[i].text= PosCalculator.instance.allRaceBikes[i].name;
            // The best-time key is the racer name, then the mode, then the current scene name.
            bestTimeText[i].text= showTime(PlayerPrefs.GetFloat(PosCalculator.instance.allRaceBikes[i].name+PlayerPrefs.GetString("ModeSel")+Application.loadedLevelName));
            flagPicker(i);
            flagImg[i].gameObject.SetActive(true);
        }
        else{
            totalRacers[i].SetActive(false);
            flagImg[i].gameObject.SetActive(false);
        }
    }
}

void knockOutinitRaceBikers() {
    for (int i = 0; i < totalRacers.Length; i++) {            
        if (PlayerPrefs.GetInt("Opponents") >= i) {
            totalRacers[i].SetActive(true);
            // A racer whose PlayerPrefs entry under its own name equals "KnockOut" is treated as
            // eliminated and gets the placeholder name and a red row.
            if(PlayerPrefs.GetString(PosCalculator.instance.allRaceBikes[i].name)!="KnockOut"){
               nameText[i].text= PosCalculator.instance.allRaceBikes[i].name;
                }
                else{
               nameText[i].text="[淘汰]";
               totalRacers[i].GetComponent<Image>().color=Color.red;
           }
           bestTimeText[i].text= showTime(PlayerPrefs.GetFloat(PosCalculator.instance.allRaceBikes[i].name+PlayerPrefs.GetString("ModeSel")+Application.loadedLevelName));
           flagPicker(i);
           flagImg[i].gameObject.SetActive(true);
        }
        else{
            totalRacers[i].SetActive(false);
            flagImg[i].gameObject.SetActive(false);
        }
    }
    // The row at index Opponents, the last one shown, is marked eliminated. The loop above has
    // already drawn it, so on this pass its name reads the stored "KnockOut" value, and later
    // refreshes show the placeholder instead.
    if(GameController.instance.isComplete && PlayerPrefs.GetString("ModeSel")=="KnockOut"){
       PlayerPrefs.SetString(PosCalculator.instance.allRaceBikes[PlayerPrefs.GetInt("Opponents")].name,"KnockOut");
       nameText[PlayerPrefs.GetInt("Opponents")].text=PlayerPrefs.GetString(PosCalculator.instance.allRaceBikes[PlayerPrefs.GetInt("Opponents")].name);
       totalRacers[PlayerPrefs.GetInt("Opponents")].GetComponent<Image>().color=Color.red;
       PlayerPrefs.SetInt("knockOutNo",1);
    }
}

void flagPicker(int j){
// Picks a flag sprite by exact racer name, and any unmatched name falls back to flags[8], so flags
// needs at least 12 sprites.
if(PosCalculator.instance.allRaceBikes[j].name=="阿北"){ flagImg[j].overrideSprite=flags[0];}
else if(PosCalculator.instance.allRaceBikes[j].name=="阿南"){ flagImg[j].overrideSprite=flags[1];}
else if(PosCalculator.instance.allRaceBikes[j].name=="明川"){ flagImg[j].overrideSprite=flags[2];}
else if(PosCalculator.instance.allRaceBikes[j].name=="岚"){ flagImg[j].overrideSprite=flags[3];}
else if(PosCalculator.instance.allRaceBikes[j].name=="志远"){ flagImg[j].overrideSprite=flags[4];}
else if(PosCalculator.instance.allRaceBikes[j].name=="乐乐"){ flagImg[j].overrideSprite=flags[5];}
else if(PosCalculator.instance.allRaceBikes[j].name=="晴川"){ flagImg[j].overrideSprite=flags[6];}
else if(PosCalculator.instance.allRaceBikes[j].name=="路人甲"){ flagImg[j].overrideSprite=flags[7];}
else if(PosCalculator.instance.allRaceBikes[j].name=="炮兵乙"){ flagImg[j].overrideSprite=flags[10];}   
else if(PosCalculator.instance.allRaceBikes[j].name=="流氓丙"){ flagImg[j].overrideSprite=flags[9];} 
else if(PosCalculator.instance.allRaceBikes[j].name=="土匪丁"){ flagImg[j].overrideSprite=flags[11];}  
else { flagImg[j].overrideSprite=flags[8];}
}

    /// <summary>
    /// Start button handler. After a finished race it closes the dialog as a pass or a fail
    /// according to mode and clears isComplete; otherwise it starts the countdown. The panel hides
    /// itself in both cases.
    /// </summary>
    public void startBtnFtn() {
       if(GameController.instance.isComplete){
           if(PlayerPrefs.GetString("ModeSel")=="KnockOut"){
              // The player counts as failed if their stored name key was marked "KnockOut" by
              // knockOutinitRaceBikers.
              if(PlayerPrefs.GetString(PlayerPrefs.GetString("playerNamee"))=="KnockOut"){ GameController.instance.closeStatsDlgForFail();}
              else{GameController.instance.closeStatsDlg();}
           }
		   else if(PlayerPrefs.GetString("ModeSel")=="ChampionShip"){
              GameController.instance.closeStatsDlg();
		   }
           else if(PlayerPrefs.GetString("ModeSel")=="Quick Race"){
              GameController.instance.GameStopFtn();
              // In a quick race, a finishing position of 3 or better counts as a pass.
              if(PosCalculator.playerPos<=3){ GameController.instance.closeStatsDlg();}
              else{GameController.instance.closeStatsDlgForFail();}
           }            
           GameController.instance.isComplete=false;
       }
         else{
            GameController.instance.StartCount();
          }
        gameObject.SetActive(false);
    }

    string showTime(float timer){    
        System.TimeSpan t =System.TimeSpan.FromSeconds(timer);
       // Only the minute and second parts are printed, so hours drop out: 125.7 s gives 02:05, and
       // 3725 s gives 02:05 as well.
       return string.Format("{0:D2}:{1:D2}", t.Minutes, t.Seconds);
   }
    void Update() {

    }

    }
