using UnityEngine;
using System.Collections.Generic;
using Soomla;
using Soomla.Store;

namespace HoverboardHank{
	public class HHStore : MonoBehaviour {

		/// <summary>
		/// Gets the item by item identifier.
		/// </summary>
		/// <returns>The item by item identifier.</returns>
		/// <param name="itemId">Item identifier.</param>
		public static VirtualItem GetItemByItemId(string itemId) {

			VirtualItem retVal = Soomla.Store.StoreInfo.GetItemByItemId(itemId);

			return retVal;
		}

		/// <summary>
		/// Gets the good by item identifier.
		/// </summary>
		/// <returns>The good by item identifier.</returns>
		/// <param name="itemId">Item identifier.</param>
		public static VirtualGood GetGoodByItemId(string itemId) {
			// This is a direct cast, so an item that is not a VirtualGood throws
			// InvalidCastException. A null lookup result passes through as null.
			return (VirtualGood) GetItemByItemId(itemId);
		}

		/// <summary>
		/// Gets the categories for default character.
		/// </summary>
		/// <returns>The categories for default character.</returns>
		public static List<VirtualCategory> GetCategoriesForDefaultCharacter() {
			List<VirtualCategory> retVal = new List<VirtualCategory>();

			// The list order is kept exactly as added, so anything iterating these categories sees
			// accessories first, then clothing, then boosts.
			retVal.Add(HHStoreAssets.HATS_CATEGORY);
			retVal.Add(HHStoreAssets.GLASSES_CATEGORY);
			retVal.Add(HHStoreAssets.HEADPHONES_CATEGORY);
			retVal.Add(HHStoreAssets.BACKPACKS_CATEGORY);

			retVal.Add(HHStoreAssets.TOPS_CATEGORY);
			retVal.Add(HHStoreAssets.BOTTOMS_CATEGORY);
			retVal.Add(HHStoreAssets.SHOES_CATEGORY);
			retVal.Add(HHStoreAssets.BOOSTS_CATEGORY);

			return retVal;
		}

		/// <summary>
		/// Gets all categories.
		/// </summary>
		/// <returns>The categories.</returns>
		public static List<VirtualCategory> GetCategories() {
			return Soomla.Store.StoreInfo.Categories;
		}

		/// <summary>
		/// Gets the goods.
		/// </summary>
		/// <returns>The goods.</returns>
		public static List<VirtualGood> GetGoods() {
			return Soomla.Store.StoreInfo.Goods;
		}

		/// <summary>
		/// Gets the currency packs.
		/// </summary>
		/// <returns>The currency packs.</returns>
		public static List<VirtualCurrencyPack> GetCurrencyPacks() {
			return Soomla.Store.StoreInfo.CurrencyPacks;
		}


		/// <summary>
		/// Gets the good item ids for category.
		/// </summary>
		/// <returns>The good item identifiers for category.</returns>
		/// <param name="category">Category.</param>
		public static List<string> GetGoodItemIds(VirtualCategory category) {
			return category.GoodItemIds;
		}

		/// <summary>
		/// Gets the name of the category.
		/// </summary>
		/// <returns>The category name.</returns>
		/// <param name="category">Category.</param>
		public static string GetCategoryName(VirtualCategory category) {
			return category.Name;
		}

		/// <summary>
		/// Gets the name of the good.
		/// </summary>
		/// <returns>The good name.</returns>
		/// <param name="good">Good.</param>
		public static string GetGoodName(VirtualGood good) {
			return good.Name;
		}

		/// <summary>
		/// Gets the good description.
		/// </summary>
		/// <returns>The good description.</returns>
		/// <param name="good">Good.</param>
		public static string GetGoodDescription(VirtualGood good) {
			return good.Description;
		}

		/// <summary>
		/// Gets the good price.
		/// </summary>
		/// <returns>The good price.</returns>
		/// <param name="good">Good.</param>
		public static string GetGoodPrice(VirtualGood good) {
			// This uses the purchase type's own price string, so coin-priced goods and
			// market-priced goods may format differently.
			string retVal = good.PurchaseType.GetPrice();
			return retVal;
		}

		/// <summary>
		/// Gets the name of the currency pack.
		/// </summary>
		/// <returns>The currency pack name.</returns>
		/// <param name="pack">Pack.</param>
		public static string GetCurrencyPackName(VirtualCurrencyPack pack) {
			return pack.Name;
		}

		/// <summary>
		/// Gets the currency pack description.
		/// </summary>
		/// <returns>The currency pack description.</returns>
		/// <param name="pack">Pack.</param>
		public static string GetCurrencyPackDescription(VirtualCurrencyPack pack ) {
			return pack.Description;
		}

		/// <summary>
		/// Gets the currency pack product identifier.
		/// </summary>
		/// <returns>The currency pack product identifier.</returns>
		/// <param name="pack">Pack.</param>
		public static string GetCurrencyPackProductId(VirtualCurrencyPack pack ) {
			return pack.ItemId;

		}

