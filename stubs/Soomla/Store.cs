// Replacement for the SOOMLA store (Soomla.Store): the catalogue loaded from the game's assets,
// balances, buying with coins, equipping, upgrades and the store events. Balances live in memory
// for the session. Billing is a stand-in: it answers unpaid, so a real-money purchase gives nothing.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

namespace Soomla.Store {
	public static class StoreEvents {
		public static Action OnSoomlaStoreInitialized, OnBillingSupported, OnBillingNotSupported;
		public static Action<VirtualCurrency, int, int> OnCurrencyBalanceChanged;
		public static Action<VirtualGood, int, int> OnGoodBalanceChanged;
		public static Action<PurchasableVirtualItem> OnMarketPurchaseStarted, OnMarketRefund;
		public static Action<PurchasableVirtualItem, string, Dictionary<string, string>> OnMarketPurchase;
		public static Action<PurchasableVirtualItem, string> OnItemPurchased;
		public static Action<List<MarketItem>> OnMarketItemsRefreshFinished;
		public static Action<bool> OnRestoreTransactionsFinished;
		public static Action<EquippableVG> OnGoodEquipped, OnGoodUnEquipped;
		public static Action<VirtualGood, UpgradeVG> OnGoodUpgrade;
		public static Action<int> OnUnexpectedStoreError;
	}

	// The platform billing service: there is none here, so every charge is refused. Only a test may
	// set paid.
	internal static class Billing {
		internal static bool paid;
		internal static bool Charge(MarketItem item) {
			Debug.Log("Billing: " + item.ProductId + (paid ? " paid" : " not paid"));
			return paid;
		}
	}

	public static class SoomlaStore {
		public static void Initialize(IStoreAssets storeAssets) {
			StoreInfo.Load(storeAssets);
			StoreEvents.OnSoomlaStoreInitialized?.Invoke();
		}

		// The billing service has no background connection to start or stop.
		public static void StartIabServiceInBg() {
		}

		public static void StopIabServiceInBg() {
		}

		// Billing has no past purchases to restore.
		public static void RestoreTransactions() { StoreEvents.OnRestoreTransactionsFinished?.Invoke(true); }
	}

	public static class StoreInfo {
		internal static readonly Dictionary<string, VirtualItem> items = new Dictionary<string, VirtualItem>();
		public static List<VirtualGood> Goods = new List<VirtualGood>();
		public static List<VirtualCurrencyPack> CurrencyPacks = new List<VirtualCurrencyPack>();
		public static List<VirtualCategory> Categories = new List<VirtualCategory>();

		internal static void Load(IStoreAssets assets) {
			Goods = assets.GetGoods().ToList();
			CurrencyPacks = assets.GetCurrencyPacks().ToList();
			Categories = assets.GetCategories().ToList();
			items.Clear();
			foreach (VirtualItem item in assets.GetCurrencies().Concat<VirtualItem>(Goods).Concat(CurrencyPacks)) items[item.ItemId] = item;
		}

		public static VirtualItem GetItemByItemId(string itemId) { return items.TryGetValue(itemId, out VirtualItem item) ? item : null; }

		public static PurchasableVirtualItem GetPurchasableItemWithProductId(string productId) {
			return items.Values.OfType<PurchasableVirtualItem>().FirstOrDefault(i => (i.PurchaseType as PurchaseWithMarket)?.MarketItem.ProductId == productId);
		}

		public static VirtualCategory GetCategoryForVirtualGood(string goodItemId) {
			return Categories.FirstOrDefault(c => c.GoodItemIds.Contains(goodItemId));
		}

		public static List<UpgradeVG> GetUpgradesForVirtualGood(string goodItemId) {
			return Goods.OfType<UpgradeVG>().Where(u => u.GoodItemId == goodItemId).ToList();
		}
	}

	public static class StoreInventory {
		internal static readonly Dictionary<string, int> balances = new Dictionary<string, int>();
		internal static readonly Dictionary<string, int> upgradeLevels = new Dictionary<string, int>();
		internal static readonly HashSet<string> equipped = new HashSet<string>();

		public static int GetItemBalance(string itemId) { return balances.TryGetValue(itemId, out int balance) ? balance : 0; }

		public static bool CanAfford(string itemId) {
			PurchasableVirtualItem item = StoreInfo.GetItemByItemId(itemId) as PurchasableVirtualItem;
			PurchaseWithVirtualItem price = item?.PurchaseType as PurchaseWithVirtualItem;
			return price == null ? item != null : GetItemBalance(price.TargetItemId) >= price.Amount;
		}

