// Stand-in for the Soomla store plug-in: the store's events, with the handler signatures that
// CoinStoreEventHandler uses.
using System;

namespace Soomla.Store
{
	public static class StoreEvents
	{
		public static Action<PurchasableVirtualItem, string, string, string> OnMarketPurchase = delegate { };
		public static Action<PurchasableVirtualItem> OnMarketRefund = delegate { };
		public static Action<PurchasableVirtualItem, string> OnItemPurchased = delegate { };
		public static Action<EquippableVG> OnGoodEquipped = delegate { };
		public static Action<EquippableVG> OnGoodUnEquipped = delegate { };
		public static Action<VirtualGood, UpgradeVG> OnGoodUpgrade = delegate { };
		public static Action OnBillingSupported = delegate { };
		public static Action OnBillingNotSupported = delegate { };
		public static Action<PurchasableVirtualItem> OnMarketPurchaseStarted = delegate { };
		public static Action<PurchasableVirtualItem> OnItemPurchaseStarted = delegate { };
		public static Action<string> OnUnexpectedErrorInStore = delegate { };
		public static Action<VirtualCurrency, int, int> OnCurrencyBalanceChanged = delegate { };
		public static Action<VirtualGood, int, int> OnGoodBalanceChanged = delegate { };
		public static Action<PurchasableVirtualItem> OnMarketPurchaseCancelled = delegate { };
		public static Action OnRestoreTransactionsStarted = delegate { };
		public static Action<bool> OnRestoreTransactionsFinished = delegate { };
		public static Action OnSoomlaStoreInitialized = delegate { };
		public static Action OnIabServiceStarted = delegate { };
		public static Action OnIabServiceStopped = delegate { };
	}
}
