/*
 * Drives HHManager's callbacks by hand: the start signal after a state sync, which network shows
 * the game-over ad and whether it pauses the game, the pay ranks that switch ads off, pausing and
 * resuming for an ad during a ride, Tapjoy rewards and purchases, and the network switch after a
 * Tapjoy failure.
 */
using System.Collections.Generic;
using Grow.Insights;
using HoverboardHank;
using Soomla.Levelup;
using TapjoyUnity;
using UnityEngine;
using Xunit;

public class ManagerTests : GameTest {
	static bool PausedForAd { get { return Field<bool>(Manager, "didPauseForAd"); } }

	[Fact]
	public void TheFailedStateSyncLetsTheGameStartOnce() {
		int starts = 0;
		HHManager.StateSyncAction counted = () => starts++;
		HHManager.OnCanStartGame += counted;
		// OnCanStartGame is static, so the handler is removed in finally even if Launch fails,
		// which keeps it out of later tests.
		try {
			Launch();
			Manager.onStateSyncFailed(Grow.Highway.StateSyncErrorCode.ServerError, "again");
			Manager.onStateSyncFinished(new List<string>(), new List<string>());
		} finally {
			HHManager.OnCanStartGame -= counted;
		}
		// A failed sync followed by a finished sync starts the game only once.
		Assert.Equal(1, starts);
		Assert.Contains("No start game delegates!!!", Log);
	}

	[Theory]
	[InlineData("AdTapsy", true, false)]
	[InlineData("TapJoy", true, true)]
	[InlineData("TapJoy", false, false)]
	public void TheGameOverAdFollowsTheNetworkAndWhetherAdsAreOn(string network, bool adsOn, bool paused) {
		Config("{\"adNetworkAndroid\": \"" + network + "\", \"minRacingPayRank\": 2}");
		gameScript game = Ride();
		if (!adsOn) {
			// A racing pay rank of 2 meets the configured minimum of 2, which switches ads off.
			GrowInsights.UserInsights.PayInsights.PayRankByGenre[Genre.Racing] = 2;
			Manager.onInsightsRefreshFinished();
		}
		game.player.SendMessage("OnTriggerEnter", Thing("obstacles"));
		RunUntil("gameOver", 4);
		Run(0.1f);
		Assert.Contains("Attempting to show " + network + " game over ad", Log);
		// The attempt is logged for either network, but only TapJoy with ads on pauses the game
		// and mutes the audio.
		Assert.Equal(paused, PausedForAd);
		Assert.Equal(paused ? 0 : 1, AudioListener.volume);
	}

	[Theory]
	[InlineData(2, -1, false)]
	[InlineData(3, -1, true)]
	[InlineData(1, 1, true)]
	public void APayRankAtItsMinimumTurnsAdsOff(int rank, int minimum, bool adsOff) {
		// A minimum of -1 stands for an empty config, which leaves the default minimum of 3. A
		// rank below the minimum keeps ads on, and a rank equal to it turns them off.
		Config(minimum < 0 ? "{}" : "{\"minArcadePayRank\": " + minimum + "}");
		Launch();
		GrowInsights.UserInsights.PayInsights.PayRankByGenre[Genre.Arcade] = rank;
		Manager.onInsightsRefreshFinished();
		Assert.Equal(!adsOff, Field<bool>(Manager, "shouldShowAd"));
	}

	[Fact]
	public void AnAdShownDuringARidePausesItAndASkipResumes() {
		gameScript game = Ride();
		Manager.onAdShown(1);
		Assert.True(PausedForAd);
		Assert.Equal(Level.LevelState.Paused, CurrentLevel.State);
		Run(0.1f);
		// The time scale drops to 0 only after a frame has run.
		Assert.Equal(0, Time.timeScale);
		Manager.onAdSkipped(1);
		Assert.Equal(Level.LevelState.Running, CurrentLevel.State);
		Assert.False(PausedForAd);
		// A failure to show after the skip must leave the level running.
		Manager.onAdFailedToShow(1);
		Assert.Equal(Level.LevelState.Running, CurrentLevel.State);
	}

	[Fact]
	public void RewardAndPurchaseRequestsPayCoinsOrBuy() {
		Launch();
		TJPlacement store = TJPlacement.CreatePlacement("Store");
		Manager.HandleOnRewardRequest(store, new TJActionRequest(), "coins", 50);
		// The continue reward pays no coins: the balance stays at the 50 from the store, and the
		// game may now be continued.
		Manager.HandleOnRewardRequest(TJPlacement.CreatePlacement("ContinueButton"), new TJActionRequest(), "ContinueReward", 70);
		Assert.Equal(50, HHStore.GetCoinBalance());
		Assert.True(Field<bool>(Manager, "canContinueGame"));
		Manager.HandleEarnedCurrency("coins", 4950);
		Manager.onRewardEarned(100);
		Manager.HandleOnPurchaseRequest(store, new TJActionRequest(), HHStoreAssets.HOVERBOARD_B_ITEM_ID);
		Assert.True(HHStore.IsItemOwned(HHStoreAssets.HOVERBOARD_B_ITEM_ID));
		// The purchase request buys the item from the coins earned, leaving a balance of 100.
		Assert.Equal(100, HHStore.GetCoinBalance());
		Assert.Contains("Tapjoy: action request completed", Log);
	}

	[Fact]
	public void TapjoyFailuresHandTheGameOverSlotToTapjoy() {
		Launch();
		// A failure at the main menu placement keeps AdTapsy. Only a failure at the GameOver
		// placement hands the game-over slot to TapJoy.
		Manager.HandlePlacementRequestFailure(TJPlacement.CreatePlacement("MainMenu"), "offline");
		Assert.Equal("AdTapsy", Field<string>(Manager, "adNetwork"));
		Manager.HandlePlacementRequestFailure(TJPlacement.CreatePlacement("GameOver"), "offline");
		Assert.Equal("TapJoy", Field<string>(Manager, "adNetwork"));
	}
}
