/*
 * Calls the store, profile and helper functions directly after Launch, with no taps. Each test
 * checks the resulting coin balance, ownership, equipped goods or saved preferences. Handlers
 * added to static events are removed in finally blocks, so they do not fire in later tests.
 */
using System.Collections.Generic;
using HoverboardHank;
using Soomla;
using Soomla.Store;
using UnityEngine;
using Xunit;

public class StoreCallsTests : GameTest {
	[Fact]
	public void TheCatalogueAndItsNamesAndPrices() {
		Launch();
		// The catalogue has 37 goods, 6 packs and 9 categories, while the helper lists eight
		// category names.
		Assert.Equal(37, HHStore.GetGoods().Count);
		Assert.Equal(6, HHStore.GetCurrencyPacks().Count);
		Assert.Equal(9, HHStore.GetCategories().Count);
		Assert.Equal(new[] { "Hats", "Glasses", "Headphones", "Backpacks", "Tops", "Bottoms", "Shoes", "Boosts" }, storeHelperScript.GetCategoryNames().ToBuiltin(typeof(string)));
		VirtualGood cap = HHStore.GetGoodByItemId(HHStoreAssets.BASEBALL_CAP_ITEM_ID);
		Assert.Equal("Red baseball cap", HHStore.GetGoodDescription(cap));
		Assert.Equal("1250", HHStore.GetGoodPrice(cap));
		Assert.Equal("Hats", HHStore.GetCategoryForVirtualGood(cap.ItemId).Name);
		VirtualCurrencyPack pack = HHStore.GetCurrencyPack("coin_pack_e");
		Assert.Equal(50000, HHStore.GetCurrencyPackCurrencyAmount(pack));
		Assert.Equal("9.99", HHStore.GetCurrencyPackPrice(pack));
		Assert.Equal("10000 Coins", storeHelperScript.GetCurrencyPackName("coin_pack_c"));
		((PurchaseWithMarket)pack.PurchaseType).MarketItem.MarketPriceAndCurrency = "$9.99";
		Assert.Equal("$9.99", HHStore.GetCurrencyPackPrice(pack));
	}

	[Fact]
	public void BuyingTakesThePriceOnlyWhenTheCoinsAreThere() {
		Launch();
		HHStore.GiveCoins(4999);
		// 4999 is one short of the 5000 price, so buying changes nothing. One more coin makes it
		// affordable, and buying leaves exactly 0.
		Assert.False(HHStore.CanAffordItem(HHStoreAssets.HOVERBOARD_B_ITEM_ID));
		HHStore.BuyItem(HHStoreAssets.HOVERBOARD_B_ITEM_ID);
		Assert.False(HHStore.IsItemOwned(HHStoreAssets.HOVERBOARD_B_ITEM_ID));
		Assert.Equal(4999, HHStore.GetCoinBalance());
		HHStore.GiveCoins(1);
		Assert.True(HHStore.CanAffordItem(HHStoreAssets.HOVERBOARD_B_ITEM_ID));
		HHStore.BuyItem(HHStoreAssets.HOVERBOARD_B_ITEM_ID);
		Assert.True(HHStore.IsItemOwned(HHStoreAssets.HOVERBOARD_B_ITEM_ID));
		Assert.Equal(0, HHStore.GetCoinBalance());
	}

	[Fact]
	public void GivingAndTakingMoveBalancesAndPacksMoveTheirCoins() {
		Launch();
		var balances = new List<int>();
		HHManager.CoinBalanceChangeAction record = b => balances.Add(b);
		HHManager.OnCoinBalanceChanged += record;
		try {
			// Two packs of 1000 give 2000. Taking 500 leaves 1500, and taking 5000 from 1500 stops
			// at 0 rather than going negative.
			HHStore.GiveItem("coin_pack_a", 2);
			HHStore.TakeItem(HHStoreAssets.COIN_CURRENCY_ITEM_ID, 500);
			HHStore.TakeItem(HHStoreAssets.COIN_CURRENCY_ITEM_ID, 5000);
		} finally {
			HHManager.OnCoinBalanceChanged -= record;
		}
		Assert.Equal(new[] { 2000, 1500, 0 }, balances);
		// A market refund takes the good away.
		Manager.onMarketRefund(HHStore.GetGoodByItemId(HHStoreAssets.HOVERBOARD_A_ITEM_ID));
		Assert.False(HHStore.IsItemOwned(HHStoreAssets.HOVERBOARD_A_ITEM_ID));
	}

