/*
 * Runs whole rides and single collisions, then checks the game script's state, the speeds, the
 * battery and the crash kind, plus what the manager, the level score and the store record
 * afterwards. Ride gives a game already playing. Tests that inject pickups or colliders run one
 * short frame first, so the new objects are active before messages are sent to them.
 */
using HoverboardHank;
using Soomla.Levelup;
using UnityEngine;
using Xunit;

public class RideTests : GameTest {
	static uiScript Ui { get { return Script<uiScript>("UI"); } }
	/// <summary>
	/// Fetched from the current level on each access, so it reads the level of the running scene.
	/// </summary>
	static Score Distance { get { return HHWorld.GetDistanceScore(CurrentLevel); } }

	/// <summary>
	/// Reads the private crash-direction field by reflection. In these tests an empty string means
	/// no crash was chosen.
	/// </summary>
	static string Crash(gameScript game) { return Field<string>(game, "colDir"); }

	[Fact]
	public void ARideScoresIntoTheDistanceScoreUntilThePowerRunsOut() {
		gameScript game = Ride();
		Assert.Equal("gamePlaying", game.gameState);
		// The scoring rate is set explicitly, so the five-second run gives a score above 3 before
		// the checks.
		game.scoringRate = 0.02f;
		Run(5);
		Assert.True(game.score > 3);
		Assert.Equal(game.score, Distance.GetTempScore(), 3);
		// The score label shows the floored score, formatted by zeroed to width 4.
		Assert.Equal(Ui.zeroed(Mathf.FloorToInt(game.score), 4), Ui.scoreText.text);
		// Coins set just before the run ends are what reach the store balance and the game-over
		// label.
		game.coins = 24;
		RunUntil("gameOver", 60);
		Run(1.5f);
		Assert.True(game.noPower);
		int score = (int)game.score;
		Assert.Equal(score, Manager.GetBestScore());
		Assert.True(score > 50);
		// The reported user level is the integer score divided by 50. For example, a score of 137
		// gives level 2.
		Assert.Contains("Tapjoy: user level " + score / 50, Log);
		Assert.Equal(24, HHStore.GetCoinBalance());
		Assert.Equal("24", Script<gameOverScript>("gameOverController").collected.text);
	}

	[Fact]
	public void BeatBestShowsOnlyOnceTheRunPassesTheRecord() {
		Boot();
		// This sequence completes one run with distance 3, which sets a best score of 3 before the
		// ride starts.
		Manager.GameDidStart();
		Manager.IncrementDistanceScore(3);
		Manager.GameWillEnd(0, HHManager.GameOverReason.Other);
		Manager.GameDidEnd();
		Tap(384, 700);
		RunUntil("game");
		Run(4.2f);
		gameScript game = Script<gameScript>("gameController");
		Assert.False(Field<bool>(game, "beatBest"));
		EngineHost.Press(384, 500);
		// Boosting is held until the score passes 3.2, capped at 300 frames of 1/30 s, or ten
		// seconds. Only then must beatBest turn true.
		for (int i = 0; i < 300 && game.score <= 3.2f; i++) Run(1f / 30);
		Assert.True(Field<bool>(game, "beatBest"));
	}

	[Fact]
	public void SkippingTheIntroStartsTheRideAtOnce() {
		Boot();
		Tap(384, 700);
		RunUntil("game");
		Run(0.5f);
		gameScript game = Script<gameScript>("gameController");
		Assert.Equal("gameStart", game.gameState);
		// A tap at the top of the screen skips the intro. Play starts at once and the skip button
		// hides.
		Tap(400, 30);
		Assert.Equal("gamePlaying", game.gameState);
		Assert.False(Ui.skip.enabled);
		Run(4);
		Assert.Equal("gamePlaying", game.gameState);
	}

