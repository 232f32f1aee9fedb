using UnityEngine;
using System.Linq;
using System.Collections.Generic;
using Soomla.Levelup;

public class HHWorld {
	/** Private Static Consts **/
	private const string DISTANCE_SCORE_ID = "distanceScore_ID";
	private const string DISTANCE_SCORE_NAME = "Distance Score";

	private const string MAIN_WORLD_ID = "mainWorld_ID";
	private const string WORLD_1_ID = "world1_ID";
	/// <summary>
	/// The helpers below read index 0 only, so any extra levels would never be reached through
	/// them.
	/// </summary>
	private const int WORLD_1_LEVELS = 1;

	// Creates a world containing all the required data: scores, gates, levels etc.
	public static World CreateInitialWorld() {
		// score
		Score distScore = new Score(DISTANCE_SCORE_ID, DISTANCE_SCORE_NAME, true);

		// The inner world is created along with all its levels
		World innerWorld = new World(WORLD_1_ID, null, null, null, null);
		innerWorld.BatchAddLevelsWithTemplates(WORLD_1_LEVELS, null,
		                                     new List<Score>() {distScore}, null);

		// The outer world is the grandpa World
		World outerWorld = new World(MAIN_WORLD_ID, null, null, null, null);
		
		// we add the inner world to the outer world
		outerWorld.AddInnerWorld(innerWorld);
		
		// The outer world is returned. Pass it to GetFirstWorld, then pass that result to
		// GetFirstLevel.
		return outerWorld;
	}
	
	// Access functions that use the structure implemented above

	// The game starts at outter world
	public static World GetFirstWorld(World outerWorld) {
		// Relies on CreateInitialWorld putting the single level-holding world at index 0.
		return outerWorld.GetInnerWorldAt(0);
	}
	
	// Get the one and only level of the second world
	public static Soomla.Levelup.Level GetFirstLevel(World world) {
        // This cast holds only for a world whose first inner world is a level, as the batch-added
        // template makes.
        return (Soomla.Levelup.Level)world.GetInnerWorldAt(0);
	}
	
	public static bool IsLevelCompleted(Soomla.Levelup.Level level) {
		return level.IsCompleted ();
	}
	
	public static Score GetDistanceScore(Soomla.Levelup.Level level) {
		// ElementAt(0) picks the first score entry. It is the distance score only while the level
		// holds just that one score.
		Score score = level.Scores.Values.ElementAt(0);
		return score;
	}
	
	public static Soomla.Levelup.Level.LevelState GetGameState(Soomla.Levelup.Level level) {
		return level.State;
	}
}
