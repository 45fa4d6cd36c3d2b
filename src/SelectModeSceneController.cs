using UnityEngine;

/// <summary>
/// The menu scene: shows one of its menus at a time; the main menu leads to the store, the chip
/// store and the game.
/// </summary>
public class SelectModeSceneController : MonoBehaviour
{
	public enum UIType
	{
		MainMenu,
		LocationMenu,
		OptionsMenu,
		StatsMenu,
		StoreMenu,
		BottlesMenu
	}

	public static SelectModeSceneController Instance;

	public MenuScreen mainMenu;
	public MenuScreen locationMenu;
	public MenuScreen optionsMenu;
	public MenuScreen statsMenu;
	public MenuScreen storeMenu;
	public MenuScreen bottlesMenu;

	private UIType uiType;

	/// <summary>
	/// The menus in the order of UIType.
	/// </summary>
	private MenuScreen[] Menus
	{
		get { return new[] { mainMenu, locationMenu, optionsMenu, statsMenu, storeMenu, bottlesMenu }; }
	}

	public MenuScreen CurrentMenu
	{
		get { return Menus[(int)uiType]; }
	}

	void Awake()
	{
		Instance = this;
	}

	void Start()
	{
		mainMenu.OnScrollViewGUI += DisplayMainMenu;
		SetUiType(UIType.MainMenu);
	}

	/// <summary>
	/// Shows that menu and hides the others.
	/// </summary>
	public void SetUiType(UIType type)
	{
		uiType = type;
		MenuScreen[] menus = Menus;
		for (int i = 0; i < menus.Length; i++)
			menus[i].gameObject.SetActive(i == (int)type);
	}

	private void DisplayMainMenu(bool handleTap)
	{
		if (AudioController.ButtonSound(Tools.ScaledRect(170, 50, 300, 100), "Store") && handleTap)
			SetUiType(UIType.StoreMenu);
		if (AudioController.ButtonSound(Tools.ScaledRect(170, 200, 300, 100), "Chips") && handleTap)
			SetUiType(UIType.BottlesMenu);
		if (AudioController.ButtonSound(Tools.ScaledRect(170, 350, 300, 100), "Play") && handleTap)
			Application.LoadLevel("GameScene");
	}
}
