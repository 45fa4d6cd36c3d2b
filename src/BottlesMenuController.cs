/*
 * Builds the chips store menu: a static list of eleven buttons, five paid packs and six social
 * promotion items, drawn with immediate-mode GUI inside the scroll view of the sibling MenuScreen.
 * Start creates the list, copies inspector skins, fonts and layout into each button and subscribes
 * to their click events. DisplayContent then draws a paid series and a free series on each
 * scroll-view pass. A click flows from DisplayButton through OnBottlesButtonClicked to either a
 * store purchase by product id or a promotion handler that grants chips through StatsController.
 * Social items record completion in PlayerPrefs under the button Id plus the IsBought suffix,
 * which is read back when the list is built.
 */
using UnityEngine;
using Soomla.Store;
using System;
using System.Collections.Generic;

public class BottlesMenuController : MonoBehaviour 
{
	#region construct

	/// <summary>
	/// Chooses how OnBottlesButtonClicked handles a click: a store purchase by InAppPurchaseId, or
	/// a further switch on the button Id.
	/// </summary>
	public enum BottlesButtonType
	{
		InAppPurchase,
		SocialPromotion
	}

	[System.Serializable]
	public class BottlesButtonInfo : MenuListButton.ButtonInfo
	{
		/// <summary>
		/// These rectangles are unscaled; each draw adds the row padding to y before
		/// Tools.ScaledRect converts them to screen space.
		/// </summary>
		public Rect iconRect;

		public Rect bottlesRect;

		public Rect priceRect;

		/// <summary>
		/// Read on every draw, and all buttons share one info object, so a font assigned after
		/// Start, as FontsController does, still shows up.
		/// </summary>
		public Font priceFont;

		/// <summary>
		/// Only the width is used: together with iconRect.width it shifts the name label right when
		/// the row has an icon.
		/// </summary>
		public Rect iconPadding;

		public Rect buyButtonRect;
	}

	/// <summary>
	/// One row of the chips list; the static Instance acts as the container whose Buttons list
	/// holds every row.
	/// </summary>
	private class BottlesButton : MenuListButton
	{
		public delegate void BottlesButtonEventsHandler(BottlesButton button);

		/// <summary>
		/// Raised only from a background tap while handleTap is true; the controller subscribes in
		/// Start.
		/// </summary>
		public event BottlesButtonEventsHandler BottlesButtonClicked;

		public bool IsFree { get; set; }
		public int BottlesCount { get; set; }
		/// <summary>
		/// Zero, the default for the social items, makes the row show FREE instead of a dollar
		/// amount.
		/// </summary>
		public float Price { get; set; }
		public Texture2D Icon { get; set; }
		public BottlesButtonType ButtonType { get; set; }
		public string InAppPurchaseId { get; set; }
		public GUISkin InGameSkin { get; set; }
		public GUISkin OptionsSkin { get; set; }
        /// <summary>
        /// Replaced on every InitButtons call, so handlers and references tied to an earlier list
        /// stop applying.
        /// </summary>
        public static BottlesButton Instance;
        
