/*
 * Drives the screen that follows a crash. EndARide plays a ride, sets its coin count, crashes into
 * an obstacle and waits for the gameOver scene to settle. The tests then check the coins credited,
 * the score counters, the buttons found by screen position, and the one-time rewards for rating
 * and sharing. The last test calls the Tapjoy request handlers directly to check which social
 * rewards pay.
 */
using HoverboardHank;
using Soomla.Profile;
using TapjoyUnity;
using UnityEngine;
using Xunit;

public class GameOverTests : GameTest {
	static gameOverScript Over { get { return Script<gameOverScript>("gameOverController"); } }

	static void EndARide(int coins) {
		gameScript game = Ride();
		Run(3);
		game.coins = coins;
		// A collider tagged obstacles sent as a trigger ends the ride, as a real crash would.
		game.player.SendMessage("OnTriggerEnter", Thing("obstacles"));
		RunUntil("gameOver", 4);
		// The 1.5 seconds let the counters finish before their texts are read.
		Run(1.5f);
	}

	[Fact]
	public void GameOverCreditsTheCoinsAndShowsScoreAndBest() {
		EndARide(12);
		int score = Manager.GetCurrentScore();
		Assert.True(score > 0);
		Assert.Equal(12, HHStore.GetCoinBalance());
		// In order: the balance, the score, the best and the coins collected. The best equals the
		// score because each test starts in a fresh directory with no earlier record.
		Assert.Equal(new[] { "12", score.ToString(), score.ToString(), "12" }, new[] { Over.totalCoins.text, Over.score.text, Over.best.text, Over.collected.text });
		Assert.True(Script<dressScript>("Equipper").gameOver);
		// This tap starts a new ride, which must reach the game scene within a second.
		Tap(500, 320);
		RunUntil("game", 1);
	}

	[Fact]
	public void TheScoreCountsUpInFifthsAndSettlesOnTheScore() {
		// Built without a scene: the AudioSource, the score text and a one-slot sounds array are
		// set by hand, and the private score and step are set by reflection.
		gameOverScript over = new GameObject("over").AddComponent<gameOverScript>();
		over.gameObject.AddComponent<AudioSource>();
		over.score = new GameObject("score").AddComponent<GUIText>();
		over.sounds = new AudioClip[1];
		SetField(over, "playerScore", 23);
		SetField(over, "scoreStep", 5f);
		var shown = new System.Collections.Generic.List<string>();
		for (int i = 0; i < 7; i++) {
			over.updateScore();
			shown.Add(over.score.text);
		}
		// Each call adds the step of 5, so five calls reach 25, past the score of 23. The sixth
		// shows 23, and later calls stay there.
		Assert.Equal(new[] { "5", "10", "15", "20", "25", "23", "23" }, shown);
	}

	[Theory]
	[InlineData(100, 940, "menu", "")]
	[InlineData(100, 100, "menu", "boost")]
	[InlineData(600, 100, "menu", "character")]
	[InlineData(600, 950, "store", "")]
	public void GameOverButtonsLeadOn(float x, float y, string scene, string mode) {
		EndARide(0);
		Tap(x, y);
		// The menu mode is stored on the Persist object before the scene changes. In the menu, an
		// empty mode shows as main.
		Assert.Equal(mode, Script<persistScript>("Persist").menuMode);
		RunUntil(scene, 1);
		Run(0.1f);
		if (scene == "menu") Assert.Equal(mode == "" ? "main" : mode, Field<string>(Script<menuScript>("menuController"), "menuMode"));
	}

	[Fact]
	public void RatingOpensTheRatePageAndPaysOnceThenSaysSorry() {
		EndARide(0);
		// The first tap opens the rate page and pays the default rate reward of 300 without
		// opening a dialog. The second tap pays nothing and shows the Sorry dialog.
		Tap(640, 420);
		Assert.Contains("OpenURL: market://details?id=com.galmerex.hoverhood", Log);
		Assert.Equal(300, HHStore.GetCoinBalance());
		Assert.False(NativeDialogs.Instance.IsOpen);
		Tap(640, 420);
		Assert.Equal(300, HHStore.GetCoinBalance());
		Assert.Contains("Dialog: Sorry | You can only receive one reward for rating", Log);
	}

	[Fact]
	public void SharingLogsInThenSharesTheStoryWithADailyReward() {
		EndARide(0);
		// A logged-out share first logs into Facebook, then shares and pays the default 500. After
		// that dialog is answered, a second share opens another dialog and pays nothing more.
		Tap(400, 420);
		Assert.True(HHProfile.IsLoggedInFacebook());
		Assert.Contains("Dialog: Success! | Thank you for sharing to Facebook", Log);
		Assert.Equal(500, HHStore.GetCoinBalance());
		NativeDialogs.Instance.Answer(0);
		Tap(400, 420);
		Assert.True(NativeDialogs.Instance.IsOpen);
		Assert.Equal(500, HHStore.GetCoinBalance());
	}

	[Fact]
	public void TapjoyRequestsLikeAndInviteWithTheirRewardsAndFailWhenLoggedOut() {
		Launch();
		TJPlacement placement = TJPlacement.CreatePlacement("MainMenu");
		// Logged out, a like request shows the connection error and pays nothing.
		Manager.HandleOnPurchaseRequest(placement, new TJActionRequest(), "LikeReward");
		Assert.Contains("Dialog: There was an error connecting to Facebook", Log);
		Assert.Equal(0, HHStore.GetCoinBalance());
		HHProfile.LoginFacebook();
		Manager.HandleOnPurchaseRequest(placement, new TJActionRequest(), "LikeReward");
		Manager.HandleOnPurchaseRequest(placement, new TJActionRequest(), "LikeReward");
		Manager.HandleOnPurchaseRequest(placement, new TJActionRequest(), "InviteReward");
		// The second like pays nothing, so the balance is the like reward once (300) plus the
		// invite reward (1000).
		Assert.Equal(300 + 1000, HHStore.GetCoinBalance());
		Assert.Contains("Dialog: Success! | Thank you for inviting friends", Log);
		Manager.HandleOnPurchaseRequest(placement, new TJActionRequest(), "ShareReward");
		// A share request pays the default 500 on top.
		Assert.Equal(1300 + 500, HHStore.GetCoinBalance());
	}
}
