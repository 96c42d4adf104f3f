/*
 * Switches the main scene between its screens: menu, ask panel, bike garage, player garage and
 * track list. Each switch turns one panel on and the rest off, and also sets the garage objects
 * and backdrop. Static flags set before the scene loads choose a starting screen; Start applies
 * them and then clears them. Update turns purchase flags written by inAppPurchases into cash.
 */
using UnityEngine;
using UnityEngine.UI;

public class mainSceneHandler : MonoBehaviour
{
	public GameObject mainMenu;
	public GameObject garageBike;
	public GameObject garagePlayer;
	public GameObject lodtracksPanel;
	public GameObject askPanel;
	public GameObject garageObjs;
	public Image backImg;
	public static mainSceneHandler instance;

	/// <summary>
	/// Static, so values set before this scene loads are still there when Start reads them. If both
	/// flags are set, the player garage wins because it is applied second.
	/// </summary>
	public static bool isLodtracksShow;
	public static bool fromGarage;

	void Start()
	{

		instance = this;

		if(isLodtracksShow)
		{
			activeLodtracks();
			isLodtracksShow = false;
		}

		if(fromGarage)
		{
			activeGaragePlayer();
			fromGarage = false;
		}
	}

	/// <summary>
	/// Each bundle flag is cleared before its cash is added, so one purchase pays once. Example:
	/// TotalCash 200 with CashBundle_2 at 1 becomes 3200.
	/// </summary>
	void Update()
	{
		/* For Cash Money Consumable*/
		if(PlayerPrefs.GetInt("CashBundle_1") == 1)
		{
			PlayerPrefs.SetInt("CashBundle_1", 0);
			PlayerPrefs.SetInt("TotalCash", PlayerPrefs.GetInt("TotalCash") + 1000);
		}

		if(PlayerPrefs.GetInt("CashBundle_2") == 1)
		{
			PlayerPrefs.SetInt("CashBundle_2", 0);
			PlayerPrefs.SetInt("TotalCash", PlayerPrefs.GetInt("TotalCash") + 3000);
		}

		if(PlayerPrefs.GetInt("CashBundle_3") == 1)
		{
			PlayerPrefs.SetInt("CashBundle_3", 0);
			PlayerPrefs.SetInt("TotalCash", PlayerPrefs.GetInt("TotalCash") + 5000);
		}
	}
		
	public void ad1()
	{
		Application.OpenURL("https://play.google.com/store/apps/details?id=com.example.app1");
	}
	public void ad2()
	{
		Application.OpenURL("https://play.google.com/store/apps/details?id=com.example.app2");
	}
	public void ad3()
	{
		Application.OpenURL("https://play.google.com/store/apps/details?id=com.example.app3");
	}

	/// <summary>
	/// The backdrop is shown on non-garage screens and hidden on the garage ones, which show
	/// garageObjs in its place.
	/// </summary>
	public void activeAskPanel()
	{
		askPanel.SetActive(true);
		mainMenu.SetActive(false);
		garageBike.SetActive(false);
		garagePlayer.SetActive(false);
		lodtracksPanel.SetActive(false);
		garageObjs.SetActive(false);
		backImg.enabled = true;
	}

	public void activeMenu()
	{
		askPanel.SetActive(false);
		mainMenu.SetActive(true);
		garageBike.SetActive(false);
		garagePlayer.SetActive(false);
		lodtracksPanel.SetActive(false);
		garageObjs.SetActive(false);
		backImg.enabled = true;
	}

	public void activeGarageBike()
	{
		askPanel.SetActive(false);
		mainMenu.SetActive(false);
		garageBike.SetActive(true);
		garagePlayer.SetActive(false);
		lodtracksPanel.SetActive(false);
		garageObjs.SetActive(true);
		backImg.enabled = false;
		
	}

	public void activeGaragePlayer()
	{
		askPanel.SetActive(false);
		mainMenu.SetActive(false);
		garageBike.SetActive(false);
		garagePlayer.SetActive(true);
		lodtracksPanel.SetActive(false);
		garageObjs.SetActive(true);
		backImg.enabled = false;
	}

	public void activeLodtracks()
	{
		askPanel.SetActive(false);
		mainMenu.SetActive(false);
		garageBike.SetActive(false);
		garagePlayer.SetActive(false);
		lodtracksPanel.SetActive(true);
		garageObjs.SetActive(false);
		backImg.enabled = true;
	}

	/// <summary>
	/// The product id also serves as the PlayerPrefs key; the success callback sets it to 1, and
	/// Update credits the three CashBundle ids from that flag.
	/// </summary>
	public void inAppPurchases(string str)
	{
		InAppStore.Buy(str, () => PlayerPrefs.SetInt(str, 1));
	}
}
