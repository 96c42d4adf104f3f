using System;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The game's scenes, built in code as the engine would load them from their scene files. Art is
/// blank placeholders named after their slot.
/// </summary>
public static class Scenes
{
	public static readonly string[] raceScenes = { "GamePlay", "GamePlay 1", "GamePlay 2", "GamePlay 3", "GamePlay 4" };

	/// <summary>The eleven riders that bikersStandings.flagPicker knows; the player's bike comes first.</summary>
	public static readonly string[] riders = { "阿北", "阿南", "明川", "岚", "志远", "乐乐", "晴川", "路人甲", "炮兵乙", "流氓丙", "土匪丁" };

	public static void Register()
	{
		Engine.Register("splash", Splash);
		Engine.Register("MainMenu", () => Menu(false));
		Engine.Register("Selection", () => Menu(true));
		Engine.Register("store", Store);
		// All five race scenes share one builder, so they differ only in their scene name.
		foreach (string scene in raceScenes)
			Engine.Register(scene, Race);
	}

	public static void Splash()
	{
		new GameObject("splash").AddComponent<splashManager>();
		GameMusicSetter sound = new GameObject("GameMusicSetter").AddComponent<GameMusicSetter>();
		// Wire gives musicSource and clickSource their own AudioSource child objects, and gives
		// yesClip and noClip blank clips named after the fields; the music clip is then replaced,
		// so Play prints "music".
		Wire(sound);
		sound.musicSource.loop = true;
		sound.musicSource.clip = new AudioClip { name = "music" };
	}

	/// <summary>The menu scene; "Selection" is the same scene saved with the bike garage open.</summary>
	public static void Menu(bool bikeGarage)
	{
		// The handler is wired first because the menu, track setup and garage components below are
		// added to the panel objects Wire makes for it.
		mainSceneHandler handler = new GameObject("Canvas").AddComponent<mainSceneHandler>();
		Wire(handler);

		MainMenu menu = handler.mainMenu.AddComponent<MainMenu>();
		menu.tips = new[] { "Tip: lean into the corners.", "Tip: upgrade your brakes before a championship.", "Tip: a knockout drops the last rider each race." };
		// Only soundBars and musicBars get arrays, ten slots each; any other array field of
		// MainMenu stays null.
		Wire(menu, ("soundBars", 10), ("musicBars", 10));
		Hide(menu.quitPanel, menu.controlPanel, menu.profilePanel, menu.soundPanel, menu.morePanel);
		LoginInfo login = handler.mainMenu.AddComponent<LoginInfo>();
		// Setting loginDlg before Wire makes Wire skip it, so the login dialog is the menu's
		// profile panel itself, not a new child.
		login.loginDlg = menu.profilePanel;
		Wire(login);

		LodTrackSel setup = handler.lodtracksPanel.AddComponent<LodTrackSel>();
		Wire(setup);
		foreach (GameObject button in new[] { setup.laps_plus, setup.laps_minus })
			MakeButton(button, setup.LapsPanel);
		foreach (GameObject button in new[] { setup.opp_plus, setup.opp_minus })
			MakeButton(button, setup.OppPanel);
		// Each glow moves under a new button named without "Selct" (easySelct under easy), and
		// that button sits in diffPanel.
		foreach (GameObject glow in new[] { setup.easySelct, setup.mediumSelct, setup.hardSelct })
			glow.transform.SetParent(MakeButton(new GameObject(glow.name.Replace("Selct", "")), setup.diffPanel).transform);
		// Only the first track stays visible.
		Hide(setup.track2, setup.track3, setup.track4, setup.track5, setup.trackPrev);

		playerSelection rider = handler.garagePlayer.AddComponent<playerSelection>();
		// Wire leaves value-type fields alone because their boxed value is never null, so the
		// prices must be set here.
		rider.redTextPrice = 1500;
		rider.blackTextPrice = 2000;
		rider.BlueTextPrice = 2500;
		rider.GreyTExtPrice = 3000;
		Wire(rider, ("bikerText", 10));
		Hide(rider.videoErrorPanel, rider.bikerUpgrade, rider.loading, rider.redPop, rider.blackPop, rider.bundlePanel, rider.bluePop, rider.greyPop, rider.inappDlg);

		BikeSelection bike = handler.garageBike.AddComponent<BikeSelection>();
		bike.redTextPrice = 1500;
		bike.blackTextPrice = 2000;
		bike.BlueTextPrice = 2500;
		bike.GreyTExtPrice = 3000;
		Wire(bike, ("bikeText", 5));
		bike.bike.AddComponent<rotateBike>();
		Hide(bike.videoErrorPanel, bike.loading, bike.bikeUpgrades, bike.redPop, bike.blackPop, bike.bundlePanel, bike.bluePop, bike.greyPop, bike.inappDlg);

		// bikeGarage decides which part starts hidden: Selection hides the main menu and MainMenu
		// hides the bike garage.
		Hide(handler.lodtracksPanel, handler.garagePlayer, handler.askPanel, bikeGarage ? handler.mainMenu : handler.garageBike);
		handler.garageObjs.SetActive(bikeGarage);
		handler.backImg.enabled = !bikeGarage;
	}