		/// <summary>
		/// An unknown item or a short balance is only logged here; in SOOMLA, BuyItem throws
		/// VirtualItemNotFoundException or InsufficientFundsException.
		/// </summary>
		public static void BuyItem(string itemId) {
			PurchasableVirtualItem item = StoreInfo.GetItemByItemId(itemId) as PurchasableVirtualItem;
			if (item == null) {
				Debug.LogError("SOOMLA: no purchasable item " + itemId);
				return;
			}
			if (item.PurchaseType is PurchaseWithVirtualItem price) {
				if (!CanAfford(itemId)) {
					Debug.Log("SOOMLA: not enough " + price.TargetItemId + " to buy " + itemId);
					return;
				}
				TakeItem(price.TargetItemId, price.Amount);
				GiveItem(itemId, 1);
			} else {
				StoreEvents.OnMarketPurchaseStarted?.Invoke(item);
				if (!Billing.Charge(((PurchaseWithMarket)item.PurchaseType).MarketItem)) return;
				GiveItem(itemId, 1);
				StoreEvents.OnMarketPurchase?.Invoke(item, "", new Dictionary<string, string>());
			}
			StoreEvents.OnItemPurchased?.Invoke(item, "");
		}

		// A pack moves its currency amount; everything else changes its own balance.
		public static void GiveItem(string itemId, int amount) {
			// An unknown ID is logged and ignored, where SOOMLA's GiveItem throws
			// VirtualItemNotFoundException.
			VirtualItem item = StoreInfo.GetItemByItemId(itemId);
			if (item is VirtualCurrencyPack pack) GiveItem(pack.CurrencyItemId, pack.CurrencyAmount * amount);
			else if (item == null) Debug.LogError("SOOMLA: no item " + itemId);
			else {
				int balance = balances[itemId] = Math.Max(0, GetItemBalance(itemId) + amount);
				if (item is VirtualCurrency currency) StoreEvents.OnCurrencyBalanceChanged?.Invoke(currency, balance, amount);
				else StoreEvents.OnGoodBalanceChanged?.Invoke((VirtualGood)item, balance, amount);
			}
		}

		public static void TakeItem(string itemId, int amount) { GiveItem(itemId, -amount); }

		// CATEGORY unequips the rest of the good's category, GLOBAL every other good.
		public static void EquipVirtualGood(string goodItemId) {
			// Equipping an unknown or unowned good only logs an error in this stub; SOOMLA throws
			// for it (NotEnoughGoodsException when the balance is zero).
			EquippableVG good = StoreInfo.GetItemByItemId(goodItemId) as EquippableVG;
			if (good == null || GetItemBalance(goodItemId) < 1) {
				Debug.LogError("SOOMLA: " + goodItemId + " is not an owned equippable good");
				return;
			}
			IEnumerable<string> others = new string[0];
			if (good.Equipping == EquippableVG.EquippingModel.CATEGORY) others = StoreInfo.GetCategoryForVirtualGood(goodItemId)?.GoodItemIds ?? others;
			if (good.Equipping == EquippableVG.EquippingModel.GLOBAL) others = equipped;
			foreach (string other in others.Where(o => o != goodItemId).ToList()) UnEquipVirtualGood(other);
			equipped.Add(goodItemId);
			StoreEvents.OnGoodEquipped?.Invoke(good);
		}

		public static void UnEquipVirtualGood(string goodItemId) {
			if (equipped.Remove(goodItemId)) StoreEvents.OnGoodUnEquipped?.Invoke((EquippableVG)StoreInfo.GetItemByItemId(goodItemId));
		}

		public static bool IsVirtualGoodEquipped(string goodItemId) { return equipped.Contains(goodItemId); }

		public static EquippableVG GetEquippedVirtualGood(VirtualCategory category) {
			return category.GoodItemIds.Where(equipped.Contains).Select(id => (EquippableVG)StoreInfo.GetItemByItemId(id)).FirstOrDefault();
		}

		public static int GetGoodUpgradeLevel(string goodItemId) { return upgradeLevels.TryGetValue(goodItemId, out int level) ? level : 0; }

		// Buys the good's next upgrade step with its coin price.
		public static void UpgradeGood(string goodItemId) {
			List<UpgradeVG> upgrades = StoreInfo.GetUpgradesForVirtualGood(goodItemId);
			int level = GetGoodUpgradeLevel(goodItemId);
			if (level >= upgrades.Count || !CanAfford(upgrades[level].ItemId)) return;
			PurchaseWithVirtualItem price = (PurchaseWithVirtualItem)upgrades[level].PurchaseType;
			TakeItem(price.TargetItemId, price.Amount);
			upgradeLevels[goodItemId] = level + 1;
			StoreEvents.OnGoodUpgrade?.Invoke((VirtualGood)StoreInfo.GetItemByItemId(goodItemId), upgrades[level]);
		}
	}
}
