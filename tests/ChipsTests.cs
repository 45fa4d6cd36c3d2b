using System.Linq;
using Soomla.Store;
using UnityEngine;
using Xunit;

public class ChipsTests : PlayTest
{
	private static void OpenChips()
	{
		OpenMenu();
		Tap("Chips");
	}

	[Fact]
	public void PaidRowsAndTheBannerStartPurchasesThatTheAppStoreCancels()
	{
		OpenChips();
		string[] rows = GUI.drawn.Where(record => record.text.StartsWith("Get ")).Select(record => record.text).ToArray();
		Assert.Equal(new[] { "Get 1200000 Chips", "Get 500000 Chips", "Get 180000 Chips", "Get 45000 Chips" }, rows);
		Assert.True(Shows("$14.99") && Shows("1,200,000"));

		// Tap takes the first drawn record with that text, so this is the top row's Buy; it only
		// logs the click, and no market purchase starts until the row's name is tapped.
		Tap("Buy");
		Assert.Contains("Buy button 'Get 1200000 Chips' clicked", log.ToString());
		Assert.DoesNotContain("onMarketPurchaseStarted", log.ToString());

		Tap("Get 1200000 Chips");
		Assert.Contains("onMarketPurchaseStarted itemId: coinpack_5\nonMarketPurchaseCancelled itemId: coinpack_5", log.ToString());
		Assert.Equal(0, Gems);

		Tap("Back");
		// The banner is a button without text, so GUI.Record names it by its background; it asks
		// for the first pack.
		Tap("[banner]");
		Assert.Contains("onMarketPurchaseCancelled itemId: coinpack_1", log.ToString());
		Assert.Equal(0, Gems);
	}

	[Fact]
	public void APaidPurchaseAddsThePacksChipsAndSaysSo()
	{
		OpenChips();
		// Set after opening; PlayTest's Dispose clears it, so later tests are unpaid again.
		AppStore.answersPaid = true;
		Tap("Get 500000 Chips");
		Assert.Equal(500000, Gems);
		Assert.True(Shows("Purchase successful"));

		Open("CoinStore");
		Find("CoinStore").SendMessage("Buy1");
		// 500000 from the row plus 7500 from CoinStore's Buy1 message gives 507500.
		Assert.Equal(507500, Gems);
		Assert.Contains("Purchase successful: The purchase was done successfully.", log.ToString());
	}

	[Fact]
	public void WatchVideoRewardsAndBackReturnsToTheStore()
	{
		OpenChips();
		// Watch Video lies below the first screen, so the page is scrolled until its button is
		// recorded.
		Host.Scroll(1000);
		Tap("Watch Video");
		Assert.Equal(1000, Gems);
		Tap("Ok");
		Assert.False(Shows("Reward Gems"));
		Tap("Back");
		Assert.True(Shows("Powerups"));
	}

	[Fact]
	public void TheStoreStartsOnceAndFollowsBalanceChanges()
	{
		OpenMenu();
		string coins = CoinLocalStoreInfo.VirtualCurrencies.Single().ItemId;
		int balance = StoreInventory.GetItemBalance(coins);
		// StoreInventory's balances are static and PlayTest never clears them, so earlier tests
		// can leave more; hence at least 4000 rather than an exact amount.
		Assert.True(balance >= 4000);
		Assert.Equal(balance, CoinLocalStoreInfo.CurrencyBalanceMap[coins]);

		Open("CoinStore");
		Assert.Equal(balance, StoreInventory.GetItemBalance(coins));
		// GiveItem raises OnCurrencyBalanceChanged, and the local map must follow it.
		StoreInventory.GiveItem(coins, 5);
		Assert.Equal(balance + 5, CoinLocalStoreInfo.CurrencyBalanceMap[coins]);
	}

	[Fact]
	public void TheCoinStoreBuysEachPackAndGoesBackToTheLobby()
	{
		Open("CoinStore");
		// Buy1 to Buy5 ask for coinpack_1 to coinpack_5; each is cancelled, so gems stay 0.
		for (int pack = 1; pack <= 5; pack++)
		{
			Find("CoinStore").SendMessage("Buy" + pack);
			Assert.Contains("onMarketPurchaseCancelled itemId: coinpack_" + pack, log.ToString());
		}
		Assert.Equal(0, Gems);

		Find("CoinStore").SendMessage("Back");
		// LoadLevel only records the scene, which the host opens at the end of a frame, so one
		// frame must pass before the scene name changes.
		Host.Frames(1);
		Assert.Equal("Lobby", Host.SceneName);

		Open("CoinStore");
		Host.Key(KeyCode.Escape);
		Assert.Equal("Lobby", Host.SceneName);
	}
}
