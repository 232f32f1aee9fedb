/*
 * Opens the store scene through the menu and checks its rows, texts and buttons, and what
 * purchases, refreshes, restores and leaving the store do. OpenStore must run first in each test.
 * It waits one second after the scene loads, so the rows exist before anything is tapped or
 * searched.
 */
using System.Linq;
using HoverboardHank;
using Soomla.Store;
using UnityEngine;
using Xunit;

public class StoreTests : GameTest {
	/// <summary>
	/// Goes to the boost screen, taps the store button, and waits for the scene and then one second
	/// for the rows.
	/// </summary>
	static void OpenStore() {
		Boot();
		Tap(100, 200);
		Tap(600, 950);
		RunUntil("store", 1);
		Run(1);
	}

	[Fact]
	public void TheStoreListsOneRowPerPackByProductIdAndBillingPaysNothing() {
		OpenStore();
		GameObject[] rows = GameObject.FindGameObjectsWithTag("uiTemp");
		Assert.Equal(new[] { "coin_pack_a", "coin_pack_b", "coin_pack_c", "coin_pack_d", "coin_pack_e", "coin_pack_f" }, rows.Select(r => r.name));
		// After the first text, the next two are the first row's name and price.
		Assert.Equal(new[] { "1000 Coins", "0.99" }, Texts().Skip(1).Take(2));
		Assert.Equal(692, rows[0].GetComponent<GUITexture>().pixelInset.y);
		Tap(384, 760);
		// With billing unpaid, a tap on the first row logs the failure, adds no coins, and
		// switches that row's button to its second texture.
		Assert.Contains("Billing: coin_pack_a not paid", Log);
		Assert.Equal(0, HHStore.GetCoinBalance());
		Assert.Same(Script<storeScript>("storeController").buyTextures[1], rows[0].GetComponent<GUITexture>().texture);
	}

	[Fact]
	public void APaidPackGivesItsCoinsAndIsTrackedWithTapjoy() {
		OpenStore();
		// Marking billing as paid makes the second row give its 2500 coins, update the total
		// label, and report the 1.99 price.
		Billing.paid = true;
		Tap(384, 650);
		Assert.Equal(2500, HHStore.GetCoinBalance());
		Assert.Equal("2500", Script<storeScript>("storeController").totalCoins.text);
		Assert.Contains("Tapjoy: track purchase coin_pack_b 1.99", Log);
	}

	[Fact]
	public void RefreshedMarketItemsReplaceTheRows() {
		OpenStore();
		MarketItem market = ((PurchaseWithMarket)StoreInfo.GetPurchasableItemWithProductId("coin_pack_a").PurchaseType).MarketItem;
		market.MarketPriceAndCurrency = "$0.99";
		try {
			Manager.onMarketItemsRefreshFinished(null);
			Run(1);
			// A refresh rebuilds rather than appends, so there are still six rows and 13 texts,
			// now with the market price string.
			Assert.Equal(6, GameObject.FindGameObjectsWithTag("uiTemp").Length);
			Assert.Equal(new[] { "1000 Coins", "$0.99" }, Texts().Skip(1).Take(2));
			Assert.Equal(13, Texts().Length);
		} finally {
			// The market item is shared, so its price string is reset for other tests.
			market.MarketPriceAndCurrency = "";
		}
	}

	[Fact]
	public void RestoreAndEarnCoinsAskTheirServices() {
		OpenStore();
		storeScript store = Script<storeScript>("storeController");
		bool restored = false;
		StoreEvents.OnRestoreTransactionsFinished += ok => restored = ok;
		// Restore raises the finished event with success. Its button shows the pressed texture for
		// under 0.3 s.
		Tap(660, 30);
		Assert.True(restored);
		Assert.Same(store.restoreTextures[1], store.restoreButton.texture);
		Run(0.3f);
		Assert.Same(store.restoreTextures[0], store.restoreButton.texture);
		Tap(384, 120);
		Assert.True(NativeDialogs.Instance.IsOpen);
	}

	[Fact]
	public void HomeWithoutAPurchaseCountsAnAbandonedVisit() {
		OpenStore();
		// Leaving with no purchase started logs an abandoned visit.
		Tap(100, 940);
		RunUntil("menu", 1);
		Assert.Contains("Did Abandon Store", Log);
	}

	[Fact]
	public void HomeAfterStartingAPurchaseIsNotAbandoned() {
		OpenStore();
		// Once a purchase has started, leaving does not count as abandoning. The log appears only
		// when the manager is later told the store closed.
		Tap(384, 760);
		Tap(100, 940);
		RunUntil("menu", 1);
		Assert.DoesNotContain("Did Abandon Store", Log);
		Manager.DidCloseStore();
		Assert.Contains("Did Abandon Store", Log);
	}
}
