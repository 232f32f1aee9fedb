// Stand-in for the AdTapsy ad SDK. It never connects and never has an ad ready, so it shows no ad
// and raises none of its events by itself.
using System;
using UnityEngine;

public static class AdTapsy {
	public static Action<int> OnAdCached, OnRewardEarned, OnAdSkipped, OnAdShown, OnAdFailedToShow;

	public static void StartSessionAndroid(string appId) { Debug.Log("AdTapsy: start session " + appId); }

	public static void SetRewardedVideoAmount(int amount) {
	}

	public static bool IsInterstitialReadyToShow() { return false; }
	public static bool IsRewardedVideoReadyToShow() { return false; }

	public static void ShowInterstitial() {
	}

	public static void ShowRewardedVideo() {
	}
}