	[Fact]
	public void HoldingBoostsAndKeysOrATiltChangeSteer() {
		gameScript game = Ride();
		Run(2);
		// Without a press the speed settles at the default minimum; while pressing, turbo brings
		// it to the default maximum, each within 0.4.
		Assert.Equal(game.defMinSpeed, game.speed, 0.4f);
		Assert.False(game.turbo);
		EngineHost.Press(384, 500);
		Run(2);
		Assert.True(game.turbo);
		Assert.Equal(game.defMaxSpeed, game.speed, 0.4f);
		EngineHost.Release();
		float x = game.player.transform.position.x;
		EngineHost.SetKey("left", true);
		Run(0.5f);
		Assert.True(game.player.transform.position.x < x);
		EngineHost.SetKey("left", false);
		// A rightward tilt moves the player to a larger x. With the tilt unchanged, the test then
		// expects x to stay within 0.01 for another second.
		Input.acceleration = new Vector3(0.6f, -0.8f, 0);
		x = game.player.transform.position.x;
		Run(0.5f);
		Assert.True(game.player.transform.position.x > x);
		x = game.player.transform.position.x;
		Run(1);
		Assert.Equal(x, game.player.transform.position.x, 0.01f);
	}

	[Fact]
	public void TheBatteryLosesALevelPerTenTicksAndTurboTicksCountFour() {
		gameScript game = Ride();
		uiScript ui = Ui;
		ui.powerLevel = 1;
		// The private tick counter is reset, so the counts below start from zero.
		SetField(ui, "powerCtr", 0);
		for (int i = 0; i < 9; i++) ui.power();
		Assert.Equal(1, ui.powerLevel);
		ui.power();
		Assert.Equal(0, ui.powerLevel);
		game.turbo = true;
		// Each turbo tick counts as four. Three of them add 12, which passes ten, so the level
		// drops from 0 to -1 and power runs out.
		for (int i = 0; i < 3; i++) ui.power();
		Assert.Equal(-1, ui.powerLevel);
		Assert.True(game.noPower);
		// A further tick leaves the level at -1, so it does not go lower.
		ui.power();
		Assert.Equal(-1, ui.powerLevel);
	}

	[Fact]
	public void PowerOutSlowsToAStopAndEndsTheRun() {
		gameScript game = Ride();
		Run(2);
		game.noPower = true;
		// After power runs out, the ride keeps going for at least four seconds while slowing. The
		// game-over state arrives within 5.5 s.
		Run(4);
		Assert.Equal("gamePlaying", game.gameState);
		Run(1.5f);
		Assert.Equal("gameOver", game.gameState);
		Assert.True(Ui.noPower.enabled);
		RunUntil("gameOver", 3.1f);
	}

	/// <summary>
	/// The cases give the coin value of one pickup and the default max and min speeds for each
	/// board: D doubles coins, E is faster, and B matches the ordinary ride.
	/// </summary>
	[Theory]
	[InlineData(HHStoreAssets.HOVERBOARD_D_ITEM_ID, 2, -8, -4)]
	[InlineData(HHStoreAssets.HOVERBOARD_E_ITEM_ID, 1, -10, -6)]
	[InlineData(HHStoreAssets.HOVERBOARD_B_ITEM_ID, 1, -8, -4)]
	public void BoardsDAndEChangeTheRide(string board, int coinValue, float maxSpeed, float minSpeed) {
		Launch();
		HHStore.GiveItem(board, 1);
		// The board is bought and equipped before the menu loads, so the ride reads it at start.
		HHStore.EquippableVirtualGoodSelected(board);
		RunUntil("menu");
		Tap(384, 700);
		RunUntil("game");
		Run(0.1f);
		gameScript game = Script<gameScript>("gameController");
		Assert.Equal(maxSpeed, game.defMaxSpeed);
		Assert.Equal(minSpeed, game.defMinSpeed);
		game.updateCoins(1);
		Assert.Equal(coinValue, game.coins);
		Assert.Equal("boardSkin", game.board.transform.GetChild(1).name);
	}

