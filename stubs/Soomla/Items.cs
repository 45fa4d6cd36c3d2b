// Stand-in for the Soomla store plug-in: the kinds of virtual items the game's scripts name.
using System;

namespace Soomla.Store
{
	public class VirtualItem
	{
		public string Name;

		public string ItemId;
	}

	public class PurchasableVirtualItem : VirtualItem
	{
	}

	public class VirtualCurrency : VirtualItem
	{
	}

	/// <summary>
	/// An amount of a currency, sold on the market under a product id at a price.
	/// </summary>
	public class VirtualCurrencyPack : PurchasableVirtualItem
	{
		public int CurrencyAmount;

		public string CurrencyItemId;

		public string ProductId;

		public double Price;
	}

	public class VirtualGood : PurchasableVirtualItem
	{
	}

	public class EquippableVG : VirtualGood
	{
	}

	public class UpgradeVG : VirtualGood
	{
	}

	public class VirtualItemNotFoundException : Exception
	{
		public VirtualItemNotFoundException(string itemId) : base("No virtual item with id '" + itemId + "'")
		{
		}
	}
}
