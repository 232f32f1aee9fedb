using UnityEngine;
using Soomla;
using Soomla.Profile;
using Soomla.Store;

namespace HoverboardHank{
	/// <summary>
	/// Hoverboard Hank profile work through integration of SoomlaProfile
	/// </summary>
	public class HHProfile : MonoBehaviour {
		
		private const string MULTI_SHARE_TEXT = "";
		private const string MULTI_SHARE_URL = "";
		private const string INVITE_MESSAGE = "Let's play Hoverboard Hank together!";
		private const string INVITE_DIALOG_TITLE = "Invite Friends";
		private const string PIC_URL = "http://game-studio.example/HoverboardHank/splash.png";
		private const string APP_TITLE = "Hoverboard Hank";
		private const string APP_DESC = "Grab your hoverboard and speed your way through the ‘Hoverhood’ collecting coins, dodging traffic and escaping the ferocious dog Spike, who never gives up the chase!";
		private const string APP_URL = "http://play.google.com/store/apps/details?id=com.galmerex.hoverhood";

		/// <summary>
		/// Login to facebook.
		/// </summary>
		/// <param name="reward">Reward.</param>
		public static void LoginFacebook(Reward reward = null) {
			// The empty string fills the payload argument. The optional reward is handed to
			// SOOMLA, which decides when it is granted.
			SoomlaProfile.Login(Provider.FACEBOOK, string.Empty, reward);
		}


		/// <summary>
		/// Determines if user is logged in facebook.
		/// </summary>
		/// <returns><c>true</c> if logged into facebook; otherwise, <c>false</c>.</returns>
		public static bool IsLoggedInFacebook() {
			return SoomlaProfile.IsLoggedIn(Provider.FACEBOOK);
		}


		/// <summary>
		/// Logout facebook.
		/// </summary>
		public static void LogoutFacebook() {
			SoomlaProfile.Logout(Provider.FACEBOOK);
		}


		/// <summary>
		/// Liked the facebook page.
		/// </summary>
		/// <param name="facebookPageId">Facebook page identifier.</param>
		/// <param name="reward">Reward.</param>
		public static void LikeFacebookPage( string facebookPageId, Reward reward = null ) {
			// The page id usually comes from HHParse.GetFacebookPageId. Reward granting is left to
			// SOOMLA.
			SoomlaProfile.Like(Provider.FACEBOOK, facebookPageId, reward);
		}


		/// <summary>
		/// Share an invite to facebook.
		/// </summary>
		/// <param name="reward">Reward.</param>
		public static void FacebookInvite( Reward reward = null ) {
			// The empty string fills the payload argument, as in the other calls here.
			SoomlaProfile.Invite(Provider.FACEBOOK, INVITE_MESSAGE, INVITE_DIALOG_TITLE, string.Empty, reward);
		}


		/// <summary>
		/// Share an screenshot to facebook.
		/// </summary>
		/// <param name="screen">Screen.</param>
		/// <param name="currScore">Curr score.</param>
		/// <param name="reward">Reward.</param>
		public static void ShareCurrentScreenshotToFacebook( MonoBehaviour screen, int currScore, Reward reward = null) {
			// The screen MonoBehaviour is passed to SOOMLA to capture the current frame. The score
			// is joined into the message text.
			SoomlaProfile.UploadCurrentScreenShot(screen, Provider.FACEBOOK, "Beat THIS!", "Can you beat my score of " + currScore + "?", string.Empty, reward);
		}


		/// <summary>
		/// Shares an image to facebook.
		/// </summary>
		/// <param name="texture">Texture.</param>
		/// <param name="currScore">Curr score.</param>
		/// <param name="reward">Reward.</param>
		public static void ShareImageToFacebook( Texture2D texture, int currScore, Reward reward = null) {
			// Unlike the screenshot share, the caller supplies the texture here, and "Screenshot"
			// is the file name argument.
			SoomlaProfile.UploadImage(Provider.FACEBOOK, "Can you beat my score of " + currScore + "?", "Screenshot", texture, string.Empty, reward);
		}

		/// <summary>
		/// Shares an story to facebook.
		/// </summary>
		/// <param name="currScore">Curr score.</param>
		/// <param name="reward">Reward.</param>
		public static void ShareStoryToFacebook( int currScore,  Reward reward = null) {
			// The story uses fixed app title, description, link and picture constants, and only
			// the caption carries the score. The null fills the argument slot between the picture
			// URL and the reward.
			SoomlaProfile.UpdateStoryDialog(Provider.FACEBOOK, APP_TITLE, "Can you beat my score of " + currScore + "?", APP_DESC, 
				APP_URL, PIC_URL, null, reward);
		}

		/// <summary>
		/// Opens the multi-share screen
		/// </summary>
		public static void Share() {
			// Both text and URL are empty here, so the share sheet opens without prefilled
			// content.
			SoomlaProfile.MultiShare(string.Empty, string.Empty);
		}

		/// <summary>
		/// Open the rate app page.
		/// </summary>
		/// <param name="rateURL">Rate URL.</param>
		public static void RateApp(string rateURL = null) {
			Debug.Log("called rate app");
			// Null and empty are treated the same, and both fall back to SOOMLA's own rating page
			// instead of a URL.
			if(string.IsNullOrEmpty(rateURL)) {
				SoomlaProfile.OpenAppRatingPage();
			} else {
				Application.OpenURL(rateURL);
			}
		}

		/// <summary>
		/// Creates the reward.
		/// </summary>
		/// <returns>The reward.</returns>
		/// <param name="rewardId">Reward identifier.</param>
		/// <param name="rewardName">Reward name.</param>
		/// <param name="rewardLimit">Reward limit.</param>
		/// <param name="currencyAmount">Currency amount.</param>
		public static Reward CreateReward( string rewardId, string rewardName, int rewardLimit, int currencyAmount) {

			// Every reward made here pays out in coins. Only the amount and schedule vary.
			VirtualCurrency currency = HHStoreAssets.COIN_CURRENCY;

			Reward reward = new VirtualItemReward(rewardId, rewardName, currency.ItemId, currencyAmount);
			
			// Meaning of the limit values: -1 means once per day, 0 means unlimited, and 1 means
			// once ever. Any other value, such as 3, allows that many claims in total.
			if ( rewardLimit == -1){
				reward.Schedule = Schedule.AnyTimeLimited(1);
				reward.Schedule.RequiredRecurrence = Schedule.Recurrence.EVERY_DAY;
			} else if ( rewardLimit == 0){
				reward.Schedule = Schedule.AnyTimeUnLimited();
			} else if ( rewardLimit == 1){
				reward.Schedule = Schedule.AnyTimeOnce();
			} else {
				reward.Schedule = Schedule.AnyTimeLimited(rewardLimit);
			}

			return reward;
		}


	}
}
