// Replacement for SOOMLA LevelUp (Soomla.Levelup): worlds holding levels, level runs with their
// states and events, and scores with a record kept for the session.
using System;
using System.Collections.Generic;

namespace Soomla.Levelup {
	public static class LevelUpEvents {
		public static Action<Level> OnLevelStarted, OnLevelEnded;
		public static Action<Score> OnScoreRecordReached;
	}

	public static class SoomlaLevelUp {
		public static World InitialWorld;
		public static void Initialize(World initialWorld) { InitialWorld = initialWorld; }
	}

	public class World : SoomlaEntity<World> {
		readonly List<World> innerWorlds = new List<World>();
		public Dictionary<string, Score> Scores = new Dictionary<string, Score>();

		// Gates and missions are not used by the game; given inner worlds and scores are added.
		public World(string id, object gate = null, Dictionary<string, World> innerWorlds = null, Dictionary<string, Score> scores = null, object missions = null) : base("", "", id) {
			if (innerWorlds != null) this.innerWorlds.AddRange(innerWorlds.Values);
			if (scores != null) Scores = scores;
		}

		public void AddInnerWorld(World world) { innerWorlds.Add(world); }

		public World GetInnerWorldAt(int index) { return innerWorlds[index]; }

		// Adds the levels, each with its own copy of the template scores.
		public void BatchAddLevelsWithTemplates(int numLevels, object gateTemplate, List<Score> scoreTemplates, object missionTemplates) {
			for (int i = 1; i <= numLevels; i++) {
				Level level = new Level(ID + "_level" + i);
				foreach (Score template in scoreTemplates ?? new List<Score>()) level.Scores[template.ID] = new Score(template.ID, template.Name, template.HigherBetter);
				AddInnerWorld(level);
			}
		}
	}

	public class Level : World {
		public enum LevelState { Idle, Running, Paused, Ended, Completed }
		public LevelState State { get; private set; }

		public Level(string id) : base(id) {
		}

		// Resumes a paused run; otherwise starts a new one and says so.
		public bool Start() {
			bool resumed = State == LevelState.Paused;
			State = LevelState.Running;
			if (!resumed) LevelUpEvents.OnLevelStarted?.Invoke(this);
			return true;
		}

		public void Pause() { State = LevelState.Paused; }

		public void End(bool completed) {
			State = completed ? LevelState.Completed : LevelState.Ended;
			LevelUpEvents.OnLevelEnded?.Invoke(this);
		}

		public bool IsCompleted() { return State == LevelState.Completed; }
	}

	public class Score : SoomlaEntity<Score> {
		public bool HigherBetter;
		double tempScore;
		// Below zero until a first run is saved.
		public double Record { get; private set; } = -1;

		public Score(string id, string name, bool higherBetter) : base(name, "", id) { HigherBetter = higherBetter; }

		public double GetTempScore() { return tempScore; }

		public void Inc(double amount) {
			tempScore += amount;
			if (Record < 0 || !Better(Record, tempScore)) LevelUpEvents.OnScoreRecordReached?.Invoke(this);
		}

		// Keeps a better run as the record when saving, and clears the run.
		public void Reset(bool save) {
			if (save && (Record < 0 || Better(tempScore, Record))) Record = tempScore;
			tempScore = 0;
		}

		bool Better(double a, double b) { return HigherBetter ? a > b : a < b; }
	}
}