		/// <summary>
		/// Gets the currency pack currency amount.
		/// </summary>
		/// <returns>The currency pack currency amount.</returns>
		/// <param name="pack">Pack.</param>
		public static int GetCurrencyPackCurrencyAmount(VirtualCurrencyPack pack ) {
			return pack.CurrencyAmount;
		}

		/// <summary>
		/// Gets the currency pack price.
		/// </summary>
		/// <returns>The currency pack price.</returns>
		/// <param name="pack">Pack.</param>
		public static string GetCurrencyPackPrice(VirtualCurrencyPack pack ) {
			// This casts to PurchaseWithMarket, so the pack must be sold through the market, or
			// the cast throws.
			string retVal = ((PurchaseWithMarket) pack.PurchaseType).MarketItem.MarketPriceAndCurrency;
			// The localized store string is empty until market details are loaded. The fallback
			// uses the catalog price with two decimals, for example 0.99 becomes "0.99" and 2.5
			// becomes "2.50", with no currency sign.
			if(string.IsNullOrEmpty(retVal)) {
				retVal = ((PurchaseWithMarket) pack.PurchaseType).MarketItem.Price.ToString("0.00");
			}
			return retVal;
		}

		/// <summary>
		/// Gets the default character.
		/// </summary>
		/// <returns>The default character.</returns>
		public static VirtualGood GetDefaultCharacter() {
			return HHStoreAssets.CHARACTER_A;
		}

		/// <summary>
		/// Gets the default hoverboard.
		/// </summary>
		/// <returns>The default hoverboard.</returns>
		public static VirtualGood GetDefaultHoverboard() {
			return HHStoreAssets.HOVERBOARD_A;
		}

		/// <summary>
		/// Gets the category for virtual good.
		/// </summary>
		/// <returns>The category for virtual good.</returns>
		/// <param name="vgItemId">Vg item identifier.</param>
		public static VirtualCategory GetCategoryForVirtualGood(string vgItemId) {
			return Soomla.Store.StoreInfo.GetCategoryForVirtualGood(vgItemId);
		}

		/// <summary>
		/// Gets the currency pack.
		/// </summary>
		/// <returns>The currency pack.</returns>
		/// <param name="itemId">Item identifier.</param>
		public static VirtualCurrencyPack GetCurrencyPack(string itemId) {
			// The lookup is by market product id, not by item id, and the result is cast directly.
			// A purchasable item that is not a currency pack throws.
			return (VirtualCurrencyPack) GetPurchasableItem(itemId);
		}

		/// <summary>
		/// Gets the purchasable item.
		/// </summary>
		/// <returns>The purchasable item.</returns>
		/// <param name="itemId">Item identifier.</param>
		public static PurchasableVirtualItem GetPurchasableItem(string itemId) {
			return Soomla.Store.StoreInfo.GetPurchasableItemWithProductId(itemId);
		}

		/// <summary>
		/// Determines if is item owned for the specified itemId.
		/// </summary>
		/// <returns><c>true</c> if is item owned the specified itemId; otherwise, <c>false</c>.</returns>
		/// <param name="itemId">Item identifier.</param>
		public static bool IsItemOwned(string itemId) {
			// Ownership means a balance above zero, so goods with several units still count once.
			int count = StoreInventory.GetItemBalance(itemId);
			return count > 0;
		}

		/// <summary>
		/// Determines if user can afford item.
		/// </summary>
		/// <returns><c>true</c> if can afford item the specified itemId; otherwise, <c>false</c>.</returns>
		/// <param name="itemId">Item identifier.</param>
		public static bool CanAffordItem(string itemId) {
			return StoreInventory.CanAfford(itemId);
		}

		/// <summary>
		/// Gets the coin balance.
		/// </summary>
		/// <returns>The coin balance.</returns>
		public static int GetCoinBalance() {
			return StoreInventory.GetItemBalance(HHStoreAssets.COIN_CURRENCY_ITEM_ID);
		}

		/// <summary>
		/// Buys the item.
		/// </summary>
		/// <param name="itemId">Item identifier.</param>
		public static void BuyItem(string itemId) {
			StoreInventory.BuyItem(itemId);
		}

		/// <summary>
		/// Restores transactions.
		/// </summary>
		public static void RestoreTransactions() {
			SoomlaStore.RestoreTransactions();
		}

		/// <summary>
		/// Gives the item.
		/// </summary>
		/// <param name="itemId">Item identifier.</param>
		/// <param name="amount">Amount.</param>
		public static void GiveItem(string itemId, int amount) {
			StoreInventory.GiveItem(itemId, amount);
		}

		/// <summary>
		/// Takes the item.
		/// </summary>
		/// <param name="itemId">Item identifier.</param>
		/// <param name="amount">Amount.</param>
		public static void TakeItem(string itemId, int amount) {
			StoreInventory.TakeItem(itemId, amount);
		}

		/// <summary>
		/// Gives the coins.
		/// </summary>
		/// <param name="amount">Amount.</param>
		public static void GiveCoins(int amount) {
			StoreInventory.GiveItem(HHStoreAssets.COIN_CURRENCY.ItemId, amount);
		}

