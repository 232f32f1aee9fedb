// Replacement for the SOOMLA store's catalogue types (Soomla, Soomla.Store): entities, goods,
// currencies, packs, categories and their purchase types, with the members the game calls.
using System.Collections.Generic;

namespace Soomla {
	public class SoomlaEntity<T> {
		public string ID, Name, Description;
		protected SoomlaEntity(string name, string description, string id) {
			Name = name; Description = description; ID = id;
		}
	}
}

namespace Soomla.Store {
	public class VirtualItem : SoomlaEntity<VirtualItem> {
		protected VirtualItem(string name, string description, string itemId) : base(name, description, itemId) {
		}
		public string ItemId { get { return ID; } }
	}

	public class PurchasableVirtualItem : VirtualItem {
		public PurchaseType PurchaseType;
		protected PurchasableVirtualItem(string name, string description, string itemId, PurchaseType purchaseType) : base(name, description, itemId) {
			PurchaseType = purchaseType;
		}
	}

	public class VirtualGood : PurchasableVirtualItem {
		protected VirtualGood(string name, string description, string itemId, PurchaseType purchaseType) : base(name, description, itemId, purchaseType) {
		}
	}

	public class EquippableVG : VirtualGood {
		public enum EquippingModel { LOCAL, CATEGORY, GLOBAL }
		public EquippingModel Equipping;
		public EquippableVG(EquippingModel equippingModel, string name, string description, string itemId, PurchaseType purchaseType) : base(name, description, itemId, purchaseType) {
			Equipping = equippingModel;
		}
	}

	// One step of upgrading the good named by GoodItemId.
	public class UpgradeVG : VirtualGood {
		public string GoodItemId;
		public UpgradeVG(string goodItemId, string name, string description, string itemId, PurchaseType purchaseType) : base(name, description, itemId, purchaseType) {
			GoodItemId = goodItemId;
		}
	}

	public class VirtualCurrency : VirtualItem {
		public VirtualCurrency(string name, string description, string itemId) : base(name, description, itemId) {
		}
	}

	public class VirtualCurrencyPack : PurchasableVirtualItem {
		public int CurrencyAmount;
		public string CurrencyItemId;
		public VirtualCurrencyPack(string name, string description, string itemId, int currencyAmount, string currencyItemId, PurchaseType purchaseType) : base(name, description, itemId, purchaseType) {
			CurrencyAmount = currencyAmount; CurrencyItemId = currencyItemId;
		}
	}

	public class VirtualCategory {
		public string Name;
		public List<string> GoodItemIds;
		public VirtualCategory(string name, List<string> goodItemIds) { Name = name; GoodItemIds = goodItemIds; }
	}

	public abstract class PurchaseType {
		public abstract string GetPrice();
	}

	public class PurchaseWithVirtualItem : PurchaseType {
		public string TargetItemId;
		public int Amount;
		public PurchaseWithVirtualItem(string targetItemId, int amount) { TargetItemId = targetItemId; Amount = amount; }
		public override string GetPrice() { return Amount.ToString(); }
	}

	public class MarketItem {
		public string ProductId, MarketCurrencyCode;
		public double Price;
		// Filled by the platform store's item details, which never load here.
		public string MarketPriceAndCurrency = "";
	}

	public class PurchaseWithMarket : PurchaseType {
		public MarketItem MarketItem;
		public PurchaseWithMarket(string productId, double price) { MarketItem = new MarketItem { ProductId = productId, Price = price }; }
		public override string GetPrice() { return MarketItem.MarketPriceAndCurrency; }
	}

	public interface IStoreAssets {
		int GetVersion();
		VirtualCurrency[] GetCurrencies();
		VirtualGood[] GetGoods();
		VirtualCurrencyPack[] GetCurrencyPacks();
		VirtualCategory[] GetCategories();
	}
}
