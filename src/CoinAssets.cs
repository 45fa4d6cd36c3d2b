using Soomla.Store;

/// <summary>
/// The coin store's assets: one currency and the five chip packs sold on the market, the packs of
/// the chip store's paid rows.
/// </summary>
public class CoinAssets : IStoreAssets
{
	public const string COIN_CURRENCY_ITEM_ID = "currency_coin";

	public static VirtualCurrency COIN_CURRENCY = new VirtualCurrency { Name = "Coins", ItemId = COIN_CURRENCY_ITEM_ID };

	public static VirtualCurrencyPack COIN_PACK_1 = Pack("coinpack_1", 7500, IDs.UpgradeEverythingInAppPurchaseId, 1.99);
	public static VirtualCurrencyPack COIN_PACK_2 = Pack("coinpack_2", 45000, IDs.UpgradeEverythingInAppPurchaseId1, 4.99);
	public static VirtualCurrencyPack COIN_PACK_3 = Pack("coinpack_3", 180000, IDs.UpgradeEverythingInAppPurchaseId2, 9.99);
	public static VirtualCurrencyPack COIN_PACK_4 = Pack("coinpack_4", 500000, IDs.UpgradeEverythingInAppPurchaseId3, 11.99);
	public static VirtualCurrencyPack COIN_PACK_5 = Pack("coinpack_5", 1200000, IDs.UpgradeEverythingInAppPurchaseId4, 14.99);

	public VirtualCurrency[] GetCurrencies()
	{
		return new[] { COIN_CURRENCY };
	}

	public VirtualCurrencyPack[] GetCurrencyPacks()
	{
		return new[] { COIN_PACK_1, COIN_PACK_2, COIN_PACK_3, COIN_PACK_4, COIN_PACK_5 };
	}

	/// <summary>
	/// The item id of the pack sold under that market product id; null when none is.
	/// </summary>
	public static string GetPackItemId(string productId)
	{
		foreach (VirtualCurrencyPack pack in new CoinAssets().GetCurrencyPacks())
		{
			if (pack.ProductId == productId)
				return pack.ItemId;
		}
		return null;
	}

	private static VirtualCurrencyPack Pack(string itemId, int chips, string productId, double price)
	{
		return new VirtualCurrencyPack
		{
			Name = chips + " Chips",
			ItemId = itemId,
			CurrencyAmount = chips,
			CurrencyItemId = COIN_CURRENCY_ITEM_ID,
			ProductId = productId,
			Price = price
		};
	}
}
