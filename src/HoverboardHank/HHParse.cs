using UnityEngine;
using System.Collections.Generic;
using Parse;

namespace HoverboardHank{
	public class HHParse : MonoBehaviour {

		public const string AD_NETWORK_KEY = "adNetworkAndroid";

		public const string CURRENT_VERSION_KEY = "currentVersionAndroid";

		public const string SHOULD_FORCE_UPDATE_KEY = "shouldForceUpdateAndroid";

		public const string APP_URL_KEY = "appURLAndroid";
		public const string DEFAULT_APP_URL = "market://details?id=com.galmerex.hoverhood";

		public const string RATE_URL_KEY = "rateURLAndroid";
		public const string DEFAULT_RATE_URL = "market://details?id=com.galmerex.hoverhood";

		public const string FACEBOOK_PAGE_ID_KEY = "facebookPageId";
		public const string DEFAULT_FACEBOOK_PAGE_ID = "YOUR_FACEBOOK_PAGE_ID";

		public const string INVITE_REWARD_KEY = "inviteReward";
		public const int INVITE_DEFAULT_REWARD = 1000;

		public const string LOGIN_REWARD_KEY = "loginReward";
		public const int LOGIN_DEFAULT_REWARD = 250;

		public const string SHARE_REWARD_KEY = "shareReward";
		public const int SHARE_DEFAULT_REWARD = 500;

		public const string LIKE_REWARD_KEY = "likeReward";
		public const int LIKE_DEFAULT_REWARD = 300;

		public const string RATE_REWARD_KEY = "rateReward";
		public const int RATE_DEFAULT_REWARD = 300;

		public const string VIDEO_REWARD_KEY = "videoReward";
		public const int VIDEO_DEFAULT_REWARD = 50;

		public const string MIN_PAY_RANK_ACTION_KEY = "minActionPayRank";
		public const int DEFAULT_MIN_PAY_RANK_ACTION = 3;

		public const string MIN_PAY_RANK_ADVENTURE_KEY = "minAdventurePayRank";
		public const int DEFAULT_MIN_PAY_RANK_ADVENTURE = 3;

		public const string MIN_PAY_RANK_ARCADE_KEY = "minArcadePayRank";
		public const int DEFAULT_MIN_PAY_RANK_ARCADE = 3;

		public const string MIN_PAY_RANK_FAMILY_KEY = "minFamilyPayRank";
		public const int DEFAULT_MIN_PAY_RANK_FAMILY = 3;

		public const string MIN_PAY_RANK_RACING_KEY = "minRacingPayRank";
		public const int DEFAULT_MIN_PAY_RANK_RACING = 3;

		public const string AD_NETWORK_ADTAPSY = "AdTapsy";
		public const string AD_NETWORK_TAPJOY = "TapJoy";

		public const string DEFAULT_AD_NETWORK = AD_NETWORK_ADTAPSY;

		public const string SCORE_KEY = "score";
		public const string HIGH_SCORE_KEY = "highscore";
		public const string DISTANCE_KEY = "distance";

		public const string GAME_OVER_EVENT = "GameOver";

		public const string FORCE_UPDATE_ALERT_TITLE = "An important update is available";
		public const string FORCE_UPDATE_ALERT_MESSAGE = "You must update now to continue.";
		public const string FORCE_UPDATE_ALERT_BTN_TITLE = "Update";

		/// <summary>
		/// Startup this instance.
		/// </summary>
		public static void Startup() {
			ParseAnalytics.TrackAppOpenedAsync();
		}

		/// <summary>
		/// Fetchs from the remote cloud config
		/// </summary>
		public static void FetchConfigAsync(System.Action a) {
			// The callback runs once the fetch task finishes, whether it succeeded or failed, so
			// callers cannot treat it as proof that fresh values arrived.
			ParseConfig.GetAsync().ContinueWith(t => {
				a();
			});
		}

		/// <summary>
		/// Tracks the game over event.
		/// </summary>
		/// <param name="score">Score.</param>
		/// <param name="highScore">High score.</param>
		/// <param name="distance">Distance.</param>
		public static void TrackGameOverEvent(string score,string highScore,string distance) {
			// Values are passed as strings because Parse analytics dimensions are string-to-string
			// pairs; callers format the numbers.
			var dimensions = new Dictionary<string, string> {
				{ SCORE_KEY, score },
				{ HIGH_SCORE_KEY, highScore },
				{ DISTANCE_KEY, distance }
			};

			ParseAnalytics.TrackEventAsync(GAME_OVER_EVENT, dimensions);
		}

