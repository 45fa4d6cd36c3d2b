// Stand-in for the Soomla store plug-in and the app store behind it: it keeps the registered
// currencies and packs and the currency balances, and raises the store's events. The app store
// answers unpaid: a market purchase is cancelled unless a test's own call sets AppStore.answersPaid.
using System;
using System.Collections.Generic;

namespace Soomla.Store
{
	public interface IStoreAssets
	{
		VirtualCurrency[] GetCurrencies();

		VirtualCurrencyPack[] GetCurrencyPacks();
	}

	/// <summary>
	/// The app store's stand-in. It never takes money; only tests set answersPaid.
	/// </summary>
	public static class AppStore
	{
		public static bool answersPaid;
	}

	public static class StoreInfo
	{
		public static List<VirtualCurrency> Currencies = new List<VirtualCurrency>();

		public static List<VirtualCurrencyPack> CurrencyPacks = new List<VirtualCurrencyPack>();
	}

	public static class SoomlaStore
	{
		public static void Initialize(IStoreAssets assets)
		{
			StoreInfo.Currencies = new List<VirtualCurrency>(assets.GetCurrencies());
			StoreInfo.CurrencyPacks = new List<VirtualCurrencyPack>(assets.GetCurrencyPacks());
			StoreEvents.OnSoomlaStoreInitialized();
		}
	}

	public static class StoreInventory
	{
		private static readonly Dictionary<string, int> balances = new Dictionary<string, int>();

		/// <summary>
		/// Asks the app store for a pack; when it is paid, the pack's currency is added.
		/// </summary>
		public static void BuyItem(string itemId)
		{
			VirtualCurrencyPack pack = StoreInfo.CurrencyPacks.Find(item => item.ItemId == itemId);
			if (pack == null)
				throw new VirtualItemNotFoundException(itemId);
			StoreEvents.OnMarketPurchaseStarted(pack);
			if (!AppStore.answersPaid)
			{
				StoreEvents.OnMarketPurchaseCancelled(pack);
				return;
			}
			StoreEvents.OnMarketPurchase(pack, Guid.NewGuid().ToString(), string.Empty, string.Empty);
			GiveItem(pack.CurrencyItemId, pack.CurrencyAmount);
			StoreEvents.OnItemPurchased(pack, string.Empty);
		}

		public static void GiveItem(string itemId, int amount)
		{
			VirtualCurrency currency = StoreInfo.Currencies.Find(item => item.ItemId == itemId);
			if (currency == null)
				throw new VirtualItemNotFoundException(itemId);
			balances[itemId] = GetItemBalance(itemId) + amount;
			StoreEvents.OnCurrencyBalanceChanged(currency, balances[itemId], amount);
		}

		public static int GetItemBalance(string itemId)
		{
			int balance;
			balances.TryGetValue(itemId, out balance);
			return balance;
		}
	}
}
