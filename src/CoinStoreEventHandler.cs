/*
 * Connects Soomla store events to the game: the constructor subscribes instance methods to the
 * static StoreEvents, and the store calls them as purchases and balance changes happen. A
 * completed market purchase of coinpack_1 to coinpack_5 credits a fixed bottle count through
 * StatsController and shows a success dialog. Balance changes refresh CoinLocalStoreInfo, and
 * store initialization grants a starting currency amount; most other handlers only log. The events
 * are static, so every constructed instance adds its own set of subscriptions, and
 * SoomlaInitialize creates only one instance, behind a static null check.
 */
using Soomla.Store;
using UnityEngine;

public class CoinStoreEventHandler
{
			
			/// <summary>
			/// Bottles credited per pack: this constant goes with coinpack_1, then Quantity1 to
			/// Quantity4 go with coinpack_2 to coinpack_5 (45000, 180000, 500000, 1200000).
			/// </summary>
			const int UpgradeEverythingBottlesQuantity = 7500;
			const int UpgradeEverythingBottlesQuantity1 = 45000;
			const int UpgradeEverythingBottlesQuantity2 = 180000;
			const int UpgradeEverythingBottlesQuantity3 = 500000;
			const int UpgradeEverythingBottlesQuantity4 = 1200000;
	/// <summary>
	/// Every pack's credit passes through this one call to StatsController.BuyBottleOnStore.
	/// </summary>
	static void AddBottlesToTotalBottlesCount (int addBottleCount)
	{
		StatsController.Instance.BuyBottleOnStore(addBottleCount);
	}

	//Constructor, inits all event handlers
	public CoinStoreEventHandler()
	{
				// This class has no matching unsubscription, so once constructed the instance
				// stays referenced by the static events.
				StoreEvents.OnMarketPurchase += onMarketPurchase;

				StoreEvents.OnMarketRefund += onMarketRefund;
				StoreEvents.OnItemPurchased += onItemPurchased;
				StoreEvents.OnGoodEquipped += onGoodEquipped;
				StoreEvents.OnGoodUnEquipped += onGoodUnequipped;
				StoreEvents.OnGoodUpgrade += onGoodUpgrade;
				StoreEvents.OnBillingSupported += onBillingSupported;
				StoreEvents.OnBillingNotSupported += onBillingNotSupported;
				StoreEvents.OnMarketPurchaseStarted += onMarketPurchaseStarted;
				StoreEvents.OnItemPurchaseStarted += onItemPurchaseStarted;
				StoreEvents.OnUnexpectedErrorInStore += onUnexpectedErrorInStore;
				StoreEvents.OnCurrencyBalanceChanged += onCurrencyBalanceChanged;
				StoreEvents.OnGoodBalanceChanged += onGoodBalanceChanged;
				StoreEvents.OnMarketPurchaseCancelled += onMarketPurchaseCancelled;
				StoreEvents.OnRestoreTransactionsStarted += onRestoreTransactionsStarted;
				StoreEvents.OnRestoreTransactionsFinished += onRestoreTransactionsFinished;
				StoreEvents.OnSoomlaStoreInitialized += onSoomlaStoreInitialized;
				StoreEvents.OnIabServiceStarted += onIabServiceStarted;
				StoreEvents.OnIabServiceStopped += onIabServiceStopped;
				
	}


	/// <summary>
	/// Matches the purchased item's id by exact string comparison. An id that is not listed falls
	/// through and is only logged, and test_purchased is likewise only logged. Example: coinpack_3
	/// credits 180000 bottles, shows the dialog and logs "Added 180000".
	/// </summary>
	public void onMarketPurchase(PurchasableVirtualItem pvi, string purchaseToken, string payload, string str){
		Debug.Log("Just purchased an item with itemId: " + pvi.ItemId);
		if (pvi.ItemId.Equals("test_purchased") ){
	  		Debug.Log ("Added 1000 coins (test_purchase) ");
	
		} else if (pvi.ItemId.Equals("coinpack_1")){
								AddBottlesToTotalBottlesCount(UpgradeEverythingBottlesQuantity);
								StatsController.Instance.showDialog("Purchase successful", "The purchase was done successfully.");
								Debug.Log ("Added " + UpgradeEverythingBottlesQuantity);

		} else if (pvi.ItemId.Equals("coinpack_2")){
									AddBottlesToTotalBottlesCount(UpgradeEverythingBottlesQuantity1);
									StatsController.Instance.showDialog("Purchase successful", "The purchase was done successfully.");
									Debug.Log ("Added " + UpgradeEverythingBottlesQuantity1);

		} else if (pvi.ItemId.Equals("coinpack_3")){
									AddBottlesToTotalBottlesCount(UpgradeEverythingBottlesQuantity2);
									StatsController.Instance.showDialog("Purchase successful", "The purchase was done successfully.");
									Debug.Log ("Added " + UpgradeEverythingBottlesQuantity2);

		} else if (pvi.ItemId.Equals("coinpack_4")){
									AddBottlesToTotalBottlesCount(UpgradeEverythingBottlesQuantity3);
									StatsController.Instance.showDialog("Purchase successful", "The purchase was done successfully.");
									Debug.Log ("Added " + UpgradeEverythingBottlesQuantity3);

		} else if (pvi.ItemId.Equals("coinpack_5")){
									AddBottlesToTotalBottlesCount(UpgradeEverythingBottlesQuantity4);
									StatsController.Instance.showDialog("Purchase successful", "The purchase was done successfully.");
									Debug.Log ("Added " + UpgradeEverythingBottlesQuantity4);

		}
		
	}

