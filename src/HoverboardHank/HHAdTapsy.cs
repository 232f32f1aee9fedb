/*
 * Wraps static AdTapsy calls in game-facing helpers. The component keeps its object across scene
 * loads and starts the session from Start. Each show helper checks readiness first and reports
 * whether a show was requested.
 */
using UnityEngine;

namespace HoverboardHank {
	public class HHAdTapsy : MonoBehaviour {
		public const string ADTAPSY_APPID_IOS = "YOUR_ADTAPSY_IOS_APP_ID";
		public const string ADTAPSY_APPID_ANDROID = "YOUR_ADTAPSY_ANDROID_APP_ID";
		public string adTapsyAppId;

		void Start() {
			DontDestroyOnLoad(transform.gameObject);
			HHAdTapsy.StartSession();
		}

		public static void StartSession() {
			AdTapsy.StartSessionAndroid(ADTAPSY_APPID_ANDROID);
		}

		public static void SetReward(int amount) {
			AdTapsy.SetRewardedVideoAmount(amount);
		}

		public static bool IsInterstitialReady() {
			return AdTapsy.IsInterstitialReadyToShow();
		}

		public static bool IsRewardedVideoReady() {
			return AdTapsy.IsRewardedVideoReadyToShow ();
		}

		/// Shows interstitial and returns whether it was successful or not
		public static bool ShowInterstitial() {
			// Stays false when the interstitial isn't ready, so callers can take another path
			// without a show having been requested.
			bool didShow = false;
			if (AdTapsy.IsInterstitialReadyToShow ()) {
				AdTapsy.ShowInterstitial ();
				didShow = true;
			}

			return didShow;
		}

		/// Shows Rewarded Video and returns whether it was successful or not
		public static bool ShowRewardedVideo() {
			bool didShow = false;

			// Readiness guards the show call, so true means the video was requested, not that it
			// played or finished.
			if (AdTapsy.IsRewardedVideoReadyToShow ()) {
				AdTapsy.ShowRewardedVideo();
				didShow = true;
			}

			return didShow;
		}
	}
}