	[Fact]
	public void CoinsCountTimesTheBoardAndJumpCoinsOnlyInTheAir() {
		gameScript game = Ride();
		Collider player = game.player.GetComponent<Collider>();
		coinScript coin = new GameObject("coin").AddComponent<coinScript>();
		coinScript jumpCoin = new GameObject("jump coin").AddComponent<coinScript>();
		jumpCoin.valu = 10;
		Run(0.1f);
		// On the ground, an ordinary coin counts 1 and is destroyed. The jump coin, worth 10, is
		// ignored.
		coin.gameObject.SendMessage("OnTriggerEnter", player);
		jumpCoin.gameObject.SendMessage("OnTriggerEnter", player);
		Run(0.1f);
		Assert.Equal(1, game.coins);
		Assert.Null(GameObject.Find("coin"));
		game.doJump();
		// In the air the jump coin is taken, so 1 plus 10 gives 11, shown as three digits.
		jumpCoin.gameObject.SendMessage("OnTriggerEnter", player);
		Run(0.1f);
		Assert.Equal(11, game.coins);
		Assert.Equal("011", Ui.coinText.text);
	}

	[Fact]
	public void ABatteryRefillsThePower() {
		gameScript game = Ride();
		game.noPower = true;
		Ui.powerLevel = -1;
		batteryScript battery = new GameObject("battery").AddComponent<batteryScript>();
		Run(0.1f);
		// A collider tagged as an obstacle does not trigger the battery; only the player's
		// collider refills it, to level 4.
		battery.gameObject.SendMessage("OnTriggerEnter", Thing("obstacles"));
		Assert.True(game.noPower);
		battery.gameObject.SendMessage("OnTriggerEnter", game.player.GetComponent<Collider>());
		Assert.False(game.noPower);
		Assert.Equal(4, Ui.powerLevel);
		Assert.True(Ui.battery.enabled);
	}

	[Fact]
	public void InvincibilityFlashesAndEndsAfterSevenSeconds() {
		gameScript game = Ride();
		playerScript player = game.player.GetComponent<playerScript>();
		invinceScript pickup = new GameObject("pickup0").AddComponent<invinceScript>();
		Run(0.1f);
		pickup.gameObject.SendMessage("OnTriggerEnter", game.player.GetComponent<Collider>());
		Assert.True(player.invincible);
		// While invincible, an obstacle hit chooses no crash.
		game.player.SendMessage("OnTriggerEnter", Thing("obstacles"));
		Assert.Equal("", Crash(game));
		Run(3.1f);
		// The game's own flag ends after about three seconds. The player's flag stays on until
		// between 6.9 and 7.2 s after pickup, which covers the flashing phase.
		Assert.False(Field<bool>(game, "invincible"));
		Run(3.7f);
		Assert.True(player.invincible);
		Run(0.3f);
		Assert.False(player.invincible);
	}

	[Fact]
	public void AStopSignFreezesTrafficForThreeSecondsAndWaterSlows() {
		gameScript game = Ride();
		stopScript sign = new GameObject("stop sign").AddComponent<stopScript>();
		Run(0.1f);
		sign.gameObject.SendMessage("OnTriggerEnter", game.player.GetComponent<Collider>());
		Assert.True(game.freezeTraffic);
		Run(3.1f);
		Assert.False(game.freezeTraffic);
		game.puddle = true;
		float speed = game.speed;
		// The puddle check only sets watered when puddle is already true and the hit collider is
		// water. The speed drops within one frame, and the effect ends within 0.2 s more.
		game.checkPuddle(new RaycastHit { collider = Thing("Untagged", "water") });
		Assert.True(game.watered);
		Run(1f / 30);
		Assert.True(System.Math.Abs(game.speed) < System.Math.Abs(speed));
		Run(0.2f);
		Assert.False(game.watered);
	}