		/// <summary>
		/// Rebuilds the whole list; social rows read IsBought from PlayerPrefs keys equal to Id
		/// plus the IsBought suffix, matching what MarkButtonAsBought writes, and a missing key
		/// reads as 0, which converts to false.
		/// </summary>
		public static void InitButtons()
        {
			Instance = new BottlesButton
			{
				Buttons = new List<MenuListButton>
				{
					new BottlesButton
					{
                        // Paid packs always start as not bought; their InAppPurchaseId is what
                        // BuyBottles maps to a pack item.
                        Id = UpgradeEverythingButtonId,
						Name = "Get 7500 Chips", 
						BottlesCount = UpgradeEverythingBottlesQuantity, 
						IsBought = false, 
						Price = 1.99f, 
						ButtonType = BottlesButtonType.InAppPurchase, 
						InAppPurchaseId = IDs.UpgradeEverythingInAppPurchaseId,
					},
					new BottlesButton
					{
                        Id = UpgradeEverythingButtonId1,
						Name = "Get 45000 Chips",
						BottlesCount = UpgradeEverythingBottlesQuantity1,
						IsBought = false, 
						Price = 4.99f, 
						ButtonType = BottlesButtonType.InAppPurchase, 
						InAppPurchaseId = IDs.UpgradeEverythingInAppPurchaseId1,
					},
					new BottlesButton
					{
                        Id = UpgradeEverythingButtonId2,
						Name = "Get 180000 Chips",
						BottlesCount = UpgradeEverythingBottlesQuantity2,
						IsBought = false, 
						Price = 9.99f, 
						ButtonType = BottlesButtonType.InAppPurchase, 
						InAppPurchaseId = IDs.UpgradeEverythingInAppPurchaseId2,
					},
					new BottlesButton
					{
                        Id = UpgradeEverythingButtonId3,
						Name = "Get 500000 Chips",
						BottlesCount = UpgradeEverythingBottlesQuantity3,
						IsBought = false, 
						Price = 11.99f, 
						ButtonType = BottlesButtonType.InAppPurchase, 
						InAppPurchaseId = IDs.UpgradeEverythingInAppPurchaseId3,
					},
					new BottlesButton
					{
                        Id = UpgradeEverythingButtonId4,
						Name = "Get 1200000 Chips",
						BottlesCount = UpgradeEverythingBottlesQuantity4,
						IsBought = false, 
						Price = 14.99f, 
						ButtonType = BottlesButtonType.InAppPurchase, 
						InAppPurchaseId = IDs.UpgradeEverythingInAppPurchaseId4,
					},
					new BottlesButton
					{
                        Id = ShareOnFacebookButtonId,
						Name = "Share Gangnam Run", 
						BottlesCount = ShareOnFacebookBottlesQuantity, 
						IsBought = Convert.ToBoolean(PlayerPrefs.GetInt("ShareOnFacebookIsBought")), 
						Icon = Resources.Load("facebook-share") as Texture2D, 
						ButtonType = BottlesButtonType.SocialPromotion,
					},
					new BottlesButton
					{
                        Id = ShareOnTwitterButtonId,
						Name = "Tweet Gangnam Run",
						BottlesCount = ShareOnTwitterBottlesQuantity,
						IsBought = Convert.ToBoolean(PlayerPrefs.GetInt("ShareOnTwitterIsBought")), 
						Icon = Resources.Load("twitter-share") as Texture2D, 
						ButtonType = BottlesButtonType.SocialPromotion,
					},
					new BottlesButton
					{
                        Id = LikeOnFacebookButtonId,
						Name = "Like On Facebook", 
						IsBought = Convert.ToBoolean(PlayerPrefs.GetInt("LikeOnFacebookIsBought")), 
						BottlesCount = LikeOnFacebookBottlesQuantity, 
						Icon = Resources.Load("facebook-like") as Texture2D,
						ButtonType = BottlesButtonType.SocialPromotion, 
					},
					new BottlesButton
					{
                        Id = FollowOnTwitterButtonId,
						Name = "Follow On Twitter",
						IsBought = Convert.ToBoolean(PlayerPrefs.GetInt("FollowOnTwitterIsBought")), 
						BottlesCount = FollowOnTwitterBottlesQuantity, 
						Icon = Resources.Load("twitter-follow") as Texture2D, 
						ButtonType = BottlesButtonType.SocialPromotion,
					},
					new BottlesButton
					{
                        Id = SubscribeOnYoutubeButtonId,
						Name = "Watch Video", 
						IsBought = Convert.ToBoolean(PlayerPrefs.GetInt("SubscribeOnYoutubeIsBought")), 
						BottlesCount = SubscribeOnYoutubeBottlesQuantity, 
						Icon = Resources.Load("youtube-subscribe") as Texture2D,
						ButtonType = BottlesButtonType.SocialPromotion,
					},
					new BottlesButton
					{
                        Id = ReviewInAppStoreButtonId,
						Name = "Review in APP store & Rate 5 Stars",
						IsBought = Convert.ToBoolean(PlayerPrefs.GetInt("ReviewInAppStoreIsBought")), 
						BottlesCount = ReviewInAppStoreBottlesQuantity, 
						Icon = Resources.Load("store-rate") as Texture2D,
						ButtonType = BottlesButtonType.SocialPromotion,
					}
				}
			};
		}

