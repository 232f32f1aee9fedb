/*
 * Checks the single world and level that hold the distance score, and how the manager turns a
 * run's distance into the current score, the best score and a record event. Play drives the
 * manager through one full run in the order start, add distance, will end, did end.
 */
using HoverboardHank;
using Soomla.Levelup;
using Xunit;

public class WorldTests : GameTest {
	[Fact]
	public void TheWorldHoldsOneLevelWithTheDistanceScore() {
		World world = HHWorld.CreateInitialWorld();
		Level level = HHWorld.GetFirstLevel(HHWorld.GetFirstWorld(world));
		Score distance = HHWorld.GetDistanceScore(level);
		Assert.Equal("distanceScore_ID", distance.ID);
		Assert.Equal(Level.LevelState.Idle, HHWorld.GetGameState(level));
		// Before any run the record is negative, and the level starts idle until Start runs it.
		Assert.True(distance.Record < 0);
		level.Start();
		Assert.Equal(Level.LevelState.Running, HHWorld.GetGameState(level));
		Assert.False(HHWorld.IsLevelCompleted(level));
	}

	static void Play(double distance) {
		Manager.GameDidStart();
		Manager.IncrementDistanceScore(distance);
		Manager.GameWillEnd(0, HHManager.GameOverReason.Other);
		Manager.GameDidEnd();
	}

	[Fact]
	public void ABetterRunBecomesTheBestScoreAndAWorseOneDoesNot() {
		Launch();
		Assert.Equal(0, Manager.GetBestScore());
		Play(10);
		Assert.Equal(10, Manager.GetBestScore());
		Play(4);
		Assert.Equal(10, Manager.GetBestScore());
		Assert.Equal(4, Manager.GetCurrentScore());
		Manager.distanceScoreMultiplier = 2;
		// With a multiplier of 2, a distance of 6.5 gives 13, which beats the best of 10.
		Play(6.5);
		Assert.Equal(13, Manager.GetBestScore());
	}

	[Fact]
	public void TheRecordIsReachedOnlyWhileTheRunIsAtOrPastIt() {
		Launch();
		// Sets the best score to 5 before the counted run.
		Play(5);
		int reached = 0;
		HHManager.RecordReachedAction count = () => reached++;
		HHManager.OnRecordReached += count;
		try {
			Manager.GameDidStart();
			Manager.IncrementDistanceScore(4);
			Assert.False(Field<bool>(Manager, "didBeatBestScore"));
			Manager.IncrementDistanceScore(1);
			// Reaching 5 equals the record and sets the flag, but the record event only fires once
			// the run passes it, at 6.
			Assert.True(Field<bool>(Manager, "didBeatBestScore"));
			Assert.Equal(0, reached);
			Manager.IncrementDistanceScore(1);
			Assert.Equal(1, reached);
		} finally {
			HHManager.OnRecordReached -= count;
		}
		Manager.GameDidEnd();
		// The reported user level is 6 divided by 50, which is 0.
		Assert.Contains("Tapjoy: user level 0", Log);
	}
}