	/// <summary>
	/// Crash choice by tag: an obstacle crashes from behind only on the floor, and police hit the
	/// front. Side hits still crash while invincible, but police do not.
	/// </summary>
	[Theory]
	[InlineData("obstacles", true, false, "Back")]
	[InlineData("obstacles", false, false, "")]
	[InlineData("police", true, false, "FrontHit")]
	[InlineData("leftSide", true, true, "Left")]
	[InlineData("rightSide", true, false, "Right")]
	[InlineData("police", true, true, "")]
	public void CollisionsChooseTheCrash(string tag, bool onFloor, bool invincible, string crash) {
		gameScript game = Ride();
		game.onfloor = onFloor;
		game.player.GetComponent<playerScript>().invincible = invincible;
		game.player.SendMessage("OnTriggerEnter", Thing(tag));
		Assert.Equal(crash, Crash(game));
	}

	[Fact]
	public void TrafficSticksThePlayerToTheCar() {
		gameScript game = Ride();
		Collider car = Thing("traffic", "traffic");
		car.transform.position = new Vector3(1, 2, 3);
		game.player.SendMessage("OnTriggerEnter", car);
		Assert.Equal("Stick", Crash(game));
		// Sticking to a car moves the car's y from 2 to 2.15 and records the car's z of 3 as the
		// stuck position.
		Assert.Equal(2.15f, car.transform.position.y, 3);
		Assert.Equal(3f, Field<float>(game, "playerStuckToZpos"));
	}

	[Fact]
	public void ACrashTellsTheManagerTheCoinsAndLoadsGameOver() {
		gameScript game = Ride();
		game.coins = 7;
		game.player.SendMessage("OnTriggerEnter", Thing("obstacles"));
		Run(0.1f);
		Assert.Equal("gameOver", game.gameState);
		// The manager learns the run's coins as soon as the crash ends play. They reach the store
		// balance after the game-over scene has loaded.
		Assert.Equal(7, Manager.currentCoinsEarned);
		RunUntil("gameOver", 3.1f);
		Run(0.1f);
		Assert.Equal(7, HHStore.GetCoinBalance());
	}

	[Fact]
	public void TheDogBitesOnlyWhenClose() {
		gameScript game = Ride();
		dogScript dog = ((GameObject)Object.Instantiate(Script<spawnerScript>("spawner").dog)).GetComponent<dogScript>();
		Run(0.1f);
		// The private distance is overwritten with 6. The first trigger does nothing, but the same
		// trigger after one 1/30 s frame bites and ends the game.
		SetField(dog, "dist", 6f);
		dog.OnTriggerEnter(game.player.GetComponent<Collider>());
		Assert.Equal("", Crash(game));
		Run(1f / 30);
		dog.OnTriggerEnter(game.player.GetComponent<Collider>());
		Assert.Equal("Bite", Crash(game));
		Run(0.1f);
		Assert.Equal("gameOver", game.gameState);
	}

	[Fact]
	public void PausingFreezesTimeMutesAndPausesTheLevelAndATapResumes() {
		gameScript game = Ride();
		// The button at the bottom-left pauses. Time scale and volume go to zero, the level
		// pauses, and speed stays fixed while time runs.
		Tap(50, 960);
		Run(0.1f);
		Assert.Equal(0, Time.timeScale);
		Assert.Equal(0, AudioListener.volume);
		Assert.Equal(Level.LevelState.Paused, CurrentLevel.State);
		float speed = game.speed;
		Run(1);
		Assert.Equal(speed, game.speed);
		Tap(384, 500);
		Run(0.1f);
		Assert.Equal(1, Time.timeScale);
		Assert.Equal(1, AudioListener.volume);
		// A resuming tap restores time and sound, but the level only returns to Running once the
		// manager is told of the resume.
		Manager.DidResumeGame();
		Assert.Equal(Level.LevelState.Running, CurrentLevel.State);
		Tap(50, 960);
		Run(0.1f);
		Assert.Equal(0, Time.timeScale);
		Tap(50, 960);
		Run(0.1f);
		Assert.Equal(1, Time.timeScale);
	}
}