	public void onMarketRefund(PurchasableVirtualItem pvi){
		Debug.Log ("onMarketRefund itemId: " + pvi.ItemId);
	}
	
	public void onItemPurchased(PurchasableVirtualItem pvi, string payload){
		Debug.Log ("onItemPurchased itemId: " + pvi.ItemId);
	}
	
	public void onGoodEquipped(EquippableVG good){
		Debug.Log("onGoodEquipped itemId: " + good.ItemId);
	}
	
	public void onGoodUnequipped(EquippableVG good){
		Debug.Log("onGoodUnequipped itemId: " + good.ItemId);
	}
	
	public void onGoodUpgrade(VirtualGood good, UpgradeVG currentUpgrade){
		Debug.Log ("onGoodUpgrade good: " + good.ItemId);
	}
	
	public void onBillingSupported(){
		Debug.Log ("onBillingSupported  ");
	}
	
	public void onBillingNotSupported(){
		Debug.Log ("onBillingNotSupported itemId: " );
	}
	
	public void onMarketPurchaseStarted(PurchasableVirtualItem pvi) {
		Debug.Log("onMarketPurchaseStarted itemId: " + pvi.ItemId);
	}
	
	public void onItemPurchaseStarted(PurchasableVirtualItem pvi) {
		Debug.Log("onItemPurchaseStarted itemId: " + pvi.ItemId);
	}
	
	public void onMarketPurchaseCancelled(PurchasableVirtualItem pvi){
		Debug.Log("onMarketPurchaseCancelled itemId: " + pvi.ItemId);
	}
	
	public void onUnexpectedErrorInStore(string message){
		Debug.Log ("onUnexpectedErrorInStore message: " + message);
	}
	
	public void onCurrencyBalanceChanged(VirtualCurrency virtualCurrency, int balance, int amountAdded){
		// Re-reads balances into the local cache after any currency change, so values shown from
		// CoinLocalStoreInfo follow the store.
		CoinLocalStoreInfo.UpdateBalances();
		
		Debug.Log ("onCurrencyBalanceChanged ");
	}


	public void onGoodBalanceChanged(VirtualGood good, int balance, int amountAdded){
		CoinLocalStoreInfo.UpdateBalances();
		Debug.Log ("onGoodBalanceChanged good: " + good.Name + " ,balance:" + balance);
	}
	
	public void onRestoreTransactionsStarted(){
		Debug.Log ("onRestoreTransactionsStarted ");
	}
	
	public void onRestoreTransactionsFinished(bool success){
		Debug.Log ("onRestoreTransactionsFinished : " + (success ? "seccess" : "failed"));
	}

	/// <summary>
	/// Runs when the store finishes initializing. It loads the local store info first because the
	/// following lines read its currency list, then gives 4000 of the first listed currency. The
	/// grant repeats each time this event fires and is skipped when no currencies are defined.
	/// </summary>
	public void onSoomlaStoreInitialized()
	{
				CoinLocalStoreInfo.Init();
				if (CoinLocalStoreInfo.VirtualCurrencies.Count > 0) {
						try {
								StoreInventory.GiveItem (CoinLocalStoreInfo.VirtualCurrencies [0].ItemId, 4000);
								Debug.Log ("SOOMLA ExampleEventHandler Currency balance:" + StoreInventory.GetItemBalance (CoinLocalStoreInfo.VirtualCurrencies [0].ItemId));
						} catch (VirtualItemNotFoundException e) {
								Debug.Log ("SOOMLA ExampleEventHandler " + e.Message);
						}	
				}
	}//SoomlaStoreInitialized
		
	public void onIabServiceStarted(){
		
	}
	
	public void onIabServiceStopped(){
		
	}
}
