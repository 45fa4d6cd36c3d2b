/*
 * Builds each scene in code: Table maps a scene name to a builder that Host.Open runs after
 * clearing the old scene. Awake is sent only after the builder returns, so every inspector value
 * set here is in place by then. New registers each object in Host.Objects, and that creation order
 * is the order Host visits behaviours each frame. "Lobby" shares the menu builder, and an unknown
 * name throws KeyNotFoundException from the dictionary.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// What the scene files would hold: the objects, their components and inspector values, laid out
/// for a 640x960 screen. The menus' art is blank: textures named by what they would show.
/// </summary>
public static class Scenes
{
	public static readonly Dictionary<string, Action> Table = new Dictionary<string, Action>
	{
		{ "loading", () => New("Loading").AddComponent<loading>() },
		{ "MenuScene", MenuScene },
		{ "Lobby", MenuScene },
		{ "CoinStore", CoinStore },
		{ "GameScene", GameScene },
	};

	/// <summary>
	/// Children are added to Host.Objects too, so Host visits them and Show lists them like any
	/// other object.
	/// </summary>
	private static GameObject New(string name, Transform parent = null, Vector3 position = new Vector3())
	{
		GameObject gameObject = new GameObject(name);
		gameObject.transform.position = position;
		if (parent != null)
			gameObject.transform.parent = parent;
		Host.Objects.Add(gameObject);
		return gameObject;
	}

	/// <summary>
	/// A blank texture known only by its name, which Show prints for a GUITexture.
	/// </summary>
	private static Texture2D Art(string name)
	{
		return new Texture2D { name = name };
	}

	private static MenuScreen Menu(string name, string title)
	{
		MenuScreen menu = New(name).AddComponent<MenuScreen>();
		menu.title = title;
		return menu;
	}

	private static void MenuScene()
	{
		// One instance of each skin is shared by FontsController and both store controllers, so a
		// change made to one shows in every menu that uses it.
		GUISkin menuSkin = new GUISkin(), optionsSkin = new GUISkin(), inGameSkin = new GUISkin { label = new GUIStyle { fontSize = 30 } };
		GUIStyle banner = new GUIStyle { normal = { background = Art("banner") } };

		GameObject scene = New("SelectModeSceneController");
		SelectModeSceneController select = scene.AddComponent<SelectModeSceneController>();
		scene.AddComponent<StatsController>();
		scene.AddComponent<SoomlaInitialize>();
		FontsController fonts = scene.AddComponent<FontsController>();
		fonts.menuSkin = menuSkin;
		fonts.inGameMenuSkin = inGameSkin;
		fonts.optionsMenuSkin = optionsSkin;
		scene.AddComponent<AudioSource>();
		scene.AddComponent<AudioController>().buttonClick = new AudioClip { name = "click" };

		// Each menu starts as an active object; SelectModeSceneController.Start then calls
		// SetUiType, which leaves only the main menu active.
		select.mainMenu = Menu("MainMenu", "Main Menu");
		select.locationMenu = Menu("LocationMenu", "Locations");
		select.optionsMenu = Menu("OptionsMenu", "Options");
		select.statsMenu = Menu("StatsMenu", "Stats");

		select.storeMenu = Menu("StoreMenu", "Store");
		// The controller shares the store screen's object, so SetUiType showing or hiding that
		// screen also turns the controller's messages on or off.
		StoreMenuController store = select.storeMenu.gameObject.AddComponent<StoreMenuController>();
		store.menuSkin = menuSkin;
		store.inGameSkin = inGameSkin;
		store.optionsSkin = optionsSkin;
		store.bottlesIconRect = new Rect(30, 110, 70, 70);
		store.bottlesRect = new Rect(110, 110, 260, 70);
		store.getBottlesButtonRect = new Rect(400, 115, 220, 60);
		// Back and banner sit below the scroll view, which by MenuScreen's default rect ends at y
		// 840.
		store.backButtonRect = new Rect(20, 870, 150, 70);
		store.bannerRect = new Rect(190, 860, 430, 80);
		store.customGUIStyle = banner;
		store.labelsRect = new Rect(20, 0, 400, 40);
		store.labelsTopPadding = 10;
		store.labelsBottomPadding = 10;
		store.buttonsPadding = 10;
		// A row is 130 high, or 190 once checked. MenuScreen places the next row below the checked
		// or unchecked background height, so checking a row pushes the rows under it down by 60.
		store.buttonsInfo = StoreRow(130, new Rect(140, 50, 330, 70));
		store.buttonsCheckedInfo = StoreRow(190, new Rect(140, 90, 330, 90));
		store.buttonBackground = Art("row");
		store.bottleIcon = Art("gem");
		store.levelIconOn = Art("level-on");
		store.levelIconOff = Art("level-off");

		select.bottlesMenu = Menu("BottlesMenu", "Chips");
		BottlesMenuController bottles = select.bottlesMenu.gameObject.AddComponent<BottlesMenuController>();
		bottles.menuSkin = menuSkin;
		bottles.optionsSkin = optionsSkin;
		bottles.inGameSkin = inGameSkin;
		bottles.buttonBackground = Art("row");
		bottles.backButtonRect = new Rect(20, 870, 150, 70);
		bottles.bannerRect = new Rect(190, 860, 430, 80);
		bottles.customGUIStyle = banner;
		bottles.buttonsInfo = new BottlesMenuController.BottlesButtonInfo
		{
			backgroundRect = new Rect(20, 0, 600, 100),
			nameRect = new Rect(40, 5, 320, 45),
			iconRect = new Rect(30, 10, 80, 80),
			iconPadding = new Rect(0, 0, 10, 0),
			bottlesRect = new Rect(360, 5, 240, 45),
			priceRect = new Rect(360, 50, 240, 45),
			buyButtonRect = new Rect(170, 55, 110, 40),
		};
	}

	private static StoreMenuController.StoreButtonInfo StoreRow(float height, Rect descriptionRect)
	{
		return new StoreMenuController.StoreButtonInfo
		{
			backgroundRect = new Rect(20, 0, 600, height),
			iconRect = new Rect(30, 15, 100, 100),
			nameRect = new Rect(140, 5, 300, 40),
			bottlesRect = new Rect(330, 5, 200, 40),
			bottleIconRect = new Rect(535, 8, 35, 35),
			levelIconRect = new Rect(140, 50, 30, 30),
			levelIconPaddingX = 35,
			buyButtonRect = new Rect(480, 70, 120, 50),
			descriptionRect = descriptionRect,
		};
	}

	private static void CoinStore()
	{
		GameObject scene = New("CoinStore");
		scene.AddComponent<BuyCoin>();
		scene.AddComponent<StatsController>();
		scene.AddComponent<SoomlaInitialize>();
	}

	private static void GameScene()
	{
		GameObject scene = New("GameController");
		scene.AddComponent<GameController>();
		scene.AddComponent<TerrainController>();
		scene.AddComponent<ObstaclesController>().tutorialObstaclePositions = new[] { 40, 70, 100, 130, 160, 190, 220, 250, 280, 310 };
		scene.AddComponent<FontsController>();

		// Runner is created before the pick-ups, so each frame it moves and updates PlayerPosition
		// before their Update measures the distance. At 60 per second and 1/30 s a frame it
		// advances 2 a frame from z 0, and reaches the magnet at z 100 on about the 50th frame.
		New("Runner").AddComponent<PersonController>();
		New("Magnet", null, new Vector3(0, 0, 100)).AddComponent<PowerUp>().type = PowerUp.PowerUpType.GoldenStaff;
		New("WineBottle", null, new Vector3(3, 0, 160)).AddComponent<WineController>();
		New("WineBottleAside", null, new Vector3(20, 0, 160)).AddComponent<WineController>();
		New("WineBottleFar", null, new Vector3(3, 0, 800)).AddComponent<WineController>();
		// The road has 340 parts of 10, so the last covers z 3390 to 3400. The wall at 3395 stands
		// in that part, where the runner stops on reaching z 3390.
		New("Wall", null, new Vector3(0, 0, 3395)).AddComponent<Wall>();

		Tutorial tutorial = New("Tutorial").AddComponent<Tutorial>();
		tutorial.tutorialText = Picture("TutorialText");
		tutorial.tutorialArrow = Picture("TutorialArrow");

		GameObject ui = New("UIController");
		ui.AddComponent<UIController>();
		// Hidden at once, so Host skips their frames; Open still sends them Awake, since it does
		// not check activeSelf.
		New("DeathScreen", ui.transform).AddComponent<MenuScreen>().gameObject.SetActive(false);
		New("Pause", ui.transform).AddComponent<MenuScreen>().gameObject.SetActive(false);
		Transform inGame = New("InGame", ui.transform).transform;
		New("ScoreText", inGame).AddComponent<GUIText>();
		New("MultiplierText", inGame).AddComponent<GUIText>();
	}

	/// <summary>
	/// A GUITexture, invisible until a script fades it in.
	/// </summary>
	private static Transform Picture(string name)
	{
		GameObject gameObject = New(name);
		gameObject.AddComponent<GUITexture>().color = new Color(0.5f, 0.5f, 0.5f, 0f);
		return gameObject.transform;
	}
}