		/// <summary>
		/// Draws one row at vertical offset padding; immediate-mode GUI paints in call order, so
		/// the icon and labels drawn after the background appear on top of it.
		/// </summary>
		public override void DisplayButton(float padding, bool handleTap)
        {
			GUI.skin = MenuSkin;

			var info = (BottlesButtonInfo)Info;
            
			// Its click result is only logged; purchases go through the background tap and the
			// click event below.
			if (GUI.Button(Tools.ScaledRect(info.buyButtonRect.x,
			                                info.buyButtonRect.y + padding,
			                                info.buyButtonRect.width, 
			                                info.buyButtonRect.height), "Buy", new GUIStyle(OptionsSkin.button) { font = ButtonNameFont, padding = { top = 2 } }))
            {
				Debug.Log("Buy button '" + Name + "' clicked");
            }

			// The tap counts only when handleTap is true, so the scroll view can draw rows without
			// them reacting, for example while dragging.
			if (AudioController.ButtonSound(Tools.ScaledRect(info.backgroundRect.x,
			                                                 info.backgroundRect.y + padding,
		                                                     info.backgroundRect.width,
		                                                     info.backgroundRect.height,
			                                                 spriteTile: true), string.Empty, new GUIStyle { normal = { background = ButtonBackground } }) && handleTap)
			{
				// Clears the check state of every row in the shared list before this row is
				// checked.
				Instance.UncheckAll();
				SetChecked(this);
				if (BottlesButtonClicked != null)
					BottlesButtonClicked(this);
            }
	    
			// Drawn as a sound button with an empty label; its click result is ignored, so the
			// icon adds no action of its own.
			if (Icon != null)
				AudioController.ButtonSound(Tools.ScaledRect(info.iconRect.x,
			                               info.iconRect.y + padding,
			                               info.iconRect.width,
			                                             info.iconRect.height), string.Empty, new GUIStyle { normal = { background = Icon } });

			// With an icon, the name moves right by iconPadding.width plus iconRect.width; for
			// example 20 and 80 shift it by 100 units.
			GUI.Label(Tools.ScaledRect(info.nameRect.x + (Icon != null ? info.iconPadding.width + info.iconRect.width : 0),
			                           info.nameRect.y + padding,
			                           info.nameRect.width,
			                           info.nameRect.height), Name, new GUIStyle()
			          {
				          font = ButtonNameFont,
				          fontSize = 30,
					          alignment = TextAnchor.MiddleLeft,
					          normal = { textColor = new Color(219f / 255, 141f / 255, 0f / 255) }
			          });

			// N0 adds group separators for the current culture, so 1200000 shows as 1,200,000 with
			// a comma-grouping culture.
			GUI.Label(Tools.ScaledRect(info.bottlesRect.x,
			                           info.bottlesRect.y + padding,
			                           info.bottlesRect.width,
			                           info.bottlesRect.height), string.Format("{0:N0}", BottlesCount), new GUIStyle()
				          {
					        font = InGameSkin.font,
					        alignment = TextAnchor.MiddleRight,
					        normal = { textColor = new Color(219f / 255, 141f / 255, 0f / 255) }
				      });

			var style = new GUIStyle
						{
				font = info.priceFont,
				alignment = TextAnchor.MiddleRight,
						normal = { textColor = new Color(219f / 255, 141f / 255, 0f / 255) }
				};

			// A price of 1.99 renders as $1.99 with a literal dollar sign; zero or negative prices
			// render as FREE.
			if (Price > 0)
				GUI.Label(Tools.ScaledRect(info.priceRect.x,
			                                       info.priceRect.y + padding,
			                                       info.priceRect.width,
			                                       info.priceRect.height), string.Format("${0:0.00}", Price), style);
				else
				GUI.Label(Tools.ScaledRect(info.priceRect.x,
										info.priceRect.y + padding,
										   info.priceRect.width,
										   info.priceRect.height), "FREE", style);
		}
	}
	#endregion

	public GUISkin menuSkin;

	public GUISkin optionsSkin;

	public GUISkin inGameSkin;

	public Texture2D buttonBackground;

	public BottlesButtonInfo buttonsInfo;

	public Font buttonNameFont;