	[Fact]
	public void EquippingKeepsOneGoodPerCategory() {
		Launch();
		HHStore.GiveItem(HHStoreAssets.BEANIE_ITEM_ID, 1);
		// Equipping an owned beanie replaces no-hat in Hats only, so glasses keep their default.
		HHStore.EquippableVirtualGoodSelected(HHStoreAssets.BEANIE_ITEM_ID);
		Assert.True(HHStore.IsEquipped(HHStoreAssets.BEANIE_ITEM_ID));
		Assert.False(HHStore.IsEquipped(HHStoreAssets.NO_HAT_ITEM_ID));
		Assert.True(HHStore.IsEquipped(HHStoreAssets.NO_GLASSES_ITEM_ID));
		Assert.Equal(HHStoreAssets.BEANIE_ITEM_ID, storeHelperScript.GetSelectedVirtualGoodItemIdInCategory("Hats"));
		// A hat that is not owned is not equipped.
		HHStore.EquippableVirtualGoodSelected(HHStoreAssets.COWBOY_HAT_ITEM_ID);
		Assert.False(HHStore.IsEquipped(HHStoreAssets.COWBOY_HAT_ITEM_ID));
		HHStore.UnequipVirtualGoodInCategory(HHStoreAssets.HATS_CATEGORY);
		Assert.Null(HHStore.GetEquippedVirtualGoodInCategory(HHStoreAssets.HATS_CATEGORY));
		Assert.Null(storeHelperScript.GetSelectedVirtualGoodItemIdInCategory("Hats"));
	}

	[Fact]
	public void SelectingSavesTheChoiceAndDeselectingClearsIt() {
		Launch();
		storeHelperScript.DidSelectVirtualGood("Hats", HHStoreAssets.COWBOY_HAT_ITEM_ID);
		// Selecting a good that is not owned saves nothing. Once owned, selecting equips it and
		// saves its id under the category name, and deselecting removes both.
		Assert.False(PlayerPrefs.values.ContainsKey("Hats"));
		HHStore.GiveItem(HHStoreAssets.COWBOY_HAT_ITEM_ID, 1);
		storeHelperScript.DidSelectVirtualGood("Hats", HHStoreAssets.COWBOY_HAT_ITEM_ID);
		Assert.True(storeHelperScript.IsEquipped(HHStoreAssets.COWBOY_HAT_ITEM_ID));
		Assert.Equal(HHStoreAssets.COWBOY_HAT_ITEM_ID, PlayerPrefs.values["Hats"]);
		storeHelperScript.DidDeselectVirtualGood("Hats", HHStoreAssets.COWBOY_HAT_ITEM_ID);
		Assert.False(storeHelperScript.IsEquipped(HHStoreAssets.COWBOY_HAT_ITEM_ID));
		Assert.False(PlayerPrefs.values.ContainsKey("Hats"));
	}

	[Fact]
	public void TheCatalogueHasNoUpgradesSoUpgradingChangesNothing() {
		Launch();
		HHStore.GiveCoins(20000);
		HHStore.UpgradeGood(HHStoreAssets.HOVERBOARD_A_ITEM_ID);
		Assert.Equal(0, HHStore.GetUpgradesCount(HHStoreAssets.HOVERBOARD_A_ITEM_ID));
		Assert.Equal(0, HHStore.GetUpgradeLevel(HHStoreAssets.HOVERBOARD_A_ITEM_ID));
		// With no upgrade levels, upgrading neither changes a level nor spends coins.
		Assert.Equal(20000, HHStore.GetCoinBalance());
	}

	/// <summary>
	/// Limit 0 pays every time. A positive limit caps total payouts, and -1 pays once until its
	/// last grant is a day old. For example, -1 pays 10 of 50 coins, but 0 pays all 50.
	/// </summary>
	[Theory]
	[InlineData(-1, 1)]
	[InlineData(0, 5)]
	[InlineData(1, 1)]
	[InlineData(3, 3)]
	public void RewardLimitsDecideHowOftenARewardPays(int limit, int paid) {
		Launch();
		for (int i = 0; i < 5; i++) HHProfile.CreateReward("vReward", "Reward", limit, 10).Give();
		Assert.Equal(paid * 10, HHStore.GetCoinBalance());
		Reward daily = HHProfile.CreateReward("vReward", "Reward", limit, 10);
		Assert.Equal(limit == 0, daily.CanGive());
		// Backdating the first grant by a day lets only the -1 reward pay again.
		Reward.grants["vReward"][0] = System.DateTime.Now.AddDays(-1);
		Assert.Equal(limit == 0 || limit == -1, daily.CanGive());
	}
}
