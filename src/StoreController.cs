/*
 * A costume store screen that shows a biker and bike texture pair with stat labels, and steps
 * through pairs with next and previous buttons. Start restores only the bike index from the
 * PlayerPrefs key BikeCostume, and the biker index starts at 0. Each step moves both indices
 * together. updateCostume then applies both textures, saves the bike index and rewrites the stat
 * texts, which are derived from the biker index alone.
 */
using UnityEngine;
using UnityEngine.UI;

public class StoreController : MonoBehaviour {



    public Texture[] bikeText, bikerText;
    public Renderer bikeRend, bikerRend;

    /// <summary>
    /// The biker index wraps over 0 to 9 and the bike index over 0 to 4, so bikerText needs at
    /// least ten entries and bikeText at least five.
    /// </summary>
    int bikeTextNo, bikerTextNo;

    public Text textBikePower,Brakingtext,TurningText,FuelTanktext,EngineOiltext;
// Use this for initialization
void Start () {
        bikeTextNo = PlayerPrefs.GetInt("BikeCostume");
        updateCostume();

    }

	// Update is called once per frame
	void Update () {
	
	}
    //button handlers
    public void GotoModeSel()
    {
        Application.LoadLevel("Selection");
        if (GameMusicSetter.instance != null)
        {
            GameMusicSetter.instance.buttonClickYes();
        }
    }
    public void updateCostume()
    {
        bikerRend.material.mainTexture = bikerText[bikerTextNo];
        bikeRend.material.mainTexture = bikeText[bikeTextNo];
        PlayerPrefs.SetInt("BikeCostume", bikeTextNo);
        // Stats scale with biker index plus one: index 2 gives 750 cc, 12, 15, 24 and 18 percent.
        textBikePower.text = ((1 + bikerTextNo) * 250).ToString() +" cc";
        Brakingtext.text = ((1 + bikerTextNo) * 4).ToString()+" %";
        TurningText.text= ((1 + bikerTextNo) * 5).ToString() + " %";
        FuelTanktext.text = ((1 + bikerTextNo) * 8).ToString() + " %";
        EngineOiltext.text= ((1 + bikerTextNo) * 6).ToString() + " %";
    }
    public void nextBikeTex()
    {

        if (bikerTextNo < 9)
        {
            bikerTextNo++;
        }
        else
        {
            bikerTextNo = 0;
        }

        if (bikeTextNo < 4)
        {
            bikeTextNo++;
        }
        else
        {
            bikeTextNo = 0;
        }
        updateCostume();
    }
    public void PrevBikeTex()
    {
        if (bikerTextNo > 0)
        {
            bikerTextNo--;
        }
        else
        {
            bikerTextNo = 9;
        }
        if (bikeTextNo > 0)
        {
            bikeTextNo--;
        }
        else
        {
            bikeTextNo = 4;
        }
        updateCostume();
    }
}
