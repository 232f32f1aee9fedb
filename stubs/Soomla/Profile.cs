// Stand-in for SOOMLA Profile (Soomla.Profile), the social network layer. There is no network:
// login makes a local profile, and a social action succeeds while logged in, paying its reward
// when the reward's schedule allows. Share sheets and rating pages are only logged.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace Soomla.Profile {
	public enum Provider { FACEBOOK }

	public enum SocialActionType { UPDATE_STORY, UPLOAD_IMAGE, INVITE, LIKE }

	public class UserProfile {
		public Provider Provider;
	}

	public static class ProfileEvents {
		public static Action<UserProfile, bool, string> OnLoginFinished;
		public static Action<Provider, string, bool, string> OnLoginFailed;
		public static Action<Provider, bool, string> OnLoginCancelled;
		public static Action<Provider, SocialActionType, string> OnSocialActionFinished, OnSocialActionCancelled;
		public static Action<Provider, SocialActionType, string, string> OnSocialActionFailed;
	}

	public static class SoomlaProfile {
		internal static readonly HashSet<Provider> loggedIn = new HashSet<Provider>();

		public static void Initialize() {
		}

		/// <summary>
		/// Login completes synchronously inside this call and raises OnLoginFinished at once; the
		/// real SDK goes through the provider's login flow and reports later.
		/// </summary>
		public static void Login(Provider provider, string payload, Reward reward) {
			loggedIn.Add(provider);
			reward?.Give();
			ProfileEvents.OnLoginFinished?.Invoke(new UserProfile { Provider = provider }, false, payload);
		}

		public static bool IsLoggedIn(Provider provider) { return loggedIn.Contains(provider); }

		public static void Logout(Provider provider) { loggedIn.Remove(provider); }

		public static void Like(Provider provider, string pageId, Reward reward) { Act(provider, SocialActionType.LIKE, "", reward); }

		public static void Invite(Provider provider, string inviteMessage, string dialogTitle, string payload, Reward reward) {
			Act(provider, SocialActionType.INVITE, payload, reward);
		}

		public static void UpdateStoryDialog(Provider provider, string name, string caption, string description, string link, string picture, string payload, Reward reward) {
			Act(provider, SocialActionType.UPDATE_STORY, payload, reward);
		}

		public static void UploadImage(Provider provider, string message, string fileName, Texture2D texture, string payload, Reward reward) {
			Act(provider, SocialActionType.UPLOAD_IMAGE, payload, reward);
		}

		public static void UploadCurrentScreenShot(MonoBehaviour screen, Provider provider, string title, string message, string payload, Reward reward) {
			Act(provider, SocialActionType.UPLOAD_IMAGE, payload, reward);
		}

		public static void MultiShare(string text, string imageFilePath) { Debug.Log("MultiShare: '" + text + "' '" + imageFilePath + "'"); }

		public static void OpenAppRatingPage() { Debug.Log("Open app rating page"); }

		static void Act(Provider provider, SocialActionType action, string payload, Reward reward) {
			if (!IsLoggedIn(provider)) {
				ProfileEvents.OnSocialActionFailed?.Invoke(provider, action, "Not logged in", payload);
				return;
			}
			reward?.Give();
			ProfileEvents.OnSocialActionFinished?.Invoke(provider, action, payload);
		}
	}
}