		/// <summary>
		/// Gets the name of the ad network.
		/// </summary>
		/// <returns>The ad network.</returns>
		public static string GetAdNetwork() {
			// The getters below read ParseConfig.CurrentConfig, so they reflect only the last
			// completed fetch and do no network work themselves.
			string retVal = DEFAULT_AD_NETWORK;

			// A missing key keeps the default.
			if (!ParseConfig.CurrentConfig.TryGetValue<string>(AD_NETWORK_KEY, out retVal)) retVal = DEFAULT_AD_NETWORK;

			return retVal;
		}

		public static string GetAppUrl() {
			string retVal = DEFAULT_APP_URL;

			if (!ParseConfig.CurrentConfig.TryGetValue<string>(APP_URL_KEY, out retVal)) retVal = DEFAULT_APP_URL;

			return retVal;
		}

		public static string GetRateUrl() {

			string retVal = DEFAULT_RATE_URL;
			if (!ParseConfig.CurrentConfig.TryGetValue<string>(RATE_URL_KEY, out retVal)) retVal = DEFAULT_RATE_URL;

			return retVal;
		}

		/// <summary>
		/// Gets the  facebook page identifier.
		/// </summary>
		/// <returns>The  facebook page identifier.</returns>
		public static string GetFacebookPageId() {

			string retVal = DEFAULT_FACEBOOK_PAGE_ID;
			if (!ParseConfig.CurrentConfig.TryGetValue<string>(FACEBOOK_PAGE_ID_KEY, out retVal)) retVal = DEFAULT_FACEBOOK_PAGE_ID;

			return retVal;
		}

		/// <summary>
		/// Gets the minimum pay rank for action category.
		/// </summary>
		/// <returns>The minimum pay rank action.</returns>
		public static int GetMinActionPayRank() {
			int retVal = DEFAULT_MIN_PAY_RANK_ACTION;
			// Pay-rank values are read as int, so the remote config must hold them as numbers.
			if (!ParseConfig.CurrentConfig.TryGetValue<int>(MIN_PAY_RANK_ACTION_KEY, out retVal)) retVal = DEFAULT_MIN_PAY_RANK_ACTION;
			return retVal;
		}

		/// <summary>
		/// Gets the minimum pay rank for adventure category.
		/// </summary>
		/// <returns>The minimum pay rank adventure.</returns>
		public static int GetMinAdventurePayRank() {
			int retVal = DEFAULT_MIN_PAY_RANK_ADVENTURE;
			if (!ParseConfig.CurrentConfig.TryGetValue<int>(MIN_PAY_RANK_ADVENTURE_KEY, out retVal)) retVal = DEFAULT_MIN_PAY_RANK_ADVENTURE;
			return retVal;
		}

		/// <summary>
		/// Gets the minimum pay rank for arcade category.
		/// </summary>
		/// <returns>The minimum pay rank arcade.</returns>
		public static int GetMinArcadePayRank() {
			int retVal = DEFAULT_MIN_PAY_RANK_ARCADE;
			if (!ParseConfig.CurrentConfig.TryGetValue<int>(MIN_PAY_RANK_ARCADE_KEY, out retVal)) retVal = DEFAULT_MIN_PAY_RANK_ARCADE;
			return retVal;
		}

		/// <summary>
		/// Gets the minimum pay rank for family category.
		/// </summary>
		/// <returns>The minimum pay rank family.</returns>
		public static int GetMinFamilyPayRank() {
			int retVal = DEFAULT_MIN_PAY_RANK_FAMILY;
			if (!ParseConfig.CurrentConfig.TryGetValue<int>(MIN_PAY_RANK_FAMILY_KEY, out retVal)) retVal = DEFAULT_MIN_PAY_RANK_FAMILY;
			return retVal;
		}


		/// <summary>
		/// Gets the minimum pay rank for racing category.
		/// </summary>
		/// <returns>The minimum pay rank racing.</returns>
		public static int GetMinRacingPayRank() {
			int retVal = DEFAULT_MIN_PAY_RANK_RACING;
			if (!ParseConfig.CurrentConfig.TryGetValue<int>(MIN_PAY_RANK_RACING_KEY, out retVal)) retVal = DEFAULT_MIN_PAY_RANK_RACING;
			return retVal;
		}
			