	public MenuScreen.ButtonsSeriesInfo seriesInfo;

	public Rect backButtonRect;

	public Rect bannerRect;

	/// <summary>
	/// Style for the banner button drawn in OnGUI.
	/// </summary>
	public GUIStyle customGUIStyle = new GUIStyle();

	/// <summary>
	/// Appended to a button Id to form its PlayerPrefs key, e.g. ReviewInAppStore becomes
	/// ReviewInAppStoreIsBought.
	/// </summary>
	private const string IsBoughtPlayerPrefsPostfix = "IsBought";

	private const string UpgradeEverythingButtonId = "UpgradeEverything";
	private const string UpgradeEverythingButtonId1 = "UpgradeEverything1";
	private const string UpgradeEverythingButtonId2 = "UpgradeEverything2";
	private const string UpgradeEverythingButtonId3 = "UpgradeEverything3";
	private const string UpgradeEverythingButtonId4 = "UpgradeEverything4";
	private const string ShareOnFacebookButtonId = "ShareOnFacebook";
	private const string ShareOnTwitterButtonId = "ShareOnTwitter";
	private const string LikeOnFacebookButtonId = "LikeOnFacebook";
	private const string FollowOnTwitterButtonId = "FollowOnTwitter";
	private const string SubscribeOnYoutubeButtonId = "SubscribeOnYoutube";
	private const string ReviewInAppStoreButtonId = "ReviewInAppStore";
	
	private const int UpgradeEverythingBottlesQuantity = 7500;
	private const int UpgradeEverythingBottlesQuantity1 = 45000;
	private const int UpgradeEverythingBottlesQuantity2 = 180000;
	private const int UpgradeEverythingBottlesQuantity3 = 500000;
	private const int UpgradeEverythingBottlesQuantity4 = 1200000;
	private const int ShareOnFacebookBottlesQuantity = 1000;
	private const int ShareOnTwitterBottlesQuantity = 1000;
	private const int LikeOnFacebookBottlesQuantity = 1000;
	private const int FollowOnTwitterBottlesQuantity = 1000;
	private const int SubscribeOnYoutubeBottlesQuantity = 1000;
	private const int ReviewInAppStoreBottlesQuantity = 1000;

	/// <summary>
	/// Pairs each button Id with the same quantity its button receives in InitButtons.
	/// </summary>
	private static Dictionary<string, int> bottlesQuantityByButtonId = new Dictionary<string, int>
	{
        { UpgradeEverythingButtonId, UpgradeEverythingBottlesQuantity },
        { UpgradeEverythingButtonId1, UpgradeEverythingBottlesQuantity1 },
        { UpgradeEverythingButtonId2, UpgradeEverythingBottlesQuantity2 },
        { UpgradeEverythingButtonId3, UpgradeEverythingBottlesQuantity3 },
        { UpgradeEverythingButtonId4, UpgradeEverythingBottlesQuantity4 },
        { ShareOnFacebookButtonId, ShareOnFacebookBottlesQuantity },
        { ShareOnTwitterButtonId, ShareOnTwitterBottlesQuantity },
        { LikeOnFacebookButtonId, LikeOnFacebookBottlesQuantity },
        { FollowOnTwitterButtonId, FollowOnTwitterBottlesQuantity },
		{ SubscribeOnYoutubeButtonId, SubscribeOnYoutubeBottlesQuantity },
		{ ReviewInAppStoreButtonId, ReviewInAppStoreBottlesQuantity }
	};

	/// <summary>
	/// Callback passed to AdmobAds as this; amt is only printed, and the grant is always the fixed
	/// 1000 from SubscribeOnYoutubeBottlesQuantity, matching the dialog text. Nothing is marked
	/// bought, so the reward can be earned again.
	/// </summary>
	public void handleRewarded(int amt)
	{
		print("BottleCtrlr: Got  reward! amount = " + amt);
		StatsController.Instance.RewardBottle(SubscribeOnYoutubeBottlesQuantity);
		GetComponent<MenuScreen>().ShowDialog("Reward Gems", "congratulation, you have received 1000 reward gems.", MenuScreen.DialogInfo.DialogButtonsType.Ok);
	}

