/*
 * Groups static methods for ad sessions, test mode, showing ads, readiness checks, rewarded-video
 * settings and a user id. Every body is empty, so calls do nothing and both readiness checks
 * always return false.
 */
using UnityEngine;

public class AdTapsyIOS: MonoBehaviour {
	public static void StartSession(string appId) {
	}

	public static void SetTestMode(bool enabled, params string[] testDevices) {
	}

	public static void ShowInterstitial() {
	}

	public static void ShowRewardedVideo() {
	}

	/// <summary>
	/// Always false here, so callers that check readiness first never show an ad.
	/// </summary>
	public static bool IsInterstitialReadyToShow() {
		return false;
	}

	public static bool IsRewardedVideoReadyToShow() {
		return false;
	}

	public static void SetRewardedVideoAmount(int amount) {
	}

	public static void SetRewardedVideoPrePopupEnabled(bool toShow) {
	}

	public static void SetRewardedVideoPostPopupEnabled(bool toShow) {
	}

	public static void SetUserIdentifier(string userId) {
	}
}