		/// <summary>
		/// Gets the invite reward amount.
		/// </summary>
		/// <returns>The invite reward amount.</returns>
		public static int GetInviteRewardAmount() {
			// The reward getters all go through RewardAmount, which reads the config by key and
			// falls back to the getter's default.
			int retVal = RewardAmount(INVITE_REWARD_KEY, INVITE_DEFAULT_REWARD);
			return retVal;
		}

		/// <summary>
		/// Gets the like reward amount.
		/// </summary>
		/// <returns>The like reward amount.</returns>
		public static int GetLikeRewardAmount() {
			int retVal =  RewardAmount(LIKE_REWARD_KEY, LIKE_DEFAULT_REWARD);
			return retVal;
		}
			
		/// <summary>
		/// Gets the rate reward amount.
		/// </summary>
		/// <returns>The rate reward amount.</returns>
		public static int GetRateRewardAmount() {
			int retVal =  RewardAmount(RATE_REWARD_KEY, RATE_DEFAULT_REWARD);
			return retVal;
		}
			
		/// <summary>
		/// Gets the login reward amount.
		/// </summary>
		/// <returns>The login reward amount.</returns>
		public static int GetLoginRewardAmount() {
			int retVal =  RewardAmount(LOGIN_REWARD_KEY, LOGIN_DEFAULT_REWARD);
			return retVal;
		}
			
		/// <summary>
		/// Gets the share reward amount.
		/// </summary>
		/// <returns>The share reward amount.</returns>
		public static int GetShareRewardAmount() {
			int retVal =  RewardAmount(SHARE_REWARD_KEY, SHARE_DEFAULT_REWARD);
			return retVal;
		}

		/// <summary>
		/// Gets the video reward amount.
		/// </summary>
		/// <returns>The video reward amount.</returns>
		public static int GetVideoRewardAmount() {
			int retVal = RewardAmount(VIDEO_REWARD_KEY, VIDEO_DEFAULT_REWARD);
			return retVal;
		}

		/// <summary>
		/// Determines whether the app should be forced to update.
		/// </summary>
		/// <returns><c>true</c>, if the app update should be forced, <c>false</c> otherwise.</returns>
		/// <param name="bundleVersion">Bundle version.</param>
		public static bool ShouldForceAppUpdate(string bundleVersion) {
			// The bundle version is logged so the decision below can be traced in device logs.
			Debug.Log("Application version: " + bundleVersion);

			// Any difference from the remote version triggers an update, not only a newer one. For
			// example, "1.2" against a remote "1.10" counts as different. The remote
			// shouldForceUpdate flag must also be true.
			bool retVal = (bundleVersion != CurrentAppVersion(bundleVersion)) && ShouldForceUpdate();
			Debug.Log("Should force update: " + retVal);
			return retVal;
		}

		/// <summary>
		/// Currents the app version.
		/// </summary>
		/// <returns>The app version.</returns>
		/// <param name="defaultAppVersion">Default app version.</param>
		private static string CurrentAppVersion(string defaultAppVersion) {
			string retVal = defaultAppVersion;
			// A missing key keeps the default version.
			if (!ParseConfig.CurrentConfig.TryGetValue<string>(CURRENT_VERSION_KEY, out retVal)) retVal = defaultAppVersion;
			return retVal;
		}


		/// <summary>
		/// Determines whether the remote config asks for a forced update.
		/// </summary>
		/// <returns><c>true</c>, if an update should be forced, <c>false</c> otherwise.</returns>
		private static bool ShouldForceUpdate() {
			bool retVal = false;
			// Both conditions are needed, so a version mismatch alone never forces an update.
			ParseConfig.CurrentConfig.TryGetValue<bool>(SHOULD_FORCE_UPDATE_KEY, out retVal);
			return retVal;
		}

		/// <summary>
		/// Reward amount for the specified key.
		/// </summary>
		/// <returns>The amount.</returns>
		/// <param name="key">Key.</param>
		/// <param name="defaultAmount">Amount kept when the config has no int under the key.</param>
		private static int RewardAmount(string key, int defaultAmount) {
			int retVal = defaultAmount;
			// The key is read as int, so a reward stored as a string in the config will not match
			// this typed lookup and keeps the default.
			if (!ParseConfig.CurrentConfig.TryGetValue<int>(key, out retVal)) retVal = defaultAmount;
			return retVal;
		}
	}
}