		/// <summary>
		/// Items owned by default.
		/// </summary>
		/// <returns>The items.</returns>
		public static List<string> DefaultItems() {
			// A new list is built on every call, so callers may change it without affecting later
			// calls. Each id must exist in the store catalog.
			List<string> retVal = new List<string>(){
				"equippable_character_A",
				"equippable_good_hats_no_hat",
				"equippable_good_glasses_no_glasses",
				"equippable_good_headphones_no_headphones",
				"equippable_good_backpacks_no_backpack",
				"equippable_good_tops_hoodie_gray",
				"equippable_good_bottoms_jeans_gray",
				"equippable_good_shoes_white",
				"equippable_good_boost_hoverboard_A"
			};

			return retVal;
		}

		/// <summary>
		/// Give all items in DefaultItems() to the user if they don't already own them.
		/// </summary>
		public static void GiveAndEquipDefaultItems() {
			// Only items the user does not own are given and equipped, so calling this again keeps
			// the user's current equipment choices.
			foreach (string itemId in DefaultItems()) {
				if(!IsItemOwned(itemId)) {
					// The good is given before it is equipped so the user owns it at the moment of
					// equipping.
					StoreInventory.GiveItem(itemId, 1);
					StoreInventory.EquipVirtualGood(itemId);
				}
			}
		}

		/// <summary>
		/// Equips the good with the itemId in the catalog
		/// The saved upgrade level will still be in effect.
		/// </summary> 
		/// <param name="vgItemId">Virtual Good ItemId to equip</param>
		public static void EquippableVirtualGoodSelected(string vgItemId) {
			// Equipping goes through SOOMLA, which applies the good's equipping model. Any saved
			// upgrade level on the good is unchanged.
			StoreInventory.EquipVirtualGood(vgItemId);
		}
		
		/// <summary>
		/// Determines if is equipped with the specified vgItemId.
		/// </summary>
		/// <returns><c>true</c> if is equipped with the specified vgItemId; otherwise, <c>false</c>.</returns>
		/// <param name="vgItemId">The virtual good item identifier to check</param> 
		public static bool IsEquipped(string vgItemId) {
			return StoreInventory.IsVirtualGoodEquipped(vgItemId);
		}

		/// <summary>
		/// Unequip the currently equipped item for the category.
		/// </summary>
		/// <param name="category">Category.</param>
		public static void UnequipVirtualGoodInCategory(VirtualCategory category) {
			// The result is dereferenced without a check, so callers must only use this on a
			// category that currently has an equipped good.
			EquippableVG equippable = GetEquippedVirtualGoodInCategory(category);
			StoreInventory.UnEquipVirtualGood(equippable.ItemId);
		}

		/// <summary>
		/// Unequips the good of the virtual good item identifier..
		/// </summary>
		/// <param name="vgItemId">Vg item identifier.</param>
		public static void UnequipVirtualGood( string vgItemId ) {
			StoreInventory.UnEquipVirtualGood(vgItemId);
		}
		
		/// <summary>
		/// Gets the equipped virtual good in category.
		/// </summary>
		/// <returns>The equipped virtual good in category.</returns>
		/// <param name="category">Category.</param>
		public static EquippableVG GetEquippedVirtualGoodInCategory(VirtualCategory category) {
			return StoreInventory.GetEquippedVirtualGood(category);
		}
		
		/// <summary>
		/// Gets the upgrades for the item with the virtual good item identifier.
		/// </summary>
		/// <returns>The upgrades.</returns>
		/// <param name="vgItemId">Vg item identifier.</param>
		public static List<UpgradeVG> GetUpgrades(string vgItemId) {
			// This reads upgrade definitions from the catalog, not from the user's inventory.
			return StoreInfo.GetUpgradesForVirtualGood( vgItemId );
		}

		/// <summary>
		/// This counts the upgrade steps defined for the good, which can be compared with
		/// GetUpgradeLevel to tell whether the good is at its last level.
		/// </summary>
		public static int GetUpgradesCount(string vgItemId) {
			return GetUpgrades(vgItemId).Count;
		}

		/// <summary>
		/// Purchases or upgrades the good with the give VirtualGood ItemId
		/// </summary>
		/// <param name="vgItemId">Virtual Good Item Id to upgrade</param>
		public static void UpgradeGood(string vgItemId) {
			// SOOMLA charges for and applies the next upgrade step, which gives the purchase or
			// upgrade behaviour named in the summary above.
			StoreInventory.UpgradeGood(vgItemId);
		}
	
		/// <summary>
		/// Gets the upgrade level.
		/// </summary>
		/// <returns>The upgrade level.</returns>
		/// <param name="vgItemId">Vg item identifier.</param>
		public static int GetUpgradeLevel( string vgItemId ) {
			// The level comes from the user's inventory, so it is kept per user, unlike the
			// catalog list in GetUpgrades.
			return StoreInventory.GetGoodUpgradeLevel( vgItemId );
		}
	}
}
