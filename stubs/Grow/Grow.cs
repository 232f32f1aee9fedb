// Stand-in for SOOMLA GROW (Grow.Highway, Grow.Insights, Grow.Sync, Grow.Gifting). There is no
// GROW server: initializing does nothing, and a state sync reports that the server could not be
// reached. Model sync and insights refresh never arrive.
using System;
using System.Collections.Generic;
using System.Linq;

namespace Grow.Highway {
	public static class GrowHighway {
		public static void Initialize() {
		}
	}

	public static class HighwayEvents {
		public static Action<IList<string>> OnModelSyncFinished;
		public static Action<IList<string>, IList<string>> OnStateSyncFinished;
		public static Action OnInsightsRefreshFinished;
		public static Action<StateSyncErrorCode, string> OnStateSyncFailed;
	}
}

namespace Grow.Sync {
	using Grow.Highway;

	public static class GrowSync {
		public static void Initialize(bool modelSync, bool stateSync) {
			if (stateSync) HighwayEvents.OnStateSyncFailed?.Invoke(StateSyncErrorCode.ServerError, "No GROW server");
		}
	}
}

namespace Grow.Gifting {
	public static class GrowGifting {
		public static void Initialize() {
		}
	}
}

namespace Grow.Insights {
	public static class GrowInsights {
		public static UserInsights UserInsights = new UserInsights();
		public static void Initialize() {
		}
	}

	public class UserInsights {
		public PayInsights PayInsights = new PayInsights();
	}

	// A rank for every genre; nothing refreshes them here.
	public class PayInsights {
		public Dictionary<Genre, int> PayRankByGenre = Enum.GetValues(typeof(Genre)).Cast<Genre>().ToDictionary(g => g, g => 0);
	}
}
