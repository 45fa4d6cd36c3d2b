/*
 * Coin shop screen: each BuyN method asks the Soomla store to buy the matching coin pack, and
 * Escape or Back returns to the Lobby scene. Buying here only starts the market purchase; bottles
 * are credited later, when CoinStoreEventHandler receives the purchase event.
 */
using System;
using UnityEngine;
using Soomla.Store;

public class BuyCoin : MonoBehaviour 
{
	
	private static CoinStoreEventHandler handler;


	// Use this for initialization
	void Start () 
	{

	}
	
	// Update is called once per frame
	void Update () 
	{
		// In Unity, Escape also maps to the Android back key, so the hardware back button leaves
		// the shop.
		if (Input.GetKeyDown(KeyCode.Escape))
		{
			Application.LoadLevel("Lobby");
		}
	}

		void OnDestroy() {
				print("OnDestroy");	
			}

	public void Buy1(){
	  try
	  {
	   StoreInventory.BuyItem(CoinAssets.COIN_PACK_1.ItemId);
	  }
	  catch (Exception e)
	  {
	   // Store failures are logged and swallowed, so the button stays usable and the print below
	   // runs whether or not the purchase started.
	   Debug.Log("SOOMLA error: " + e.Message + e.StackTrace);
	  }
	  print ("buying coinpack 1");
	}
  
	public void Buy2(){
	    try
	    {
	     StoreInventory.BuyItem(CoinAssets.COIN_PACK_2.ItemId);
	    }
	    catch (Exception e)
	    {
	     Debug.Log("SOOMLA error: " + e.Message + e.StackTrace);
	    }
		print ("buying coinpack 2");
  	}


	public void Buy3(){
	    try
	    {
	     StoreInventory.BuyItem(CoinAssets.COIN_PACK_3.ItemId);
	    }
	    catch (Exception e)
	    {
	     Debug.Log("SOOMLA error: " + e.Message + e.StackTrace);
	    }
		print ("buying coinpack 3");
	}

	public void Buy4(){
	    try
	    {
	     StoreInventory.BuyItem(CoinAssets.COIN_PACK_4.ItemId);
	    }
	    catch (Exception e)
	    {
	     Debug.Log("SOOMLA error: " + e.Message + e.StackTrace);
	    }
		print ("buying coinpack 4");
	}
	public void Buy5(){
	    try
	    {
	     StoreInventory.BuyItem(CoinAssets.COIN_PACK_5.ItemId);
	    }
	    catch (Exception e)
	    {
	     Debug.Log("SOOMLA error: " + e.Message + e.StackTrace);
	    }
		print ("buying coinpack 5");
	}

	public void Back(){
		Application.LoadLevel("Lobby");
	}

}//BuyCoin
