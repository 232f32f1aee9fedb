/*
 * Drives the main menu through screen taps and stepped game time, then checks the scene name, the
 * customise labels, the button textures and the store state that each tap leaves behind. Every
 * test starts with Boot, and some asserts read counters and fades part-way through, so they depend
 * on how much time Run or RunUntil has advanced since the last tap.
 */
using HoverboardHank;
using UnityEngine;
using Xunit;

public class MenuTests : GameTest {
	/// <summary>
	/// Looked up again on every access, so it always refers to the menu object in the scene that is
	/// loaded at that moment.
	/// </summary>
	static menuScript Menu { get { return Script<menuScript>("menuController"); } }
	/// <summary>
	/// Copies the label strings into a new array. As the asserts read it, index 0 holds the coin
	/// count, 1 and 2 hold titles or descriptions, and 3 holds a price.
	/// </summary>
	static string[] Custom { get { return System.Array.ConvertAll(Menu.customiseText, t => t.text); } }

	[Fact]
	public void TappingTheBackgroundFadesIntoARide() {
		Boot();
		Tap(384, 700);
		// One second after the tap, the scene is still the menu. The ride scene must then follow
		// within three more seconds.
		Run(1);
		Assert.Equal("menu", Scene);
		RunUntil("game", 3);
	}

	[Fact]
	public void EarnCoinsWithNoAdReadyShowsTheDialogAndStaysInTheMenu() {
		Boot();
		Tap(370, 200);
		Run(4);
		Assert.Equal("menu", Scene);
		Assert.True(NativeDialogs.Instance.IsOpen);
		// Without a ready ad, the native dialog opens and the menu scene stays loaded.
		Assert.Contains("Dialog: Earn coins is not available", Log);
	}

	[Fact]
	public void AForcedUpdateOpensTheAlertWhoseButtonOpensTheAppUrl() {
		Config("{\"currentVersionAndroid\": \"1.1\", \"shouldForceUpdateAndroid\": true, \"appURLAndroid\": \"market://new\"}");
		Boot();
		Assert.Contains("Alert:  | Please update to continue [0: Update]", Log);
		KTAlertView.sharedInstance.Answer(0);
		Assert.Contains("OpenURL: market://new", Log);
	}

	[Fact]
	public void BoostArrowsWrapAroundTheFiveBoards() {
		Boot();
		Tap(100, 200);
		Assert.Equal("Free Hoverboard!", Custom[1]);
		Assert.False(Menu.bubble.enabled);
		// A tap at x 60 steps one way through the boards and a tap at x 700 steps the other. Two
		// steps left from the free board, then two steps right, bring the free board back.
		Tap(60, 100);
		Assert.Equal("SkullRyder", Custom[1]);
		Assert.True(Menu.bubble.enabled);
		Assert.Same(Menu.bubbleTextures[1], Menu.bubble.texture);
		Tap(60, 100);
		Assert.Equal("Eats up the coins", Custom[2]);
		Assert.Same(Menu.bubbleTextures[0], Menu.bubble.texture);
		Tap(700, 100);
		Tap(700, 100);
		Assert.Equal("Free Hoverboard!", Custom[1]);
	}

	[Fact]
	public void SelectBuysAnAffordableBoardCountingTheCoinsDown() {
		Boot();
		// The board two steps away costs 5000, so a balance of 6000 leaves 1000 after the
		// purchase.
		HHStore.GiveCoins(6000);
		Tap(100, 200);
		Tap(700, 100);
		Assert.Equal("5000", Custom[3]);
		Tap(384, 70);
		Assert.Equal(1000, HHStore.GetCoinBalance());
		Assert.True(HHStore.IsEquipped(HHStoreAssets.HOVERBOARD_B_ITEM_ID));
		Assert.False(HHStore.IsEquipped(HHStoreAssets.HOVERBOARD_A_ITEM_ID));
		// The shown balance counts down from 6000 rather than jumping. After 0.1 s it reads 5500,
		// and by 1.3 s it reads the final 1000.
		Run(0.1f);
		Assert.Equal("5500", Custom[0]);
		Run(1.2f);
		Assert.Equal("1000", Custom[0]);
		Assert.Same(Menu.selectTextures[2], Menu.selectButton.texture);
		// Starting the count-down again after it has finished leaves the label at the real
		// balance.
		Menu.showCoinsSpent(3);
		Run(0.5f);
		Assert.Equal("1000", Custom[0]);
	}

	[Fact]
	public void SelectEquipsAnOwnedBoardWithoutPaying() {
		Boot();
		Tap(100, 200);
		// The board is given after the boost screen is open. Three left steps from the free board
		// reach it, and select texture 0 marks an owned board, so selecting it costs nothing.
		HHStore.GiveItem(HHStoreAssets.HOVERBOARD_C_ITEM_ID, 1);
		Tap(60, 100);
		Tap(60, 100);
		Tap(60, 100);
		Assert.Same(Menu.selectTextures[0], Menu.selectButton.texture);
		Tap(384, 70);
		Assert.True(HHStore.IsEquipped(HHStoreAssets.HOVERBOARD_C_ITEM_ID));
		Assert.Equal(0, HHStore.GetCoinBalance());
	}

	[Fact]
	public void TooFewCoinsAsksToBuyMoreAndOkGoesToTheStoreKeepingThePlace() {
		Boot();
		Tap(100, 200);
		Tap(700, 100);
		// With zero coins, selecting a priced board offers to buy coins and does not buy the
		// board.
		Tap(384, 70);
		Assert.Contains("Buy more coins?", Texts());
		Assert.False(HHStore.IsItemOwned(HHStoreAssets.HOVERBOARD_B_ITEM_ID));
		Tap(300, 340);
		Run(0.1f);
		Assert.Equal("store", Scene);
		persistScript persist = Script<persistScript>("Persist");
		// The persist object keeps the menu mode and board index across the scene change, so the
		// menu can return to the same board.
		Assert.Equal("boost", persist.menuMode);
		Assert.Equal(1, persist.boardCtr);
	}

	[Fact]
	public void CharacterScreenBrowsesACategoryAndTheDresserWearsIt() {
		Boot();
		Tap(600, 200);
		Run(0.6f);
		// The character screen needs about half a second before its labels show the first category
		// and its default item.
		Assert.Equal(new[] { "Hats", "No hat" }, new[] { Custom[1], Custom[2] });
		Assert.True(Menu.customCam.enabled);
		Tap(700, 100);
		Assert.Equal("Red baseball cap", Custom[2]);
		Assert.Equal("1250", Custom[3]);
		Run(0.1f);
		// After a frame, the dresser has parented the hats object to the head and reports the
		// browsed cap as its selection, even before the cap is bought.
		Assert.Equal("head", GameObject.Find("Hats").transform.parent.name);
		Assert.Equal(HHStoreAssets.BASEBALL_CAP_ITEM_ID, Script<dressScript>("Equipper").selectedItemId("Hats"));
		HHStore.GiveCoins(1250);
		Tap(384, 70);
		Assert.True(HHStore.IsEquipped(HHStoreAssets.BASEBALL_CAP_ITEM_ID));
		Assert.False(HHStore.IsEquipped(HHStoreAssets.NO_HAT_ITEM_ID));
		Tap(100, 720);
		Assert.Equal("No glasses", Custom[2]);
		// This tap opens the store scene from the character screen.
		Tap(600, 950);
		Run(0.1f);
		Assert.Equal("store", Scene);
	}
}