	public static void Store()
	{
		Wire(new GameObject("store").AddComponent<StoreController>(), ("bikeText", 5), ("bikerText", 10));
	}

	/// <summary>A race scene before the start: the racers on the grid and the standings panel showing.</summary>
	public static void Race()
	{
		GameController controller = new GameObject("GameController").AddComponent<GameController>();
		Wire(controller);
		Hide(controller.countDown, controller.completeDlg, controller.failDlg);

		PosCalculator positions = new GameObject("PosCalculator").AddComponent<PosCalculator>();
		// The player comes first so that PosCalculator.Awake finds it at index 0. Each racer sits
		// 2 units further back (z = 0, -2, … -22), so the starting order is the array order.
		positions.allRaceBikes = new[] { "player" }.Concat(riders).Select((racer, i) =>
		{
			GameObject bike = Child(racer, positions.transform);
			bike.transform.position = new Vector3(0, 0, -2 * i);
			return bike;
		}).ToArray();

		bikersStandings standings = new GameObject("statsPanel").AddComponent<bikersStandings>();
		standings.posCalc = positions.gameObject;
		// Twelve rows, one for each racer: the player plus the eleven riders.
		standings.totalRacers = new GameObject[12];
		standings.nameText = new Text[12];
		standings.bestTimeText = new Text[12];
		for (int i = 0; i < 12; i++)
		{
			GameObject row = Child("row" + (i + 1), standings.transform);
			row.AddComponent<Image>();
			standings.totalRacers[i] = row;
			standings.nameText[i] = Child("name", row.transform).AddComponent<Text>();
			standings.bestTimeText[i] = Child("time", row.transform).AddComponent<Text>();
		}
		// Wire runs after the rows exist, so totalRacers, nameText and bestTimeText are already
		// set and skipped; only flagImg and flags get arrays of 12.
		Wire(standings, ("flagImg", 12), ("flags", 12));
		Child("Text", standings.winnerText.transform).AddComponent<Text>();
		Hide(standings.startBtn, standings.winnerText);

		Wire(new GameObject("playerCostume").AddComponent<playerCostume>(), ("bikeText", 5), ("bikerText", 10));
	}

	/// <summary>
	/// Fills each empty public reference field as the scene would assign it: an object named after
	/// the field under the component's object (a Text or Image on its own object under a parent
	/// named after the field), a blank asset, and arrays of the given sizes.
	/// </summary>
	public static void Wire(Component component, params (string field, int size)[] arrays)
	{
		// DeclaredOnly limits filling to fields the component's own class declares; inherited
		// fields are not filled.
		foreach (FieldInfo field in component.GetType().GetFields(BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly))
		{
			if (field.GetValue(component) != null)
				continue;
			Type type = field.FieldType;
			if (!type.IsArray)
			{
				object made = Make(type, field.Name, component.transform);
				// Make returns null for types it does not build, such as string, and the field
				// then stays empty.
				if (made != null)
					field.SetValue(component, made);
				continue;
			}
			// A field not named in arrays yields the default tuple, whose size is 0, so that array
			// stays null.
			int size = arrays.FirstOrDefault(a => a.field == field.Name).size;
			if (size == 0)
				continue;
			Array items = Array.CreateInstance(type.GetElementType(), size);
			for (int i = 0; i < size; i++)
				items.SetValue(Make(type.GetElementType(), $"{field.Name}[{i}]", component.transform), i);
			field.SetValue(component, items);
		}
	}

	static object Make(Type type, string name, Transform parent)
	{
		if (type == typeof(GameObject))
			return Child(name, parent);
		if (type == typeof(Texture) || type == typeof(Sprite) || type == typeof(AudioClip))
		{
			var asset = (UnityEngine.Object)Activator.CreateInstance(type);
			asset.name = name;
			return asset;
		}
		// A Text or Image goes one level deeper: a field called title becomes an object title
		// holding a child named Text that carries the component.
		if (type == typeof(Text) || type == typeof(Image))
			return Add(Child(type.Name, Child(name, parent).transform), type);
		if (typeof(Component).IsAssignableFrom(type))
			return Add(Child(name, parent), type);
		return null;
	}

	/// <summary>
	/// AddComponent is generic with a new() constraint, so a type known only at run time is added
	/// through reflection.
	/// </summary>
	static Component Add(GameObject go, Type type) =>
		(Component)typeof(GameObject).GetMethod(nameof(GameObject.AddComponent)).MakeGenericMethod(type).Invoke(go, null);

	static GameObject Child(string name, Transform parent)
	{
		var child = new GameObject(name);
		child.transform.SetParent(parent);
		return child;
	}

	static GameObject MakeButton(GameObject go, GameObject panel)
	{
		// MakeButton reparents an existing object instead of creating one.
		go.transform.SetParent(panel.transform);
		go.AddComponent<Button>();
		return go;
	}

	static void Hide(params GameObject[] objects)
	{
		// During a build, SetActive reports no change to Engine, so hidden objects are not woken
		// when the scene loads.
		foreach (GameObject go in objects)
			go.SetActive(false);
	}
}
