/*
 * Runs the store screen: it builds the list of buyable items, draws it inside the menu's scroll
 * view, and turns button clicks into purchases that are saved in PlayerPrefs. Start builds the
 * shared StoreButton.Instance list, gives every item the inspector's skins, fonts and textures,
 * and subscribes to each item's buy and select events. DisplayContent draws three item sections
 * one under another, and each item then draws itself in StoreButton.DisplayButton. Purchases spend
 * the in-game currency through StatsController, then write the item's level, price, bought flag or
 * chosen vehicle under keys made from the item Id and a postfix.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using Soomla.Store;

using Facebook;


public class StoreMenuController : MonoBehaviour
{
#region Constants

	/// <summary>
	/// Item Ids also serve as PlayerPrefs key prefixes: for example, HoverBoardButtonId plus
	/// IsBoughtPlayerPrefsPostfix gives the key "HoverBoardIsBought", which InitButtons also reads
	/// as a literal string, so the two must stay in step.
	/// </summary>
	public const string GoldenStaffButtonId = "GoldenStaff";
	public const string WormHoleButtonId = "WormHole";
	public const string WineBoosterButtonId = "WineBooster";
	public const string TigerClawButtonId = "TigerClaw";
	public const string TheFatDragonButtonId = "TheFatDragon";
	public const string HoverBoardButtonId = "HoverBoard";
	public const string StolenCapeButtonId = "StolenCape";
	public const string UFOFromPlutoButtonId = "UFOFromPluto";
	public const string SurvivalModeButtonId = "SurvivalMode";
	public const string LevelPlayerPrefsPostfix = "Level";
	public const string BottlesCountPlayerPrefsPostfix = "BottlesCount";
	public const string IsBoughtPlayerPrefsPostfix = "IsBought";
	/// <summary>
	/// PlayerPrefs key holding the chosen vehicle as the integer value of
	/// PersonController.PlayerVehicle.
	/// </summary>
	public const string PlayerVehicleKey = "PlayerVehicle";

	private const int UpgradeEverythingBottlesQuantity = 300000;
	
	/// <summary>
	/// Ограничение для числа улучшений бустеров (0 - не улучшен).
	/// </summary>
	public const int MaxPowerUpLevel = 5;

#endregion
	
#region Public members
	
	/// <summary>
	/// Скин для элементов меню.
	/// </summary>
	public GUISkin menuSkin;
	
	/// <summary>
	/// Скин для элементов управления в игровом процессе.
	/// </summary>
	public GUISkin inGameSkin;
	
	/// <summary>
	/// Скин для элементов управления (игровое меню).
	/// </summary>
	public GUISkin optionsSkin;

	public Font bottlesFont;
	public Font buttonNameFont;
	public Font descriptionFont;
	/// <summary>
	/// Screen rect for the total-bottles counter that OnGUI draws.
	/// </summary>
	public Rect bottlesRect;
	public Rect bottlesIconRect;
	public Rect getBottlesButtonRect;

	/// <summary>
	/// Screen rect for the Back button that returns to the main menu.
	/// </summary>
	public Rect backButtonRect;
	
	/// <summary>
	/// Расположение баннера с предложением по усовершенствованию.
	/// </summary>
	public Rect bannerRect;
	
	/// <summary>
	/// This rect and the two paddings below are passed unchanged into the ButtonsSeriesInfo that
	/// DisplayContent builds for each section.
	/// </summary>
	public Rect labelsRect;
	
	public StoreButtonInfo buttonsInfo;
	public StoreButtonInfo buttonsCheckedInfo;
	
	public float labelsTopPadding;
	public float labelsBottomPadding;

	/// <summary>
	/// Becomes the height of the buttonsPadding rect in ButtonsSeriesInfo; the other three sides
	/// stay zero.
	/// </summary>
	public float buttonsPadding;
	
	/// <summary>
	/// Текстура фона кнопки.
	/// </summary>
	public Texture2D buttonBackground;
	
	/// <summary>
	/// Текстура фона иконки кнопки.
	/// </summary>
	public Texture2D iconBackground;
	
	/// <summary>
	/// Текстура иконки бутылок.
	/// </summary>
	public Texture2D bottleIcon;
	
	/// <summary>
	/// Текстура обычной метки-индикатора уровня.
	/// </summary>
	public Texture2D levelIconOn;
	
	/// <summary>
	/// Текстура пустой метки-индикатора уровня.
	/// </summary>
	public Texture2D levelIconOff;
	
	/// <summary>
	/// Текстура баннера с предложением по усовершенствованию.
	/// </summary>
	public Texture2D bannerTexture;
	
	/// <summary>
	/// Style of the invisible button laid over bannerRect, whose click starts the in-app purchase.
	/// </summary>
	public GUIStyle customGUIStyle;
	
#endregion
	
#region Private members

	/// <summary>
	/// Price of the next power-up upgrade, indexed by the current level: level 0 costs 1000 and
	/// level 4 costs 15000. The array has MaxPowerUpLevel entries, so a button at level 5 has no
	/// entry and OnUpgradePowerUpButtonClicked marks it bought instead of reading a price.
	/// </summary>
	private static readonly int[] PowerUpUpgradePrices = new int[MaxPowerUpLevel] { 1000, 3000, 8000, 10000, 15000 };

#endregion

#region Public methods

	/// <summary>
	/// Returns whether the player owns a vehicle. Only HoverBoard, StolenCape and UFOFromPluto map
	/// to an Id; any other value, TheFatDragon included, counts as owned.
	/// </summary>
	public static bool IsVehicleBought(PersonController.PlayerVehicle vehicle)
	{
		string buttonId = null;
		switch (vehicle)
		{
			case PersonController.PlayerVehicle.HoverBoard:
				buttonId = StoreMenuController.HoverBoardButtonId;
				break;
			case PersonController.PlayerVehicle.StolenCape:
				buttonId = StoreMenuController.StolenCapeButtonId;
				break;
			case PersonController.PlayerVehicle.UFOFromPluto:
				buttonId = StoreMenuController.UFOFromPlutoButtonId;
				break;
		}
		
		if (buttonId == null)
		{
			return true;
		}
		
		// A missing key reads as 0, so an item is unowned until MarkItemAsBought writes 1.
		return PlayerPrefs.GetInt(buttonId + StoreMenuController.IsBoughtPlayerPrefsPostfix) != 0;
	}

#endregion

#region Private methods	
	/// <summary>
	/// StoreButton.InitButtons must run before the loop, because it creates StoreButton.Instance.
	/// Every call rebuilds the list from PlayerPrefs and subscribes the handlers again on the new
	/// objects.
	/// </summary>
	private void Start ()
	{
		// MenuScreen raises this event from inside its scroll view, so the item list scrolls while
		// the header controls in OnGUI stay fixed.
		GetComponent<MenuScreen>().OnScrollViewGUI += DisplayContent;
		
		StoreButton.InitButtons();
		
		foreach (StoreButton button in StoreButton.Instance.Buttons)
		{
			button.ButtonBackground = this.buttonBackground;
			button.MenuSkin = this.menuSkin;
			button.Info = this.buttonsInfo;
			button.CheckedInfo = this.buttonsCheckedInfo;
			button.OptionsSkin = this.optionsSkin;
			button.InGameSkin = this.inGameSkin;
			
			button.ButtonNameFont = this.buttonNameFont;
			button.DescriptionFont = this.descriptionFont;
			
			button.IconBackground = this.iconBackground;
			
			button.BottleIcon = this.bottleIcon;
			button.LevelIconOn = this.levelIconOn;
			button.LevelIconOff = this.levelIconOff;
				
			button.OnBuyButtonClicked += OnBuyButtonClicked;
			button.OnStoreItemSelected += OnStoreItemSelected;
		}
	}
	
	private void Update ()
	{
	}
	/// <summary>
	/// Called with this controller as the target of showRewardAds. The balance goes up by a fixed
	/// 1000 through RewardBottle; amt only appears in the log line.
	/// </summary>
	public void handleRewarded(int amt)
	{
		print("StoreCtrlr: Got  reward! amount = " + amt);
		StatsController.Instance.RewardBottle(1000);
		
		MenuScreen menuScreen = GetComponent<MenuScreen>();
		menuScreen.ShowDialog("Reward Gems", "congratulation, you have received 1000 reward gems.", MenuScreen.DialogInfo.DialogButtonsType.Ok, null, null, null);
	}
	/// <summary>
	/// IMGUI handler that draws the fixed header controls: the purchase banner, the total bottles
	/// with their icon, Free Gems and Back.
	/// </summary>
	private void OnGUI ()
	{
		// The banner is a textless button over bannerRect, so a tap anywhere on it starts the
		// upgrade-everything purchase.
		if (AudioController.ButtonSound(Tools.ScaleRect(this.bannerRect), string.Empty, this.customGUIStyle))
		{
			this.BuyBottles(IDs.UpgradeEverythingInAppPurchaseId);
		}

		GUI.skin = this.menuSkin;

		GUIStyle bottlesStyle = new GUIStyle
		{
			font = bottlesFont,
			fontSize = 60,
			alignment = TextAnchor.MiddleLeft,
			normal =
			{
				textColor = new Color(219.0f / 255, 141.0f / 255, 0)
			}
		};

		// "{0:N0}" adds the current culture's group separators, so 25000 shows as "25,000" under
		// an English culture.
		GUI.Label(Tools.ScaleRect(this.bottlesRect, false, false), string.Format("{0:N0}", StatsController.Instance.TotalBottles), bottlesStyle);

		GUIStyle bottleIconStyle = new GUIStyle
		{
			normal =
			{
				background = bottleIcon
			}
		};

		// Drawn as a button only to show the icon; its click result is ignored.
		AudioController.ButtonSound(Tools.ScaleRect(this.bottlesIconRect, false, false), string.Empty, bottleIconStyle);

		if (AudioController.ButtonSound(Tools.ScaleRect(this.getBottlesButtonRect), "Free Gems"))
		{
			// When no rewarded ad is ready, the tap does nothing and shows no message.
			if(AdmobAds.instance.isRewardReady())
				AdmobAds.instance.showRewardAds(this);
		}

		if (AudioController.ButtonSound(Tools.ScaleRect(this.backButtonRect, true, false), "Back"))
		{
			// Unchecks every item first, so expanded items start collapsed the next time the store
			// opens.
			StoreButton.Instance.UncheckAll();
			SelectModeSceneController.Instance.SetUiType(SelectModeSceneController.UIType.MainMenu);
		}
	}
	
	/// <summary>
	/// Отображение меню.
	/// </summary>
	/// <param name="handleTap">Be handled tap action.</param>
	private void DisplayContent (bool handleTap)
	{
		// offset collects the height that DisplayButtonsSeries returns for each section. Each
		// section starts a new GUI group at the scaled running total: for example, if the first
		// section returns 400, the second group starts at Tools.ScaleScalar(400). Every BeginGroup
		// must be matched by an EndGroup before the next group starts.
		float offset = 0;
		GUI.BeginGroup(new Rect(0, Tools.ScaleScalar(offset), Screen.width, Screen.height));
		MenuScreen.ButtonsSeriesInfo buttonSeriesInfo = new MenuScreen.ButtonsSeriesInfo
		{
			buttonsPadding = new Rect(0f, 0f, 0f, this.buttonsPadding),
			labelBottomPadding = this.labelsBottomPadding,
			labelTopPadding = this.labelsTopPadding,
			labelRect = this.labelsRect
		};
		
		// The order of Ids in each list sets the order in which the items are drawn in that
		// section.
		offset += GetComponent<MenuScreen>().DisplayButtonsSeries("Powerups", 
			StoreButton.Instance.GetButtonsById(new List<string>
		    {
				StoreMenuController.GoldenStaffButtonId,
				StoreMenuController.WormHoleButtonId,
				StoreMenuController.WineBoosterButtonId,
				StoreMenuController.TigerClawButtonId
			}),
			buttonSeriesInfo, handleTap);
		
		GUI.EndGroup();
		GUI.BeginGroup(new Rect(0, Tools.ScaleScalar(offset), Screen.width, Screen.height));
		
		offset += GetComponent<MenuScreen>().DisplayButtonsSeries("Vehicles & Lives",
			StoreButton.Instance.GetButtonsById(new List<string>
		    {
				StoreMenuController.TheFatDragonButtonId,
				StoreMenuController.HoverBoardButtonId, 
				StoreMenuController.StolenCapeButtonId,
				StoreMenuController.UFOFromPlutoButtonId
			}),
			buttonSeriesInfo, handleTap);
		
		GUI.EndGroup();
		GUI.BeginGroup(new Rect(0, Tools.ScaleScalar(offset), Screen.width, Screen.height));
		
		offset += GetComponent<MenuScreen>().DisplayButtonsSeries("Unlock Levels",
			StoreButton.Instance.GetButtonsById(new List<string>
		    {
				StoreMenuController.SurvivalModeButtonId
			}),
			buttonSeriesInfo, handleTap);
		
		GUI.EndGroup();
	}
	
	/// <summary>
	/// Raised by StoreButton.DisplayButton only for items that are not yet bought. It sends the
	/// click to the upgrade or purchase rule for the item's type.
	/// </summary>
	private void OnBuyButtonClicked (StoreButton button)
	{
		switch (button.ButtonType)
		{
			case StoreMenuButtonType.PowerUp:
				
				this.OnUpgradePowerUpButtonClicked(button);
				break;
			case StoreMenuButtonType.Vehicle:
				
				this.OnBuyVehicleButtonClicked(button);
				break;
			case StoreMenuButtonType.Location:
				
				this.OnBuyLocationButtonClicked(button);
				break;
			default:
				break;
		}
	}
	
	/// <summary>
	/// A level-0 power-up costs PowerUpUpgradePrices[0] = 1000. A paid upgrade moves it to level 1
	/// and sets the next price to PowerUpUpgradePrices[1] = 3000. Paying 15000 at level 4 brings it
	/// to level 5, where it is marked bought and its achievement is reported. At level 5 a click
	/// does nothing.
	/// </summary>
	private void OnUpgradePowerUpButtonClicked (StoreButton button)
	{
		if (button.Level < StoreMenuController.MaxPowerUpLevel)
		{
			Debug.Log ("Distract gems:" + button.BottlesCount);
			// TakeBottleLikeGameCoins returns whether the charge succeeded. Level, duration and
			// price change only on success; on failure a dialog opens.
			if(StatsController.TakeBottleLikeGameCoins(button.BottlesCount))
			{
				button.Level++;
				
				// The key is Id + "Level", for example "GoldenStaffLevel", which is the key
				// InitButtons reads back. Renaming an Id or the postfix would make saved progress
				// read as level 0.
				PlayerPrefs.SetInt(button.Id + StoreMenuController.LevelPlayerPrefsPostfix, 
				                   button.Level);
				// Applies the new level to the power-up's duration right away, not only at the
				// next launch.
				PowerUp.SetPowerUpDurationTimeForPowerUpType(button.PowerUpType,
				                                             button.Level);

				if (button.Level >= StoreMenuController.MaxPowerUpLevel) 
				{
					StoreMenuController.MarkItemAsBought(button);
					StoreMenuController.ReportButtonAchievement(button);
				}
				else
				{
					// button.Level is already the new level here, so this reads the price of the
					// next step. The price is saved because InitButtons loads it from
					// "<Id>BottlesCount" on startup.
					button.BottlesCount = StoreMenuController.PowerUpUpgradePrices[button.Level];
				
					PlayerPrefs.SetInt(button.Id + StoreMenuController.BottlesCountPlayerPrefsPostfix, 
				                   button.BottlesCount);
				}
			}
			else 
			{
				MenuScreen menuScreen = GetComponent<MenuScreen>();
				menuScreen.ShowDialog("Get Gems", "Sorry, you have too few football to purchase the item.", MenuScreen.DialogInfo.DialogButtonsType.Ok, null, null, null);
			}
		}
	}

	/// <summary>
	/// Items with a null AchievementId, TheFatDragon and SurvivalMode in the shown list, report
	/// nothing.
	/// </summary>
	private static void ReportButtonAchievement(StoreButton button)
	{
		if (button.AchievementId != null)
		{
			AchievementsController.ReportAchievement(button.AchievementId);
		}
	}

	/// <summary>
	/// A vehicle bought here also becomes the active vehicle at once, and its purchase achievement
	/// is reported.
	/// </summary>
	private void OnBuyVehicleButtonClicked (StoreButton button)
	{
		if (StatsController.TakeBottleLikeGameCoins(button.BottlesCount))
		{
			StoreMenuController.MarkItemAsBought(button);
			StoreMenuController.SelectPlayerVehicle(button);
			StoreMenuController.ReportButtonAchievement(button);
		}
		else 
		{
			MenuScreen menuScreen = GetComponent<MenuScreen>();
			menuScreen.ShowDialog("Get Gems", "Sorry, you have too few football to purchase the item.", MenuScreen.DialogInfo.DialogButtonsType.Ok, null, null, null);
		}
	}

	/// <summary>
	/// Locations are only marked bought; no achievement is reported for them.
	/// </summary>
	private void OnBuyLocationButtonClicked (StoreButton button)
	{
		if (StatsController.TakeBottleLikeGameCoins(button.BottlesCount))
		{
			StoreMenuController.MarkItemAsBought(button);
		}
		else 
		{
			MenuScreen menuScreen = GetComponent<MenuScreen>();
			menuScreen.ShowDialog("Get Gems", "Sorry, you have too few football to purchase the item.", MenuScreen.DialogInfo.DialogButtonsType.Ok, null, null, null);
		}
	}

	/// <summary>
	/// Raised for an item that is already bought when its row is tapped. Only vehicles react:
	/// tapping one makes it the active vehicle. Other types are ignored.
	/// </summary>
	private static void OnStoreItemSelected (StoreButton button)
	{
		switch (button.ButtonType)
		{
		    case StoreMenuButtonType.Vehicle:
			
				StoreMenuController.SelectPlayerVehicle(button);
				break;
			
			default:
				return;
		}
	}

	/// <summary>
	/// Sets the in-memory flag and its saved copy together; the value 1 is what IsVehicleBought and
	/// InitButtons read back as bought. UncheckAll then collapses the expanded rows.
	/// </summary>
	private static void MarkItemAsBought(StoreButton button)
	{
		button.IsBought = true;
		PlayerPrefs.SetInt(button.Id + StoreMenuController.IsBoughtPlayerPrefsPostfix, 1);
		StoreButton.Instance.UncheckAll();
	}
	
	/// <summary>
	/// Saves the vehicle's enum value, then clears IsSelected on all items before setting it on
	/// this one, so at most one vehicle shows "Active".
	/// </summary>
	private static void SelectPlayerVehicle(StoreButton button)
	{
		PlayerPrefs.SetInt(StoreMenuController.PlayerVehicleKey, 
		                   (int)button.PlayerVehicle);
		StoreButton.Instance.UnselectAll();
		button.IsSelected = true;
	}
	
#endregion

#region In App Purchase

	/// <summary>
	/// Maps the store product id to a pack item id through CoinAssets and starts the purchase with
	/// StoreInventory. Any exception is caught and only logged, so a failed start gives the player
	/// no message.
	/// </summary>
	private void BuyBottles (string prod_id)
	{
		try
		{
			StoreInventory.BuyItem(CoinAssets.GetPackItemId(prod_id));
		}
		catch (Exception e)
		{
			Debug.Log("SOOMLA error: " + e.Message + e.StackTrace);
		}
	}

	/// <summary>
	/// Credits purchased currency through StatsController.BuyBottleOnStore.
	/// </summary>
	private static void AddBottlesToTotalBottlesCount(int addBottleCount)
	{
		StatsController.Instance.BuyBottleOnStore(addBottleCount);
	}
	
	#endregion

#region Helper classes

	/// <summary>
	/// Рассширенная информация о кнопках меню.
	/// </summary>
	[Serializable]
	public class StoreButtonInfo : MenuListButton.ButtonInfo
	{
		/// <summary>
		/// Layout rects for the parts of one item row. DisplayButton adds the row's padding to each
		/// y value, and Tools.ScaledRect scales the result.
		/// </summary>
		public Rect iconRect;
		public Rect iconPadding;
		public Rect iconBackgroundRect;
		public Rect bottlesRect;
		public Rect descriptionRect;
		public Rect bottleIconRect;
		public Rect levelIconRect;
		/// <summary>
		/// Horizontal step between the level pips: pip i is drawn at levelIconRect.x + i *
		/// levelIconPaddingX.
		/// </summary>
		public float levelIconPaddingX;
		public Rect buyButtonRect;
	}
	
// <summary>
// Менеджер кнопок меню.
// </summary>
	private class StoreButton : MenuListButton
	{
		/// <summary>
		/// Handlers receive the item that raised the event, so one controller method can serve all
		/// items.
		/// </summary>
		public delegate void StoreButtonEventsHandler(StoreButton button);
		public event StoreButtonEventsHandler OnBuyButtonClicked;
		public event StoreButtonEventsHandler OnStoreItemSelected;
		
		/// <summary>
		/// Container object whose Buttons list holds every store item. The shared helpers
		/// GetButtonsById, UncheckAll and UnselectAll are called on it. InitButtons sets it.
		/// </summary>
		public static StoreButton Instance;
		
		/// <summary>
		/// Chooses the click rule in OnBuyButtonClicked and whether OnStoreItemSelected does
		/// anything.
		/// </summary>
		public StoreMenuButtonType ButtonType
		{
			get; set;
		}
		
		public PersonController.PlayerVehicle PlayerVehicle
		{
			get; set;
		}
		
		public PowerUp.PowerUpType PowerUpType
		{
			get; set;
		}
		
		/// <summary>
		/// Количество бутылок, необходимое для покупки данной кнопки.
		/// </summary>
		/// <value>The count of required bottles.</value>
		public int BottlesCount
		{
			get; set;
		}
		
		/// <summary>
		/// Уровень (степень улучшения), присвоенный данной кнопке
		/// (система уровней, связанная с торговлей бутылками).
		/// </summary>
		/// <value>The button level.</value>
		public int Level
		{
			get; set;
		}
		
		/// <summary>
		/// Идентификатор достижения, присваиваемого при покупке item'а.
		/// </summary>
		public string AchievementId
		{
			get; set;
		}
		
		/// <summary>
		/// Текстура иконки кнопки.
		/// </summary>
		public Texture2D Icon
		{
			get; set;
		}
		
		/// <summary>
		/// Скин для элементов управления (игровое меню).
		/// </summary>
		public GUISkin OptionsSkin
		{
			get; set;
		}
		
		/// <summary>
		/// Скин для элементов управления в игровом процессе.
		/// </summary>
		public GUISkin InGameSkin
		{
			get; set;
		}
		
		/// <summary>
		/// Шрифт описания кнопки.
		/// </summary>
		/// <value>The button description font.</value>
		public Font DescriptionFont
		{
			get; set;
		}
		
		/// <summary>
		/// Текстура фона иконки.
		/// </summary>
		/// <value>The icon background.</value>
		public Texture2D IconBackground
		{
			get; set;
		}
		
		/// <summary>
		/// Текстура иконки бутылок.
		/// </summary>
		public Texture2D BottleIcon
		{
			get; set;
		}
		
		public Texture2D LevelIconOn
		{
			get; set;
		}
		
		public Texture2D LevelIconOff
		{
			get; set;
		}
		
		/// <summary>
		/// Builds the item list, reading level, upgrade price and bought flag from PlayerPrefs.
		/// When a key is missing, a power-up starts at level 0 and price PowerUpUpgradePrices[0],
		/// and any other item starts unowned. Level -1 marks items without upgrades: DisplayButton
		/// draws no pips for them and always shows their description. TheFatDragon is always owned
		/// at price 0. It is also selected when PlayerVehicleKey is missing, because every vehicle
		/// compares the stored value with TheFatDragon as the default.
		/// </summary>
		public static void InitButtons ()
		{
			StoreButton.Instance = new StoreButton
			{
				Buttons = new List<MenuListButton>
				{
					new StoreButton
					{
						Id = StoreMenuController.GoldenStaffButtonId,
						Name = "Magnet",
						ButtonType = StoreMenuButtonType.PowerUp,
						PowerUpType = PowerUp.PowerUpType.GoldenStaff,
						PlayerVehicle = PersonController.PlayerVehicle.None, 
						BottlesCount = PlayerPrefs.GetInt("GoldenStaffBottlesCount", StoreMenuController.PowerUpUpgradePrices[0]),
						IsBought = Convert.ToBoolean(PlayerPrefs.GetInt("GoldenStaffIsBought")),
						IsSelected = false,
						Description = "Increase the duration of the Magnet",
						Level = PlayerPrefs.GetInt("GoldenStaffLevel", 0),
						AchievementId = "in.ellavel.gangnamrun.fullyupgrademagnet",
						Icon = Resources.Load("icon-golden-staff") as Texture2D
					},
					new StoreButton
					{
						Id = StoreMenuController.WormHoleButtonId,
						Name = "Warp mode",
						ButtonType = StoreMenuButtonType.PowerUp,
						PowerUpType = PowerUp.PowerUpType.WormHole,
						PlayerVehicle = PersonController.PlayerVehicle.None,
						BottlesCount = PlayerPrefs.GetInt("WormHoleBottlesCount", StoreMenuController.PowerUpUpgradePrices[0]),
						IsBought = Convert.ToBoolean(PlayerPrefs.GetInt("WormHoleIsBought")),
						IsSelected = false,
						Description = "Increase the duration of the warp mode",
						Level = PlayerPrefs.GetInt("WormHoleLevel", 0), 
						AchievementId = "in.ellavel.gangnamrun.fullyupgradedoodledoo",
						Icon = Resources.Load("icon-wormhole") as Texture2D
					},
					new StoreButton
					{
						Id = StoreMenuController.WineBoosterButtonId,
						Name = "Extra bite",
						ButtonType = StoreMenuButtonType.PowerUp,
						PowerUpType = PowerUp.PowerUpType.WineBooster,
						PlayerVehicle = PersonController.PlayerVehicle.None,
						BottlesCount = PlayerPrefs.GetInt("WineBoosterBottlesCount", StoreMenuController.PowerUpUpgradePrices[0]),
						IsBought = Convert.ToBoolean(PlayerPrefs.GetInt("WineBoosterIsBought")),
						IsSelected = false,
						Description = "Increase the duration of the Extra Bite",
						Level = PlayerPrefs.GetInt("WineBoosterLevel", 0), 
						AchievementId = "in.ellavel.gangnamrun.fullyupgrade2xbigbite",
						Icon = Resources.Load("icon-megabottle") as Texture2D
					},
					new StoreButton
					{
						Id = StoreMenuController.TigerClawButtonId,
						Name = "Shield",
						ButtonType = StoreMenuButtonType.PowerUp,
						PowerUpType = PowerUp.PowerUpType.TigerClaw,
						PlayerVehicle = PersonController.PlayerVehicle.None,
						BottlesCount = PlayerPrefs.GetInt("TigerClawBottlesCount", StoreMenuController.PowerUpUpgradePrices[0]),
						IsBought = Convert.ToBoolean(PlayerPrefs.GetInt("TigerClawIsBought")),
						IsSelected = false,
						Description = "Increase the duration of the Shield",
						Level = PlayerPrefs.GetInt("TigerClawLevel", 0), 
						AchievementId = "in.ellavel.gangnamrun.fullyupgradeshield",
						Icon = Resources.Load("icon-lion") as Texture2D
					},
					new StoreButton
					{
						Id = StoreMenuController.TheFatDragonButtonId,
						Name = "Master Roshi",
						ButtonType = StoreMenuButtonType.Vehicle,
						PowerUpType = PowerUp.PowerUpType.None,
						PlayerVehicle = PersonController.PlayerVehicle.TheFatDragon,
						BottlesCount = 0,
						IsBought = true,
						IsSelected = (PlayerPrefs.GetInt(StoreMenuController.PlayerVehicleKey, (int)PersonController.PlayerVehicle.TheFatDragon) == (int)PersonController.PlayerVehicle.TheFatDragon),
						Description = "Die once and start again",
						Level = -1,
						AchievementId = null,
						Icon = Resources.Load("hero1") as Texture2D
					},
					new StoreButton
					{
						Id = StoreMenuController.HoverBoardButtonId,
						Name = "Kuririn",
						ButtonType = StoreMenuButtonType.Vehicle,
						PowerUpType = PowerUp.PowerUpType.None,
						PlayerVehicle = PersonController.PlayerVehicle.HoverBoard,
						BottlesCount = 25000,
						IsBought = Convert.ToBoolean(PlayerPrefs.GetInt("HoverBoardIsBought")),
						IsSelected = (PlayerPrefs.GetInt(StoreMenuController.PlayerVehicleKey, (int)PersonController.PlayerVehicle.TheFatDragon) == (int)PersonController.PlayerVehicle.HoverBoard),
						Description = "2 Lives always when you upgrade\nto this hero",
						Level = -1,
						AchievementId = "in.ellavel.gangnamrun.unlockhoverboard",
						Icon = Resources.Load("hero2") as Texture2D
					},
					new StoreButton
					{
						Id = StoreMenuController.StolenCapeButtonId,
						Name = "Yamcha",
						ButtonType = StoreMenuButtonType.Vehicle,
						PowerUpType = PowerUp.PowerUpType.None,
						PlayerVehicle = PersonController.PlayerVehicle.StolenCape,
						BottlesCount = 30000,
						IsBought = Convert.ToBoolean(PlayerPrefs.GetInt("StolenCapeIsBought")),
						IsSelected = (PlayerPrefs.GetInt(StoreMenuController.PlayerVehicleKey, (int)PersonController.PlayerVehicle.TheFatDragon) == (int)PersonController.PlayerVehicle.StolenCape),
						Description = "3 Lives always when you upgrade\nto this hero", 
						Level = -1,
						AchievementId = "in.ellavel.gangnamrun.unlockstolencape",
						Icon = Resources.Load("hero3") as Texture2D
					},
					new StoreButton
					{
						Id = StoreMenuController.UFOFromPlutoButtonId,
						Name = "Goku",
						ButtonType = StoreMenuButtonType.Vehicle,
						PowerUpType = PowerUp.PowerUpType.None,
						PlayerVehicle = PersonController.PlayerVehicle.UFOFromPluto,
						BottlesCount = 45000,
						IsBought = Convert.ToBoolean(PlayerPrefs.GetInt("UFOFromPlutoIsBought")),
						IsSelected = (PlayerPrefs.GetInt(StoreMenuController.PlayerVehicleKey, (int)PersonController.PlayerVehicle.TheFatDragon) == (int)PersonController.PlayerVehicle.UFOFromPluto),
						Description = "5 Lives always when you upgrade\nto this hero",
						Level = -1,
						AchievementId = "in.ellavel.gangnamrun.unlockufofrompluto",
						Icon = Resources.Load("hero4") as Texture2D
					},
					new StoreButton
					{
						Id = StoreMenuController.SurvivalModeButtonId,
						Name = "Survival Mode",
						ButtonType = StoreMenuButtonType.Location,
						PowerUpType = PowerUp.PowerUpType.None,
						PlayerVehicle = PersonController.PlayerVehicle.None,
						BottlesCount = 50000,
						IsBought = Convert.ToBoolean(PlayerPrefs.GetInt("SurvivalModeIsBought")),
						IsSelected = false,
						Description = "No Gems. No Fly\nThink you can beat this?",
						Level = -1,
						AchievementId = null,
						Icon = Resources.Load("icon-survival") as Texture2D
					},
				}
			};
		}
		
		/// <summary>
		/// Draws one item row at vertical offset padding. The checked state chooses CheckedInfo or
		/// Info for the layout. Controls drawn later appear on top of earlier ones.
		/// </summary>
		public override void DisplayButton(float padding, bool handleTap)
		{
			GUI.skin = this.MenuSkin;
				
			// Both layouts are stored as the base ButtonInfo type, so the cast requires the
			// inspector objects to be StoreButtonInfo, which Start assigns.
			StoreButtonInfo info = (StoreButtonInfo)(this.IsChecked ? 
				this.CheckedInfo : 
				this.Info);
			
			// Copies the options skin's button style so that changing the font and padding leaves
			// the shared skin untouched.
			GUIStyle buyButtonStyle = new GUIStyle(OptionsSkin.button);
			buyButtonStyle.font = this.ButtonNameFont;
			buyButtonStyle.padding.top = 2;
			
			// The invisible buy hit area is drawn before the background and in every state, so it
			// can consume the click first. For owned items it raises nothing, so nothing is paid again.
			if (AudioController.ButtonSound(Tools.ScaledRect(info.buyButtonRect.x,
			                                                 info.buyButtonRect.y + padding,
			                                                 info.buyButtonRect.width, 
			                                                 info.buyButtonRect.height, 
			                                                 false, false),
			                                string.Empty, buyButtonStyle))
			{
				Debug.Log("Buy button '"+Name+"' clicked");
				if (!this.IsBought && this.OnBuyButtonClicked != null)
				{
					this.OnBuyButtonClicked(this);
				}
			}
			
			GUIStyle style = new GUIStyle();
			style.normal.background = this.ButtonBackground;
			
			// A tap on the row background checks this item and unchecks all the others. The
			// handleTap argument from the scroll view decides whether the tap counts.
			if (AudioController.ButtonSound(Tools.ScaledRect(info.backgroundRect.x,
			                                                 info.backgroundRect.y + padding,
			                                                 info.backgroundRect.width, 
			                                                 info.backgroundRect.height,
			                                                 true, false),
			                                string.Empty, style))
			{
				if (handleTap)
				{
					StoreButton.Instance.UncheckAll();
					this.SetChecked(this);
					// A tap on an unowned item only expands it; buying needs the buy area.
					if (this.IsBought && this.OnStoreItemSelected != null)
					{
						this.OnStoreItemSelected(this);
					}
				}
			}
			
			// Visible "Buy" label over the same rect as the invisible hit area; its click result
			// is ignored because that area already handles the click.
			if (!this.IsBought)
			{
				AudioController.ButtonSound(Tools.ScaledRect(info.buyButtonRect.x,
				                                             info.buyButtonRect.y + padding,
				                                             info.buyButtonRect.width, 
				                                             info.buyButtonRect.height,
				                                             false, false), 
				                            "Buy",
				                            buyButtonStyle);
			}
			
			if (this.Icon != null)
			{
				style = new GUIStyle();
				style.normal.background = this.Icon;
				
				AudioController.ButtonSound(Tools.ScaledRect(info.iconRect.x,
				                                             info.iconRect.y + padding,
				                                             info.iconRect.width, 
				                                             info.iconRect.height,
				                                             false, false),
				                            string.Empty, style);
			}
			
			style = new GUIStyle();
			style.font = this.ButtonNameFont;
			style.fontSize = this.InGameSkin.label.fontSize;
			style.alignment = TextAnchor.MiddleLeft;
			style.normal.textColor = new Color(219.0f / 255, 141.0f / 255, 0);
			
			GUI.Label(Tools.ScaledRect(info.nameRect.x,
			                           info.nameRect.y + padding,
			                           info.nameRect.width,
			                           info.nameRect.height, false, false), this.Name, style);
			
			style = new GUIStyle();
			style.font = this.InGameSkin.font;
			style.fontSize = this.InGameSkin.label.fontSize;
			style.alignment = TextAnchor.MiddleRight;
			style.normal.textColor = new Color(219.0f / 255, 141.0f / 255, 0);
			
			// Unowned items show their price; owned items show "Active" when selected, otherwise
			// "Bought".
			string bottlesText;
			if (!this.IsBought)
			{
				bottlesText = string.Format("{0:N0}", this.BottlesCount);
			}
			else
			{
				bottlesText = this.IsSelected ? "Active" : "Bought";
			}
			GUI.Label(Tools.ScaledRect(info.bottlesRect.x,
			                           info.bottlesRect.y + padding,
			                           info.bottlesRect.width,
			                           info.bottlesRect.height,
			                           false, false), bottlesText, style);
			
			if (!this.IsBought)
			{
				style = new GUIStyle();
				style.normal.background = this.BottleIcon;
				
				AudioController.ButtonSound(Tools.ScaledRect(info.bottleIconRect.x,
				                                             info.bottleIconRect.y + padding,
				                                             info.bottleIconRect.width, 
				                                             info.bottleIconRect.height,
				                                             false, false),
				                            string.Empty, style);
			}
			
			// Only power-ups, whose Level is 0 or more, draw the MaxPowerUpLevel pips. Pip i is
			// lit when i <= Level - 1: at Level 2, pips 0 and 1 are lit and pips 2 to 4 are empty.
			if (this.Level > -1)
			{
				for(int i = 0; i < StoreMenuController.MaxPowerUpLevel; i++)
				{
					style = new GUIStyle();
					style.normal.background = (i <= (this.Level - 1)) ? 
						this.LevelIconOn : 
						this.LevelIconOff;
					
					AudioController.ButtonSound(Tools.ScaledRect(info.levelIconRect.x + (i * info.levelIconPaddingX),
					                                             info.levelIconRect.y + padding,
					                                             info.levelIconRect.width, 
					                                             info.levelIconRect.height,
					                                             false, false),
					                            string.Empty, style);
				}
			}
			
			// Power-ups show their description only while checked, using the checked layout. Items
			// with Level -1 always show it and always use the unchecked Info layout, so their text
			// does not move when the row is checked.
			if (this.Level == -1 || this.IsChecked)
			{
				style = new GUIStyle();
				style.font = this.DescriptionFont;
				style.alignment = TextAnchor.MiddleLeft;
				style.normal.textColor = new Color(0f, 0f, 0f);
				
				StoreButtonInfo descriptionInfo = this.Level == -1 ? (StoreButtonInfo)this.Info : info;

				GUI.Label(Tools.ScaledRect(descriptionInfo.descriptionRect.x,
				                           descriptionInfo.descriptionRect.y + padding, 
				                           descriptionInfo.descriptionRect.width,
				                           descriptionInfo.descriptionRect.height,
				                           false, false),
				          this.Description, style);
			}
		}
	}
	
	/// <summary>
	/// Тип кнопок меню магазина.
	/// </summary>
	public enum StoreMenuButtonType
	{
		/// <summary>
		/// A power-up is upgraded in steps up to MaxPowerUpLevel.
		/// </summary>
		PowerUp,
		/// <summary>
		/// A vehicle is bought once and can then be chosen as the active one.
		/// </summary>
		Vehicle,
		/// <summary>
		/// A location is only bought once.
		/// </summary>
		Location
	}
	
#endregion
}