    private static bool IsIpad ()
    {
        return false;
    }

	#region MonoBehaviour


	/// <summary>
	/// Hooks drawing into MenuScreen, then builds the buttons and wires each one to the inspector
	/// assets.
	/// </summary>
	private void Start()
	{
		GetComponent<MenuScreen>().OnScrollViewGUI += DisplayContent;
		// Must run before the loop, which iterates the Instance this call creates.
		BottlesButton.InitButtons();

		foreach (BottlesButton button in BottlesButton.Instance.Buttons)
		{
			button.ButtonBackground = buttonBackground;

			button.MenuSkin = menuSkin;

			// Every row gets the same info object for both normal and checked state, so they share
			// one layout.
			button.Info = buttonsInfo;

			button.CheckedInfo = buttonsInfo;

			button.OptionsSkin = optionsSkin;

			button.InGameSkin = inGameSkin;

			button.ButtonNameFont = buttonNameFont;

			// Subscribed once per Start on freshly created buttons, so a button never carries two
			// copies of this handler.
			button.BottlesButtonClicked += OnBottlesButtonClicked;
		}
	}

	private void OnEnable()
	{
		
	}

	private void OnDisable()
	{
		
	}

	private void Update()
    {
    }

    /// <summary>
    /// Displays the content.
    /// </summary>
    /// <param name="handleTap">If set to <c>true</c>, handle tap.</param>
	private void DisplayContent(bool handleTap)
	{
		var y = 0f;

		var labelRect = new Rect(0, 10, 200, 30);

		// Each series gets its own group; the group's top is the scaled sum of the heights
		// returned so far.
		GUI.BeginGroup(new Rect(0, Tools.ScaleScalar(y), Screen.width, Screen.height));

		// This local shadows the seriesInfo field, so the inspector value is not used here.
		var seriesInfo = new MenuScreen.ButtonsSeriesInfo
		{
			buttonsPadding = new Rect(0, 0, 0, 50),
			labelBottomPadding = 45,
			labelTopPadding = 60,
			labelRect = labelRect,
		};

		// Lists the packs largest first and passes only rows not marked bought; the returned
		// height moves y down for the next group.
		y += GetComponent<MenuScreen>().DisplayButtonsSeries("Paid Chips",
		                                       BottlesButton.Instance.GetNonBoughtButtonsById(new List<string> { UpgradeEverythingButtonId4, UpgradeEverythingButtonId3, UpgradeEverythingButtonId2, UpgradeEverythingButtonId1, UpgradeEverythingButtonId }),
		                                                     seriesInfo, handleTap);

		GUI.EndGroup();

		// Starts below the paid series, using y as updated by its height.
		GUI.BeginGroup(new Rect(0, Tools.ScaleScalar(y), Screen.width, Screen.height));

		// The free series holds only the video row, looked up by Id.
		y += GetComponent<MenuScreen>().DisplayButtonsSeries("Free Chips",
		                                       BottlesButton.Instance.GetButtonsById(new List<string> { SubscribeOnYoutubeButtonId }),
		                                                     seriesInfo, handleTap);

		GUI.EndGroup();
    }

	private void OnGUI()
	{
		GUI.skin = menuSkin;

        // Tapping the banner buys the first, 7500 chips pack directly, outside the list.
        if (AudioController.ButtonSound(Tools.ScaleRect(bannerRect), string.Empty, customGUIStyle))
        {
             BuyBottles(IDs.UpgradeEverythingInAppPurchaseId);
		}

		// Unchecks every row before leaving so the menu reopens with no row selected.
		if (AudioController.ButtonSound(Tools.ScaleRect(backButtonRect, true), "Back"))
		{
			BottlesButton.Instance.UncheckAll();

			SelectModeSceneController.Instance.SetUiType(SelectModeSceneController.UIType.StoreMenu);
		}
	}

