using System.Collections.Generic;
using Soomla.Store;

/// <summary>
/// What the game knows of the store: its currencies and their balances.
/// </summary>
public static class CoinLocalStoreInfo
{
	public static List<VirtualCurrency> VirtualCurrencies = new List<VirtualCurrency>();

	public static Dictionary<string, int> CurrencyBalanceMap = new Dictionary<string, int>();

	public static void Init()
	{
		VirtualCurrencies = new List<VirtualCurrency>(StoreInfo.Currencies);
		UpdateBalances();
	}

	public static void UpdateBalances()
	{
		foreach (VirtualCurrency currency in VirtualCurrencies)
			CurrencyBalanceMap[currency.ItemId] = StoreInventory.GetItemBalance(currency.ItemId);
	}
}
