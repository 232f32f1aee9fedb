// Stand-in for the Tapjoy ad SDK (TapjoyUnity). It never connects and never has content ready, so
// its events are not raised by it; calls that would report to Tapjoy are logged.
using System;
using UnityEngine;

namespace TapjoyUnity {
	public static class Tapjoy {
		public static Action OnConnectSuccess, OnConnectFailure;
		public static Action<string, int> OnEarnedCurrency;
		public static bool IsConnected { get { return false; } }

		public static void TrackPurchase(string productId, string currencyCode, double price, string campaignId) {
			Debug.Log("Tapjoy: track purchase " + productId + " " + price + " " + currencyCode);
		}

		public static void SetUserLevel(int userLevel) { Debug.Log("Tapjoy: user level " + userLevel); }
		public static void AwardCurrency(int amount) { Debug.Log("Tapjoy: award currency " + amount); }
		public static void SpendCurrency(int amount) { Debug.Log("Tapjoy: spend currency " + amount); }
		public static void GetCurrencyBalance() { Debug.Log("Tapjoy: get currency balance"); }
	}

	public class TJPlacement {
		public static Action<TJPlacement, string> OnRequestFailure;
		public static Action<TJPlacement> OnContentReady, OnContentShow, OnContentDismiss;
		public static Action<TJPlacement, TJActionRequest, string> OnPurchaseRequest;
		public static Action<TJPlacement, TJActionRequest, string, int> OnRewardRequest;
		readonly string name;

		TJPlacement(string name) { this.name = name; }

		public static TJPlacement CreatePlacement(string eventName) { return new TJPlacement(eventName); }
		public string GetName() { return name; }
		public bool IsContentReady() { return false; }

		public void RequestContent() {
		}

		/// <summary>
		/// Shows nothing and raises neither OnContentShow nor OnContentDismiss, unlike Tapjoy,
		/// which displays the placement's content and reports its showing and dismissal.
		/// </summary>
		public void ShowContent() {
		}
	}

	public class TJActionRequest {
		public void Completed() { Debug.Log("Tapjoy: action request completed"); }
	}
}
