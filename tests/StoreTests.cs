/*
 * Checks the menu scene's store page: each test opens it with a set gem total, taps rows' Buy
 * buttons at a fixed offset from their names, scrolls to lower sections, and checks the gems,
 * saved PlayerPrefs keys, reported achievements and what is drawn. The expected gem counts below
 * are worked from the prices each row shows.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class StoreTests : PlayTest
{
	private static void OpenStore(int gems)
	{
		OpenMenu(gems);
		Tap("Store");
	}

	/// <summary>
	/// A row's Buy sits right of and below its name.
	/// </summary>
	private static void TapBuy(string row)
	{
		Rect name = Drawn(row);
		// Example: a name drawn at (30, 200) is tapped at (430, 290).
		Host.Tap(name.x + 400, name.y + 90);
	}

	private static int LevelMarksOn()
	{
		// Counts every visible level-on mark, so it equals one row's levels only while the other
		// visible rows show none.
		return GUI.drawn.Count(record => record.text == "[level-on]");
	}

	[Fact]
	public void ShowsTheGemsAndEachSectionWithItsRows()
	{
		OpenStore(2500);
		Assert.True(Shows("2,500"));
		Assert.True(Shows("Powerups") && Shows("Magnet") && Shows("1,000") && Shows("[level-off]"));
		// Survival Mode lies outside the scroll view's visible part, and GUI.Record keeps nothing
		// that has no visible area.
		Assert.False(Shows("Survival Mode"));

		Host.Scroll(400);
		Assert.True(Shows("Vehicles & Lives") && Shows("Kuririn") && Shows("25,000") && Shows("Active"));
		Assert.True(Shows("2 Lives always when you upgrade\nto this hero"));
		Host.Scroll(1000);
		Assert.True(Shows("Unlock Levels") && Shows("Survival Mode") && Shows("50,000"));
	}

	[Fact]
	public void UpgradingAPowerUpFollowsThePriceTableAndIsKept()
	{
		OpenStore(4000);
		TapBuy("Magnet");
		// Level 1 costs 1000 and level 2 costs 3000: 4000 - 1000 = 3000, then 3000 - 3000 = 0.
		Assert.Equal(3000, Gems);
		Assert.True(Shows("3,000"));
		TapBuy("Magnet");
		Assert.Equal(0, Gems);
		Assert.Equal(2, LevelMarksOn());
		// GoldenStaffBottlesCount holds the next level's price, 8000, which the reopened store
		// shows.
		Assert.Equal(8000, PlayerPrefs.GetInt("GoldenStaffBottlesCount"));

		Open("GameScene");
		// Two bought levels give a 9 second magnet.
		Assert.Equal(9f, PowerUp.GetDuration(PowerUp.PowerUpType.GoldenStaff));
		// OpenStore sets only TotalBottles, so the level and next price read back from
		// PlayerPrefs.
		OpenStore(0);
		Assert.True(Shows("8,000"));
		Assert.Equal(2, LevelMarksOn());
	}

	[Fact]
	public void TheLastLevelIsBoughtAndReportedAndTakesNoMore()
	{
		// Level 4 with a next price of 15000: 20000 - 15000 leaves 5000 and reaches level 5, the
		// last.
		PlayerPrefs.SetInt("WormHoleLevel", 4);
		PlayerPrefs.SetInt("WormHoleBottlesCount", 15000);
		OpenStore(20000);
		TapBuy("Warp mode");
		Assert.Equal(5000, Gems);
		Assert.Equal(5, PlayerPrefs.GetInt("WormHoleLevel"));
		Assert.True(Shows("Bought"));
		Assert.Contains(Social.reported, id => id.EndsWith(".fullyupgradedoodledoo"));

		// At the last level Buy takes nothing and, unlike too few gems, shows no Get Gems.
		TapBuy("Warp mode");
		Assert.Equal(5000, Gems);
		Assert.False(Shows("Get Gems"));
	}

	[Fact]
	public void TooFewGemsShowGetGemsAndTakeNothing()
	{
		// 999 is below each row's price: 1,000, 25,000 and 50,000.
		OpenStore(999);
		foreach (string row in new[] { "Magnet", "Kuririn", "Survival Mode" })
		{
			TapBuy(row);
			Assert.True(Shows("Get Gems"));
			Assert.Equal(999, Gems);
			Tap("Ok");
			Assert.False(Shows("Get Gems"));
			// Two scrolls of 400, 800 in all, bring Kuririn and then Survival Mode into view
			// before their taps.
			Host.Scroll(400);
		}
		Assert.False(StoreMenuController.IsVehicleBought(PersonController.PlayerVehicle.HoverBoard));
		// Both keys read 0 when unset, so the sum is 0 only if neither was written nonzero.
		Assert.Equal(0, PlayerPrefs.GetInt("GoldenStaffLevel") + PlayerPrefs.GetInt("SurvivalModeIsBought"));
	}

	[Fact]
	public void BuyingAHeroTakesThePriceAndSelectsIt()
	{
		OpenStore(30000);
		Host.Scroll(400);
		TapBuy("Kuririn");
		// 30000 - 25000 = 5000, and the hero bought is also the one selected.
		Assert.Equal(5000, Gems);
		Assert.Equal((int)PersonController.PlayerVehicle.HoverBoard, PlayerPrefs.GetInt(StoreMenuController.PlayerVehicleKey));
		Assert.True(StoreMenuController.IsVehicleBought(PersonController.PlayerVehicle.HoverBoard));
		Assert.False(StoreMenuController.IsVehicleBought(PersonController.PlayerVehicle.StolenCape));
		Assert.Contains(Social.reported, id => id.EndsWith(".unlockhoverboard"));
		Assert.Equal("Active", PriceOf("Kuririn"));
		// An owned, active hero's Buy takes nothing.
		TapBuy("Kuririn");
		Assert.Equal(5000, Gems);

		// The first hero's button has no text and is named by its background; selecting it turns
		// Kuririn from Active to Bought.
		Tap("[hero1]");
		Assert.Equal((int)PersonController.PlayerVehicle.TheFatDragon, PlayerPrefs.GetInt(StoreMenuController.PlayerVehicleKey));
		Assert.Equal("Bought", PriceOf("Kuririn"));
	}

	/// <summary>
	/// The price, or Bought/Active, beside a row's name.
	/// </summary>
	private static string PriceOf(string row)
	{
		Rect name = Drawn(row);
		// The price label is drawn at the name's y, 190 pixels right of it; Single fails if none
		// or several match.
		return GUI.drawn.Single(record => record.rect.y == name.y && record.rect.x == name.x + 190).text;
	}

	[Fact]
	public void UnlockingSurvivalModeBuysIt()
	{
		OpenStore(60000);
		Host.Scroll(1000);
		TapBuy("Survival Mode");
		// 60000 - 50000 = 10000.
		Assert.Equal(10000, Gems);
		Assert.Equal(1, PlayerPrefs.GetInt("SurvivalModeIsBought"));
		Assert.True(Shows("Bought"));
	}

	[Fact]
	public void FreeGemsPlayTheVideoAndReward()
	{
		OpenStore(0);
		// The reward of 1000 is given on the tap itself.
		Tap("Free Gems");
		Assert.Equal(1000, Gems);
		Assert.True(Shows("Reward Gems"));
		// While the reward dialog is open, Buy and Back change neither the gems nor the dialog;
		// only Ok closes it.
		TapBuy("Magnet");
		Tap("Back");
		Assert.Equal(1000, Gems);
		Assert.True(Shows("Reward Gems"));
		Tap("Ok");
		Assert.False(Shows("Reward Gems"));
	}

	[Fact]
	public void BackShowsTheMainMenuAndLeavesNoRowChecked()
	{
		OpenStore(0);
		// Tapping a row's name checks it and shows its description.
		Tap("Magnet");
		Assert.True(Shows("Increase the duration of the Magnet"));
		Tap("Back");
		Assert.True(Shows("Main Menu"));
		Tap("Store");
		// Reopening must show no description, so Back has cleared the checked row.
		Assert.False(Shows("Increase the duration of the Magnet"));
	}
}