	/// <summary>
	/// Raises the bottles button clicked event.
	/// </summary>
	/// <param name="button">Button.</param>
	private void OnBottlesButtonClicked(BottlesButton button)
	{
		// Paid rows go straight to the store; social rows need a second switch because each has
		// its own handler.
		switch (button.ButtonType)
		{
			case BottlesButtonType.InAppPurchase:
				BuyBottles(button.InAppPurchaseId);
				break;

			case BottlesButtonType.SocialPromotion:
				// An Id not listed here does nothing.
				switch (button.Id)
				{
					case ShareOnFacebookButtonId:
						ShareOnFacebook();
						break;
					case ShareOnTwitterButtonId:
						ShareOnTwitter();
						break;
					case LikeOnFacebookButtonId:
						LikeOnFacebook();
						break;
					case FollowOnTwitterButtonId:
						FollowOnTwitter();
						break;
					case SubscribeOnYoutubeButtonId:
						SubscribeOnYoutube();
						break;
					case ReviewInAppStoreButtonId:
						ReviewInAppStore();
						break;

				}

				break;

			// Unreachable for the two enum values; it simply returns.
			default:
				return;
		}
	}

	private void BuyBottles(string prod_id)
    {
		try
		{
			// The product id is mapped to a pack item before purchase; any exception is logged and
			// swallowed, so a failed purchase leaves the menu running.
			StoreInventory.BuyItem(CoinAssets.GetPackItemId(prod_id));
		}
		catch (Exception e)
		{
			Debug.Log("SOOMLA error: " + e.Message + e.StackTrace);
		}
    }

	private static void ShareOnFacebook()
	{


	}

	private static void ShareOnTwitter()
	{


	}

	/// <summary>
	/// Grants its reward and persists the bought flag in one step, with no check of the current
	/// flag here.
	/// </summary>
	private static void LikeOnFacebook()
	{
		AddBottlesToTotalBottlesCount(LikeOnFacebookBottlesQuantity);
		MarkButtonAsBought(LikeOnFacebookButtonId);
	}

	private static void FollowOnTwitter()
	{
		AddBottlesToTotalBottlesCount(FollowOnTwitterBottlesQuantity);
		MarkButtonAsBought(FollowOnTwitterButtonId);
	}

	private void SubscribeOnYoutube()
	{
		// Nothing happens if no reward ad is loaded; when one is shown, the reward arrives later
		// through handleRewarded.
		if (AdmobAds.instance.isRewardReady())
			AdmobAds.instance.showRewardAds(this);
	}

	private void ReviewInAppStore()
	{
		// The reward is granted only while the stored flag is 0; the review page opens on every
		// tap.
		int isBought = PlayerPrefs.GetInt("ReviewInAppStoreIsBought", 0);
		if (isBought == 0)
		{
			AddBottlesToTotalBottlesCount(ReviewInAppStoreBottlesQuantity);
			GetComponent<MenuScreen>().ShowDialog("Reward Gems", "congratulation, you have received 1000 reward gems.", MenuScreen.DialogInfo.DialogButtonsType.Ok);
		}
		Application.OpenURL("http://itunes.apple.com/WebObjects/MZStore.woa/wa/viewContentsUserReviews?id=" + AdmobAds.APPLE_ID + "&pageNumber=0&sortOrdering=2&type=Purple+Software&mt=8");
		// Setting the flag after the first tap means later taps skip the reward but still open the
		// page.
		MarkButtonAsBought(ReviewInAppStoreButtonId);
	}

	/// <summary>
	/// Adds the bottles to total bottles count.
	/// </summary>
	/// <param name="addBottleCount">Add bottle count.</param>
	private static void AddBottlesToTotalBottlesCount(int addBottleCount)
	{
		// Routes promotion rewards through the same StatsController call used for store grants.
		StatsController.Instance.BuyBottleOnStore(addBottleCount);
	}

	/// <summary>
	/// Marks the button as bought.
	/// </summary>
	/// <param name="buttonId">Button identifier.</param>
	private static void MarkButtonAsBought(string buttonId)
	{
		// Checks every row, so each button with a matching Id is updated; an unknown Id changes
		// nothing.
		foreach (var button in BottlesButton.Instance.Buttons)
		{
			if (button.Id == buttonId)
			{
				Debug.Log(button.Id);

				button.IsBought = true;

				// Persists the flag under the key InitButtons reads, so the state survives the
				// list being rebuilt.
				PlayerPrefs.SetInt(button.Id + IsBoughtPlayerPrefsPostfix, 1);
			}
		}
	}
	#endregion
}
