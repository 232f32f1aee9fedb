/*
 * Connects the game's UI and gameplay to the store, social, sync, level, ad and Tapjoy SDKs from
 * one long-lived object. Start reads the remote config, subscribes handlers to every SDK's events
 * and then initializes the SDKs and builds the LevelUp world, which is why gameplay calls need
 * Start to have run first. Screens report what happened through the DidOpen and DidPress methods,
 * and each first tries a Tapjoy placement before falling back to an AdTapsy ad, a direct action or
 * an alert. A run flows from GameDidStart through IncrementDistanceScore, GameWillEnd and
 * GameDidEnd to the LevelUp end event, which chooses the game-over content. Pause state is shared:
 * whichever path pauses for an ad sets didPauseForAd, and the ad callbacks resume the game only
 * when it is set.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using Soomla;
using Soomla.Store;
using Soomla.Levelup;
using Soomla.Profile;
using Grow.Highway;
using Grow.Insights;
using Grow.Sync;
using Grow.Gifting;
using TapjoyUnity;
using HoverboardHank;

public class HHManager : MonoBehaviour {

	/// <summary>
	/// Passed to HHParse.ShouldForceAppUpdate in GetDataFromConfig; that result decides whether the
	/// main menu shows the update alert instead of any placement.
	/// </summary>
	public const string APP_VERSION = "1.0";

	const string LOGIN_REWARD_ID = "vRewardLogin";
	const string LOGIN_REWARD_NAME = "Login Reward";
	/// <summary>
	/// Each ID, name and limit set goes to HHProfile.CreateReward together. The rate limit of 1
	/// matches the alert in GiveRewardForRating that a second rating reward is refused.
	/// </summary>
	const int LOGIN_REWARD_LIMIT = 1;

	const string LIKE_REWARD_ID = "vRewardLike";
	const string LIKE_REWARD_NAME = "Like Reward";
	const int LIKE_REWARD_LIMIT = 1;

	const string RATE_REWARD_ID = "vRewardRate";
	const string RATE_REWARD_NAME = "Rate Reward";
	const int RATE_REWARD_LIMIT = 1;

	const string SHARE_REWARD_ID= "vRewardShare";
	const string SHARE_REWARD_NAME = "Share Reward";
	const int SHARE_REWARD_LIMIT = -1;

	const string INVITE_REWARD_ID = "vRewardInvite";
	const string INVITE_REWARD_NAME = "Invite Reward";
	const int INVITE_REWARD_LIMIT = -1;

	// Placements
	const string APP_LAUNCH_PLACEMENT_NAME = "AppLaunch";
	/// <summary>
	/// Each placement name is turned into a TJPlacement in SetupTapjoyPlacements. The app-launch
	/// name is also compared in HandlePlacementContentDismiss, and the game-over name in
	/// HandlePlacementRequestFailure, so renaming one must keep those checks matching.
	/// </summary>
	const string MAIN_MENU_PLACEMENT_NAME = "MainMenu";
	const string BOOSTS_MENU_PLACEMENT_NAME = "BoostsMenu";
	const string CHARACTERS_MENU_PLACEMENT_NAME = "CharactersMenu";
	const string STORE_PLACEMENT_NAME = "Store";
	const string GAMEOVER_PLACEMENT_NAME = "GameOver";
	const string STAGE_FAILED_PLACEMENT_NAME = "StageFailed";
	const string INSUFFICIENT_COINS_PLACEMENT_NAME = "InsufficientCurrency";
	const string ABANDONED_STORE_PLACEMENT_NAME = "AbandonedStore";
	const string EARN_COINS_BUTTON_PLACEMENT_NAME = "EarnCoinsButton";
	const string CONTINUE_BUTTON_PLACEMENT_NAME = "ContinueButton";
	const string RATE_BUTTON_PLACEMENT_NAME = "RateButton";
	const string PAUSE_BUTTON_PLACEMENT_NAME = "PauseButton";
	const string BEAT_BEST_SCORE_PLACEMENT_NAME = "BeatBestScore";
	const string EARNED_COINS_PLACEMENT_NAME = "EarnedCoins";
	const string SHARE_BUTTON_PLACEMENT = "ShareButton";
	const string DID_SHARE_PLACEMENT = "DidShare";

	// Tapjoy reward ids
	const string TJ_INVITE_REWARD_ID = "InviteReward";
	/// <summary>
	/// Matched as the productId in HandleOnPurchaseRequest for share, invite, like and rate, and as
	/// the itemId in HandleOnRewardRequest for continue.
	/// </summary>
	const string TJ_SHARE_REWARD_ID = "ShareReward";
	const string TJ_LIKE_REWARD_ID = "LikeReward";
	const string TJ_RATE_REWARD_ID = "RateReward";
	const string TJ_CONTINUE_REWARD_ID = "ContinueReward";

	/// <summary>
	/// Used with GameObject.FindWithTag: the ui object receives the pause message and the menu
	/// object receives the forced-update alert.
	/// </summary>
	const string UI_CONTROLLER_TAG = "ui";
	const string MENU_CONTROLLER_TAG = "menu";

	const string PAUSE_GAME_MESSAGE = "pauseGame";

	const string FORCE_UPDATE_ALERT_TITLE = "";
	const string FORCE_UPDATE_ALERT_MESSAGE = "Please update to continue";
	const string FORCE_UPDATE_ALERT_BUTTON_TITLE = "Update";
	/// <summary>
	/// Sent with the forced-update alert data; DidCloseAlert opens appURL only when this tag comes
	/// back, whichever button was pressed.
	/// </summary>
	const int FORCE_UPDATE_ALERT_TAG = 10;

	/// <summary>
	/// UpdateTapjoyLevel divides currentScore by this using integer division, so 260 points gives
	/// level 5 and 49 gives level 0.
	/// </summary>
	const int POINTS_PER_LEVEL = 50;

	public enum GameOverReason {
		ObstacleCollision,
		EnvironmentCollision,
		BatteryDepleted,
		LevelCompleted,
		LeftGame,
		Other,
		GameOver
	};

	/// <summary>
	/// Start overwrites this with the scene object, so callers after Start get that object.
	/// </summary>
	private static HHManager instance = null;

	public delegate void CoinBalanceChangeAction(int coinBalance);
	public static event CoinBalanceChangeAction OnCoinBalanceChanged;

	public delegate void GoodBalanceChangeAction(string itemId, int balance);
	public static event GoodBalanceChangeAction OnGoodBalanceChanged;

	/// <summary>
	/// OnCanStartGame is raised at most once, through canStartGame, after state sync finishes or
	/// fails; OnStateSyncFinished is raised on every successful sync. All of these static events
	/// are null-checked before they are raised.
	/// </summary>
	public delegate void StateSyncAction();
	public static event StateSyncAction OnCanStartGame;
	public static event StateSyncAction OnStateSyncFinished;

	public delegate void StoreItemsChangedAction();
	public static event StoreItemsChangedAction OnStoreItemsChanged;

	public delegate void RecordReachedAction();
	/// <summary>
	/// Raised from onScoreRecordReached only when the distance score's temporary value is strictly
	/// above its stored record.
	/// </summary>
	public static event RecordReachedAction OnRecordReached;

	public delegate void GoodEquippedAction(string itemId);
	public static event GoodEquippedAction OnGoodEquipped;

	public delegate void GoodUnequippedAction(string itemId);
	public static event GoodUnequippedAction OnGoodUnequipped;

	/// <summary>
	/// Zeroed in GameDidStart, set in GameWillEnd and credited to the store in GameDidEnd, so
	/// GameWillEnd has to run before GameDidEnd.
	/// </summary>
	public int currentCoinsEarned;
	/// <summary>
	/// Scales every increment in IncrementDistanceScore: with a multiplier of 2, an increment of
	/// 1.5 adds 3.
	/// </summary>
	public int distanceScoreMultiplier = 1;
	/// <summary>
	/// Assigned only by GetDataFromConfig calls made after shouldCheckForcedAppUpdate is set, and
	/// read by DidOpenMainMenu.
	/// </summary>
	public bool shouldForceAppUpdate = false;

	/// <summary>
	/// Filled by SetupWorld during InitializeSoomla; currentLevel is then replaced whenever
	/// onLevelStarted fires. Many methods read currentLevel.State directly, so they depend on
	/// initialization having run.
	/// </summary>
	private World mainWorld;
	private World currentWorld;
	private Level currentLevel;
	private Score distanceScore;

	/// <summary>
	/// A snapshot of the finished run's distance, taken in GameDidEnd and used for the Facebook
	/// story and the Tapjoy user level.
	/// </summary>
	private int currentScore;

	/// <summary>
	/// Cleared when a level starts, set when the distance score hits a record, and read once the
	/// level ends to pick the placement.
	/// </summary>
	private bool didBeatBestScore;

	/// <summary>
	/// Starts from config and is overwritten with HHParse.AD_NETWORK_TAPJOY when Tapjoy fails to
	/// connect or the game-over placement request fails; ShowGameOverAd branches on it.
	/// </summary>
	private string adNetwork;
	private string rateURL;
	private string appURL;
	private string facebookPageId;

	/// <summary>
	/// Reward amounts from config. They are re-read when the async fetch completes, so a reward
	/// created later uses the newer value.
	/// </summary>
	private int inviteRewardAmount;
	private int likeRewardAmount;
	private int rateRewardAmount;
	private int loginRewardAmount;
	private int shareRewardAmount;
	private int videoRewardAmount;

	// Pay Ranks
	private int minActionPayRank;
	/// <summary>
	/// Per-genre thresholds compared in onInsightsRefreshFinished; reaching any one of them turns
	/// ads off.
	/// </summary>
	private int minAdventurePayRank;
	private int minArcadePayRank;
	private int minFamilyPayRank;
	private int minRacingPayRank; 

	/// <summary>
	/// Set true in Start and set false by onInsightsRefreshFinished; no code in this class sets it
	/// back to true.
	/// </summary>
	private bool shouldShowAd;
	/// <summary>
	/// Set true by AdTapsy rewards and the Tapjoy continue reward; cleared when a level starts and
	/// when zone 1 is skipped.
	/// </summary>
	private bool canContinueGame;
	/// <summary>
	/// Marks that the current pause came from an ad, so the skip, fail and dismiss callbacks resume
	/// play only in that case. PauseGame clears it only when it actually restarts a paused level.
	/// </summary>
	private bool didPauseForAd = false;
	/// <summary>
	/// Set when AdTapsy caches an ad and cleared when one is shown or fails to show.
	/// </summary>
	private bool adTapsyCached = false;
	/// <summary>
	/// Guards canStartGame so OnCanStartGame fires once per object.
	/// </summary>
	private bool didStartGame = false;
	private bool isTapjoyConnected = false;
	/// <summary>
	/// False during Start's first synchronous config read and set true right after it, so only
	/// reads from then on, including the async fetch callback, decide the forced update.
	/// </summary>
	private bool shouldCheckForcedAppUpdate = false;
	/// <summary>
	/// Set when sharing must wait for a Facebook login; onLoginFinished shares when it is set, and
	/// ShareStoryToFacebook clears it.
	/// </summary>
	private bool shouldShareFacebookStoryAfterLogin = false;
	/// <summary>
	/// Set true in Start and after each run, and set false when Tapjoy reports earned currency.
	/// </summary>
	private bool shouldUpdateTapjoyManagedCurrency = false;
	/// <summary>
	/// Set once the Soomla store reports initialization; until then OnApplicationFocus does not
	/// read the coin balance.
	/// </summary>
	private bool isSoomlaInitialized = false;

	/// <summary>
	/// Set by onMarketPurchaseStarted while the store is open; DidCloseStore reads it to tell a
	/// purchase from an abandoned visit and then resets it.
	/// </summary>
	private bool didStartMarketPurchase;

	/// <summary>
	/// These stay null until HandleConnectSuccess creates them. ShowContent and
	/// RequestContentForPlacements check isTapjoyConnected before touching them.
	/// </summary>
	TJPlacement appLaunchPlacement;
	TJPlacement mainMenuPlacement;
	TJPlacement boostsMenuPlacement;
	TJPlacement charactersMenuPlacement;
	TJPlacement storePlacement;
	TJPlacement gameOverPlacement;
	TJPlacement stageFailedPlacement;
	TJPlacement insufficientCoinsPlacement;
	TJPlacement abandonedStorePlacement;
	TJPlacement earnCoinsButtonPlacement;
	TJPlacement continueButtonPlacement;
	TJPlacement rateButtonPlacement;
	TJPlacement pauseButtonPlacement;
	TJPlacement beatBestScorePlacement;
	TJPlacement earnedCoinsPlacement;
	TJPlacement shareButtonPlacement;
	TJPlacement didSharePlacement;

	/// <summary>
	/// PauseGame looks this up again on every call, so it follows whichever ui object is present in
	/// the current scene.
	/// </summary>
	private GameObject uiController;
	private GameObject menuController;

	public static HHManager Instance() {
		if(instance == null) {
			instance = new HHManager();
		}
		return instance;
	}
	
	// Use this for initialization
	void Start () {

		// DontDestroyOnLoad keeps this object across scene loads, so the static events and SDK
		// subscriptions stay bound to a single live instance.
		instance = this;
		DontDestroyOnLoad(transform.gameObject);

		uiController = GameObject.FindWithTag(UI_CONTROLLER_TAG);
		HHAdTapsy.StartSession();
		HHParse.Startup();
		// This first read runs while shouldCheckForcedAppUpdate is still false, so the
		// forced-update decision waits for the fetch callback below.
		GetDataFromConfig();
		shouldCheckForcedAppUpdate = true;

		HHParse.FetchConfigAsync(() => {
			GetDataFromConfig();
		}); // fetch async so that it doesn't delay app launch

		shouldShowAd = true;
		shouldUpdateTapjoyManagedCurrency = true;
		// Handlers are subscribed before InitializeSoomla so they are in place if those SDKs raise
		// events during initialization.
		SetupTapjoyEventDelegates();
		SetupStoreEventDelegates();
		SetupProfileEventDelegates();
		SetupHighwayEventDelegates();
		SetupLevelupEventDelegates();
		SetupAdTapsyEventDelegates();

		// SetupWorld runs inside this call; currentLevel and distanceScore are null until it
		// returns.
		InitializeSoomla();
	}

	/// <summary>
	/// When the app regains focus, asks Tapjoy for its balance and, once the store is initialized,
	/// pushes the current coin balance to listeners again.
	/// </summary>
	void OnApplicationFocus(bool focusStatus) {
		Debug.Log ("OnApplicationFocus: " + focusStatus);
		if(focusStatus) {
			GetTapjoyCurrencyBalance();
			if(isSoomlaInitialized) {
				int coinBalance = HHStore.GetCoinBalance();
				if(OnCoinBalanceChanged != null) {
					OnCoinBalanceChanged(coinBalance);
				}
			}
		}
	}

	/// <summary>
	/// Unity calls OnEnable before Start. Placement handlers are subscribed here, while the connect
	/// and currency handlers are subscribed only in Start, so re-enabling restores only the
	/// placement ones.
	/// </summary>
	void OnEnable() {
		Debug.Log("HHMANAGER OnENABLE");

		SetupTapjoyPlacementEventDelegates();
	}

	void OnDisable() {
		Debug.Log("HHMANAGER OnDISABLE");
		// Removes only the Tapjoy and placement handlers; the store, profile, highway, levelup and
		// AdTapsy subscriptions remain.
		DisableTapjoyDelegates();
	}

	public void DidCloseAlert(int tag, int clickedIndex) {
		// Any button on the forced-update alert opens the app URL; other tags are ignored.
		if(tag == FORCE_UPDATE_ALERT_TAG) {
			Application.OpenURL(appURL);
		}
	}

	public void DidOpenMainMenu(bool isFirstLaunch) {

		// ForceAppUpdate sends its alert to this object, so the main menu must exist when an
		// update is forced.
		menuController = GameObject.FindWithTag(MENU_CONTROLLER_TAG);
		if(!menuController){
			Debug.Log("MENU CONTROLLER is null!!!");
		}

		// A forced update replaces any placement. Otherwise the app-launch placement shows on the
		// first launch and the main-menu placement on later ones.
		if(shouldForceAppUpdate) {
			ForceAppUpdate();
		}
		else if(isFirstLaunch) {
			ShowContent(appLaunchPlacement);
		}
		else {
			ShowContent(mainMenuPlacement);
		}
	}

	public void DidOpenBoostsMenu() {
		ShowContent(boostsMenuPlacement);
	}

	public void DidOpenCharactersMenu() {
		ShowContent(charactersMenuPlacement);
	}

	public void DidOpenStore() {
		Debug.Log ("Did open store");
		// Paired with StopIabServiceInBg in DidCloseStore, so the billing service runs only while
		// the store is open.
		SoomlaStore.StartIabServiceInBg();
		ShowContent(storePlacement);
	}

	public void DidCloseStore() {
		SoomlaStore.StopIabServiceInBg();
		Debug.Log ("Did close store. Did start market purchase?: " + didStartMarketPurchase);
		// A visit in which no market purchase started counts as abandoned and shows the
		// abandoned-store placement. The flag is then reset so the next visit starts clean.
		if(!didStartMarketPurchase) {
			DidAbandonStore();
		}
		didStartMarketPurchase = false;
	}

	public void DidPressEarnCoinsButton() {
		// Fallback chain: the Tapjoy placement first, then an AdTapsy rewarded video carrying the
		// config reward, then an alert when neither could be shown.
		if(!ShowContent(earnCoinsButtonPlacement)) {
			Debug.Log("Did press earn coins button but did not show a placement");
			if(!ShowRewardedVideo()) {
				ShowAlert("Earn coins is not available", "Please check your internet connection and try again.", 0);
			}
		}
	}

	public void DidPressContinueButton() {
		// Tries the continue placement, then an AdTapsy rewarded video. The permission to continue
		// arrives later through HandleOnRewardRequest or onRewardEarned.
		if(!ShowContent(continueButtonPlacement)) {
			if(!HHAdTapsy.ShowRewardedVideo()) {
			}
		}
	}

	public void DidNotHaveSufficientCoins() {
		ShowContent(insufficientCoinsPlacement);
	}

	public void DidPressPauseButton() {
		// The pause comes first because ShowContent refuses to show while the level is Running;
		// pausing moves the level to Paused so the placement can appear.
		PauseGame(true);
		ShowContent(pauseButtonPlacement);
	}

	public void DidPressFacebookButton() {
		// The share placement and the login-or-share flow both start, whether or not the placement
		// shows.
		ShowContent(shareButtonPlacement);
		LoginAndShareFacebookStory();
	}

	public void DidResumeGame() {
		PauseGame(false);
	}

	public void DidPressRateButton() {
		// The app is rated directly only when the rate placement could not be shown; otherwise the
		// placement's purchase request may trigger RateApp.
		if(!ShowContent(rateButtonPlacement)) {
			RateApp();
		}
	}

	public void GameWillStart() {
	}

	public void GameDidStart() {
		currentCoinsEarned = 0;
		currentScore = 0;
		// Starting the level is what lets onLevelStarted reset the per-level flags when LevelUp
		// raises it.
		currentLevel.Start();
	}

	public void IncrementDistanceScore(double increment) {
		// The multiplier is applied before the score sees the value; the amount is added to the
		// temporary score, not the record.
		increment *= distanceScoreMultiplier;
		distanceScore.Inc(increment);
	}

	public void GameWillEnd(int coinsEarned, GameOverReason reason) {
		currentCoinsEarned = coinsEarned;
		Debug.Log ("Game Will End!!! " + coinsEarned);
	}

	public void GameDidEnd() {
		Debug.Log("GameDidEnd started");

		// Completion is checked before End changes the level's state, and the result is passed to
		// End.
		bool isLevelCompleted = HHWorld.IsLevelCompleted(currentLevel);

		// The temporary score is read before End and Reset, so currentScore keeps this run's
		// distance for sharing and the Tapjoy level that End sets.
		currentScore = (int)distanceScore.GetTempScore();
		currentLevel.End(isLevelCompleted);
		// Reset runs after End, so the level is ended with this run's score still in place.
		distanceScore.Reset(true);

		shouldUpdateTapjoyManagedCurrency = true;

		// Coins from GameWillEnd are credited only now, after the level has ended.
		HHStore.GiveCoins(currentCoinsEarned);
		Debug.Log ("Game over!!! Best Score: " + GetBestScore());
	}

	// Public methods

	public int GetCoinBalance() {
		return HHStore.GetCoinBalance();
	}

	public int GetBestScore() {
		// A negative record reads as 0, for example before any run has set one.
		int record = (int)distanceScore.Record;
		if(record < 0) {
			record = 0;
		}
		return record;
	}

	public int GetCurrentScore() {
		return currentScore;
	}

	// Utilities

	private void SetupAdTapsyReward() {
		// Uses the latest config amount, so rewarded videos started through ShowRewardedVideo pay
		// what the config says at that moment.
		HHAdTapsy.SetReward(videoRewardAmount);
	}

	private void InitializeSoomla() {
		// The Grow modules are initialized before the store and profile, and the store is given
		// HHStoreAssets as its asset definitions.
		GrowHighway.Initialize();
		GrowInsights.Initialize();
		GrowSync.Initialize(true, true);
		GrowGifting.Initialize();

		SoomlaStore.Initialize(new HHStoreAssets());
		SoomlaProfile.Initialize();

		SetupWorld();

		// Levelup needs to be initialized after the world is set up
		SoomlaLevelUp.Initialize(mainWorld);
	}

	private void SetupWorld() {
		// Each step depends on the previous one: the first world comes from the main world, the
		// first level from that world, and the distance score from that level.
		mainWorld = HHWorld.CreateInitialWorld();
		currentWorld = HHWorld.GetFirstWorld(mainWorld);
		currentLevel = HHWorld.GetFirstLevel(currentWorld);
		distanceScore = HHWorld.GetDistanceScore(currentLevel);
	}

	// Set up data from Parse config
	private void GetDataFromConfig() {
		// Runs during Start and again when FetchConfigAsync completes, so every field set here may
		// change shortly after launch.
		adNetwork = HHParse.GetAdNetwork();
		appURL = HHParse.GetAppUrl();
		rateURL = HHParse.GetRateUrl();
		facebookPageId = HHParse.GetFacebookPageId();

		inviteRewardAmount = HHParse.GetInviteRewardAmount();
		likeRewardAmount = HHParse.GetLikeRewardAmount();
		loginRewardAmount = HHParse.GetLoginRewardAmount();
		shareRewardAmount = HHParse.GetShareRewardAmount();
		rateRewardAmount = HHParse.GetRateRewardAmount();

		videoRewardAmount = HHParse.GetVideoRewardAmount();

		minActionPayRank = HHParse.GetMinActionPayRank();
		minAdventurePayRank = HHParse.GetMinAdventurePayRank();
		minArcadePayRank = HHParse.GetMinArcadePayRank();
		minFamilyPayRank = HHParse.GetMinFamilyPayRank();
		minRacingPayRank = HHParse.GetMinRacingPayRank();

		if(shouldCheckForcedAppUpdate) {
			shouldForceAppUpdate = HHParse.ShouldForceAppUpdate(APP_VERSION);
		}
	}

	// Tapjoy Placements
	private void SetupTapjoyPlacements() {
		// Called from HandleConnectSuccess, so placements exist only once Tapjoy has connected; a
		// second connect would create new objects.
		appLaunchPlacement = TJPlacement.CreatePlacement(APP_LAUNCH_PLACEMENT_NAME);
		mainMenuPlacement = TJPlacement.CreatePlacement(MAIN_MENU_PLACEMENT_NAME);
		boostsMenuPlacement = TJPlacement.CreatePlacement(BOOSTS_MENU_PLACEMENT_NAME);
		charactersMenuPlacement = TJPlacement.CreatePlacement(CHARACTERS_MENU_PLACEMENT_NAME);
		storePlacement = TJPlacement.CreatePlacement(STORE_PLACEMENT_NAME);
		gameOverPlacement = TJPlacement.CreatePlacement(GAMEOVER_PLACEMENT_NAME);
		stageFailedPlacement = TJPlacement.CreatePlacement(STAGE_FAILED_PLACEMENT_NAME);
		insufficientCoinsPlacement = TJPlacement.CreatePlacement(INSUFFICIENT_COINS_PLACEMENT_NAME);
		abandonedStorePlacement = TJPlacement.CreatePlacement(ABANDONED_STORE_PLACEMENT_NAME);
		earnCoinsButtonPlacement = TJPlacement.CreatePlacement(EARN_COINS_BUTTON_PLACEMENT_NAME);
		continueButtonPlacement = TJPlacement.CreatePlacement(CONTINUE_BUTTON_PLACEMENT_NAME);
		rateButtonPlacement = TJPlacement.CreatePlacement(RATE_BUTTON_PLACEMENT_NAME);
		pauseButtonPlacement = TJPlacement.CreatePlacement(PAUSE_BUTTON_PLACEMENT_NAME);
		beatBestScorePlacement = TJPlacement.CreatePlacement(BEAT_BEST_SCORE_PLACEMENT_NAME);
		earnedCoinsPlacement = TJPlacement.CreatePlacement(EARNED_COINS_PLACEMENT_NAME);
		shareButtonPlacement = TJPlacement.CreatePlacement(SHARE_BUTTON_PLACEMENT);
		didSharePlacement = TJPlacement.CreatePlacement(DID_SHARE_PLACEMENT);
	}

	private void RequestContentForPlacements() {
		// Requests content for every one of the 17 placements created above; nothing is requested
		// before Tapjoy connects.
		if(isTapjoyConnected) {
			RequestContent(appLaunchPlacement);
			RequestContent(mainMenuPlacement);
			RequestContent(gameOverPlacement);
			RequestContent(stageFailedPlacement);
			RequestContent(boostsMenuPlacement);
			RequestContent(charactersMenuPlacement);
			RequestContent(storePlacement);
			RequestContent(rateButtonPlacement);
			RequestContent(insufficientCoinsPlacement);
			RequestContent(earnCoinsButtonPlacement);
			RequestContent(pauseButtonPlacement);
			RequestContent(abandonedStorePlacement);
			RequestContent(continueButtonPlacement);
			RequestContent(beatBestScorePlacement);
			RequestContent(earnedCoinsPlacement);
			RequestContent(shareButtonPlacement);
			RequestContent(didSharePlacement);
		}
	}

	private void RequestContent(TJPlacement placement) {
		HHTapjoy.RequestContent(placement);
	}

	private bool ShowContent(TJPlacement placement) {
		// Returns false while a level is Running, while Tapjoy is not connected, or when the
		// placement has no ready content. Otherwise it pauses, marks the pause as ad-driven and
		// returns what HHTapjoy.ShowContent reports.
		if(currentLevel.State == Level.LevelState.Running || !isTapjoyConnected) {
			return false;
		}
		bool showedPlacement = false;
		if(placement.IsContentReady()) {
			PauseGame(true);
			didPauseForAd = true;
			showedPlacement = HHTapjoy.ShowContent(placement);
		}
		return showedPlacement;
	}

	// Alert View
	private IEnumerator RegisterForAlertView() {
		// Subscribes AlertViewDelegate to KTAlertView after a half-second wait; as an IEnumerator
		// it runs only when started as a coroutine.
		yield return new WaitForSeconds(0.5f);
		KTAlertView.sharedInstance.AlertViewReturned += new KTAlertView.AlertViewDelegate(AlertViewDelegate);
	}

	private void ShowAlert(string title, string message, int tag) {
		// Alerts in this class go through here to a NativeDialogs message box with one Ok button;
		// the tag is not forwarded, and the button callback does nothing.
		ShowAlertAndroid(title, message, tag);
	}

	private void ShowAlertIOS(string title, string message, int tag) {
		string[] buttons = { string.Empty };
		KTAlertView.sharedInstance.ShowAlertViewCS (title, message, "Ok", buttons, tag);
	}

	private void ShowAlertAndroid(string title, string message, int tag) {
		NativeDialogs.Instance.ShowMessageBox(
			title,
			message,
			new string[] {"Ok"},
			true,
			buttonIndex => {});
	}

	private void AlertViewDelegate(int tag, int clickedIndex) {
		print("CS Alertview tag= "+tag+" clicked= "+clickedIndex);
	}

	private void ForceAppUpdate(){
		Debug.Log ("Forcing app update");
		string[] buttons = {string.Empty};
		Hashtable data = new Hashtable ();
		data["title"] = FORCE_UPDATE_ALERT_TITLE;
		data["message"] = FORCE_UPDATE_ALERT_MESSAGE;
		data["cancelButtonTitle"] = FORCE_UPDATE_ALERT_BUTTON_TITLE;
		data["buttons"] = buttons;
		data["tag"] = FORCE_UPDATE_ALERT_TAG;
		
		// The menu controller receives the alert data through SendMessage("ShowAlert"); the tag it
		// carries is what DidCloseAlert checks to open the app URL.
		menuController.SendMessage("ShowAlert", data);
	}

	// Ads
	private void ShowAdTapsyAd() {
		// Pauses before the interstitial; onAdSkipped or onAdFailedToShow resume because
		// didPauseForAd is set.
		PauseGame(true);
		didPauseForAd = true;
		HHAdTapsy.ShowInterstitial();
	}

	private void ShowGameOverAd() {
		Debug.Log ("Attempting to show " + adNetwork + " game over ad");
		// With the AdTapsy network and ads allowed, the interstitial is used if it is ready,
		// otherwise the Tapjoy game-over placement. In every other case the placement is tried
		// first, and an interstitial follows only if that fails and ads are allowed; for example,
		// AdTapsy with ads disabled only tries the placement.
		if(adNetwork == HHParse.AD_NETWORK_ADTAPSY && shouldShowAd) {
			if(HHAdTapsy.IsInterstitialReady()) {
				ShowAdTapsyAd();
			}
			else {
				ShowContent(gameOverPlacement);
			}
		}
		else {
			if(!ShowContent(gameOverPlacement) && shouldShowAd) {
				ShowAdTapsyAd();
			}
		}
	}

	private bool ShowRewardedVideo() {
		SetupAdTapsyReward();
		return HHAdTapsy.ShowRewardedVideo();
	}

	void DidAbandonStore() {
		Debug.Log ("Did Abandon Store");
		ShowContent(abandonedStorePlacement);
	}

	void LoginAndShareFacebookStory() {
		// A user who is not logged in is sent to log in first, and the flag makes onLoginFinished
		// share afterwards; it stays set until a share actually runs.
		if(HHProfile.IsLoggedInFacebook()) {
			ShareStoryToFacebook();
		}
		else {
			shouldShareFacebookStoryAfterLogin = true;
			HHProfile.LoginFacebook(null);
		}
	}

	void ShareStoryToFacebook() {
		// A new share reward built from the current config amount goes with each story, which
		// carries currentScore from the last finished run.
		Reward shareReward = HHProfile.CreateReward(SHARE_REWARD_ID, SHARE_REWARD_NAME, SHARE_REWARD_LIMIT, shareRewardAmount);
		HHProfile.ShareStoryToFacebook(currentScore, shareReward);
		shouldShareFacebookStoryAfterLogin = false;
	}

	private int GetPayRank(Genre genre) {
		return GrowInsights.UserInsights.PayInsights.PayRankByGenre[genre];
	}

	private void Mute(bool mute) {
		// Sets the global AudioListener volume to 0 or 1, so any other volume setting is
		// overwritten when the game resumes.
		if(mute) {
			AudioListener.volume = 0;
		}
		else {
			AudioListener.volume = 1;
		}
	}

	private void PauseGame(bool isPaused) {
		// pause ui controller
		uiController = GameObject.FindWithTag(UI_CONTROLLER_TAG);
		// The ui object is paused by message, so it only needs a method named pauseGame; a missing
		// object is skipped.
		if(uiController) {
			uiController.SendMessage(PAUSE_GAME_MESSAGE, isPaused);
		}

		Mute(isPaused);
		Debug.Log("uiController - paused game");

		// pause levelup
		if(isPaused) {
			// Pausing acts only on a Running level and resuming only on a Paused one. Resuming
			// from any other state, such as after a level has ended, leaves didPauseForAd set.
			if(currentLevel.State == Level.LevelState.Running) {
				currentLevel.Pause();
			}
		}
		else {
			if(currentLevel.State == Level.LevelState.Paused) {
				currentLevel.Start();
				didPauseForAd = false;
			}
		}
	}

	private void UpdateTapjoyManagedCurrency(int amount) {
		 
		// A negative amount is spent as its absolute value: -30 spends 30. Zero goes to
		// AwardCurrency.
		if(amount < 0) {
			Tapjoy.SpendCurrency(amount * -1);
		}
		else {
			Tapjoy.AwardCurrency(amount);
		}
	}

	private void GetTapjoyCurrencyBalance() {
		// Also invoked by name through Invoke in HandlePlacementContentDismiss, so renaming this
		// method breaks that delayed call.
		Tapjoy.GetCurrencyBalance();
	}

	private void RateApp() {
		// The reward is attempted right after the rating page opens; it does not wait for a rating
		// to be submitted.
		HHProfile.RateApp(rateURL);
		GiveRewardForRating();
	}

	private void GiveRewardForRating() {
		Reward rateReward = HHProfile.CreateReward(RATE_REWARD_ID, RATE_REWARD_NAME, RATE_REWARD_LIMIT, rateRewardAmount);
		// With a limit of 1, the first call gives the reward and every later call shows the
		// refusal alert.
		if(rateReward.CanGive()) {
			rateReward.Give();
		}
		else {
			ShowAlert("Sorry", "You can only receive one reward for rating", 0);
		}
	}

	void canStartGame() {
		// When nothing is subscribed, didStartGame stays false so a later sync can still start the
		// game. The same log also appears once the game has already started.
		if(OnCanStartGame != null && !didStartGame) {
			OnCanStartGame();
			didStartGame = true;
		}
		else {
			Debug.Log("No start game delegates!!!");
		}
	}

	// Event delegates
	
	private void SetupStoreEventDelegates() {
		// Handlers are added with += and are not removed anywhere in this class.
		Debug.Log ("Setting up StoreEvent Delegates!!!");
		StoreEvents.OnSoomlaStoreInitialized += onSoomlaStoreInitialized;
		StoreEvents.OnCurrencyBalanceChanged += onCurrencyBalanceChanged;
		StoreEvents.OnMarketPurchaseStarted += onMarketPurchaseStarted;
		StoreEvents.OnMarketPurchase += onMarketPurchase;
		StoreEvents.OnMarketRefund += onMarketRefund;
		StoreEvents.OnMarketItemsRefreshFinished += onMarketItemsRefreshFinished;
		StoreEvents.OnRestoreTransactionsFinished += onRestoreTransactionsFinished;
		StoreEvents.OnItemPurchased += onItemPurchased;
		StoreEvents.OnGoodBalanceChanged += onGoodBalanceChanged;
		StoreEvents.OnGoodEquipped += onGoodEquipped;
		StoreEvents.OnGoodUnEquipped += onGoodUnequipped;
		StoreEvents.OnGoodUpgrade += onGoodUpgrade;
		StoreEvents.OnUnexpectedStoreError += onUnexpectedStoreError;
		StoreEvents.OnBillingSupported += onBillingSupported;
		StoreEvents.OnBillingNotSupported += onBillingNotSupported;
	}

	private void SetupHighwayEventDelegates() {
		HighwayEvents.OnModelSyncFinished += onModelSyncFinished;
		HighwayEvents.OnStateSyncFinished += onStateSyncFinished;
		HighwayEvents.OnInsightsRefreshFinished += onInsightsRefreshFinished;
		HighwayEvents.OnStateSyncFailed += onStateSyncFailed;
	}

	private void SetupProfileEventDelegates() {
		ProfileEvents.OnLoginFinished += onLoginFinished;
		ProfileEvents.OnLoginFailed += onLoginFailed;
		ProfileEvents.OnLoginCancelled += onLoginCancelled;
		ProfileEvents.OnSocialActionFinished += onSocialActionFinished;
		ProfileEvents.OnSocialActionFailed += onSocialActionFailed;
		ProfileEvents.OnSocialActionCancelled += onSocialActionCancelled;
	}

	private void SetupLevelupEventDelegates() {
		// These three drive the end-of-run flow: onLevelStarted resets flags, onScoreRecordReached
		// marks a record, and onLevelEnded picks the content.
		LevelUpEvents.OnLevelStarted += onLevelStarted;
		LevelUpEvents.OnLevelEnded += onLevelEnded;
		LevelUpEvents.OnScoreRecordReached += onScoreRecordReached;
	}
	
	private void SetupAdTapsyEventDelegates() {
		AdTapsy.OnAdCached += onAdCached;
		AdTapsy.OnRewardEarned += onRewardEarned;
		AdTapsy.OnAdSkipped += onAdSkipped;
		AdTapsy.OnAdShown += onAdShown;
		AdTapsy.OnAdFailedToShow += onAdFailedToShow;
	}

	private void SetupTapjoyEventDelegates() {
		Tapjoy.OnConnectSuccess += HandleConnectSuccess;
		Tapjoy.OnConnectFailure += HandleConnectFailure;
		Tapjoy.OnEarnedCurrency += HandleEarnedCurrency;
	}

	private void SetupTapjoyPlacementEventDelegates() {
		// Subscribed from OnEnable and removed in DisableTapjoyDelegates.
		TJPlacement.OnRequestFailure += HandlePlacementRequestFailure;
		TJPlacement.OnContentReady += HandlePlacementContentReady;
		TJPlacement.OnContentShow += HandlePlacementContentShow;
		TJPlacement.OnContentDismiss += HandlePlacementContentDismiss;
		TJPlacement.OnPurchaseRequest += HandleOnPurchaseRequest;
		TJPlacement.OnRewardRequest += HandleOnRewardRequest;
	}

	private void DisableTapjoyDelegates() {
		Tapjoy.OnConnectSuccess -= HandleConnectSuccess;
		Tapjoy.OnConnectFailure -= HandleConnectFailure;
		Tapjoy.OnEarnedCurrency -= HandleEarnedCurrency;
		TJPlacement.OnRequestFailure -= HandlePlacementRequestFailure;
		TJPlacement.OnContentReady -= HandlePlacementContentReady;
		TJPlacement.OnContentShow -= HandlePlacementContentShow;
		TJPlacement.OnContentDismiss -= HandlePlacementContentDismiss;
		TJPlacement.OnPurchaseRequest -= HandleOnPurchaseRequest;
		TJPlacement.OnRewardRequest -= HandleOnRewardRequest;
	}

	// AdTapsy Callbacks
	
	public void onRewardEarned (int amount) {
		// Every AdTapsy reward both permits continuing and credits the reported amount as coins.
		canContinueGame = true;
		HHStore.GiveCoins(amount);
	}

	public void onAdSkipped(int zoneId) {
		// Only zone 1 revokes the continue permission; a skip in any zone resumes play if the ad
		// caused the pause.
		if(zoneId == 1) {
			canContinueGame = false;
		}
		if(didPauseForAd) {
			PauseGame(false);
		}
	}
	
	public void onAdShown(int zoneId) {
		Debug.Log ("AdTapsy ad shown");
		adTapsyCached = false;
		// An ad that appears during play pauses the level here even if nothing in this class
		// requested the pause.
		if(currentLevel.State == Level.LevelState.Running) {
			PauseGame(true);
			didPauseForAd = true;
		}
	}


	public void onAdFailedToShow(int zoneId) {
		Debug.Log ("AdTapsy ad failed to show");
		adTapsyCached = false;
		if(didPauseForAd) {
			PauseGame(false);
		}
	}

	public void onAdCached(int zoneId) {
		Debug.Log("AdTapsy ad has been cached");
		adTapsyCached = true;
	}

	// Tapjoy Callbacks

	public void HandleConnectSuccess () {
		// Placements are created and their content requested only after this callback.
		Debug.Log ("TapJoy has connected successfully");
		isTapjoyConnected = true;
		SetupTapjoyPlacements();
		RequestContentForPlacements();
	}

	public void HandleConnectFailure () {
		Debug.Log ("TapJoy failed to connect");
		// After a failed connect, ShowGameOverAd takes its second branch, where ShowContent fails
		// because Tapjoy is not connected, so an AdTapsy interstitial follows when ads are
		// allowed.
		adNetwork = HHParse.AD_NETWORK_TAPJOY;
	}

	public void HandleEarnedCurrency (string currencyName, int amount) {
		Debug.Log ("Tapjoy earned currency: " + currencyName + " " + amount);
		shouldUpdateTapjoyManagedCurrency = false;
		// Tapjoy-earned currency is credited in full as store coins.
		HHStore.GiveCoins(amount);
	}

	public void HandlePlacementRequestFailure (TJPlacement placement, string error) {
		Debug.Log ("TJPlacement failed to connect");
		// Only a failure of the game-over placement switches the ad network; failures of other
		// placements are only logged.
		if(placement.GetName() == GAMEOVER_PLACEMENT_NAME) {
			adNetwork = HHParse.AD_NETWORK_TAPJOY;
		}
	}

	public void HandlePlacementContentReady (TJPlacement placement) {
		Debug.Log (string.Concat("TJPlacement is ready: ", placement.GetName()));
	}

	public void HandlePlacementContentShow (TJPlacement placement) {
		Debug.Log("TJPlacement is being shown: " + placement.GetName());
		//Your code for starting any processing when the Tapjoy content is shown
		if(currentLevel.State == Level.LevelState.Running) {
			PauseGame(true);
			didPauseForAd = true;
		}
	}

	public void HandlePlacementContentDismiss (TJPlacement placement) {
		// The balance is re-queried 3.5 seconds after any dismissal, by method name.
		Invoke("GetTapjoyCurrencyBalance", 3.5f);
		Debug.Log("TJPlacement is being dismissed: " + placement.GetName());
		//Your code for resuming any interrupted processes when the Tapjoy content is dismissed
		if(placement.GetName() != APP_LAUNCH_PLACEMENT_NAME) {
			RequestContent(placement);
		}
		if(didPauseForAd) {
			PauseGame(false);
		}
	}

	public void HandleOnPurchaseRequest (TJPlacement placement, TJActionRequest request, string productId) {
		// The share, invite, like and rate ids start social or rating actions; any other productId
		// is treated as a store item id and bought through HHStore.BuyItem.
		if(productId == TJ_SHARE_REWARD_ID) {
			Debug.Log(string.Concat("Tapjoy share reward request: ", shareRewardAmount));
			LoginAndShareFacebookStory();
		}
		else if(productId == TJ_INVITE_REWARD_ID) {
			Debug.Log(string.Concat("Tapjoy invite reward request: ", inviteRewardAmount));
			Reward inviteReward = HHProfile.CreateReward(INVITE_REWARD_ID, INVITE_REWARD_NAME, INVITE_REWARD_LIMIT, inviteRewardAmount);
			HHProfile.FacebookInvite(inviteReward);
		}
		else if(productId == TJ_LIKE_REWARD_ID) {
			Debug.Log(string.Concat("Tapjoy like reward request: ", likeRewardAmount));
			Reward likeReward = HHProfile.CreateReward(LIKE_REWARD_ID, LIKE_REWARD_NAME, LIKE_REWARD_LIMIT, likeRewardAmount);
			HHProfile.LikeFacebookPage(facebookPageId, likeReward);
		}
		else if(productId == TJ_RATE_REWARD_ID) {
			Debug.Log(string.Concat("Tapjoy rate reward request: ", rateRewardAmount));
			RateApp();
		}
		else {
			Debug.Log(string.Concat("Buy item: ", productId));
			HHStore.BuyItem(productId);
		}
	}

	public void HandleOnRewardRequest (TJPlacement placement, TJActionRequest request, string itemId, int quantity)
	{
		Debug.Log("Handle on reward request");

		// Continuing needs both the continue placement and the continue item id; any other reward
		// request credits its quantity as coins. The request is completed either way.
		if(placement.GetName() == CONTINUE_BUTTON_PLACEMENT_NAME && itemId == TJ_CONTINUE_REWARD_ID) {
			Debug.Log("Can continue game");
			canContinueGame = true;
		}
		else {
			Debug.Log("Tapjoy coin reward request");
			HHStore.GiveCoins(quantity);
		}
		request.Completed();
	}

	//SOCIAL EVENTS
	public void onLoginFinished(UserProfile userProfileJson, bool autoLogin, string payload){
		Debug.Log ("Facebook login finished");
		// Finishes a share that was deferred for login; a login started for another reason shares
		// nothing.
		if(shouldShareFacebookStoryAfterLogin) {
			ShareStoryToFacebook ();
		}
	}
	
	public void onLoginFailed(Provider provider, string message, bool autoLogin, string payload){
		ShowAlert("There was an error connecting to Facebook", "Please try again later.", 0);
		Debug.Log ("Facebook login failed");
	}

	public void onLoginCancelled(Provider provider, bool autoLogin, string payload){
		Debug.Log ("Facebook login cancelled");
	}

	public void onSocialActionFinished(Provider provider, SocialActionType action, string payload) {
		Debug.Log (provider.ToString() + " social action " + action.ToString () + " finished");
		// Actions are matched by their enum name as text, so only story updates and invites
		// produce a thank-you alert and other actions finish silently.
		if(action.ToString() == "UPDATE_STORY") {
			ShowContent(didSharePlacement);
			ShowAlert("Success!", "Thank you for sharing to Facebook", 0);
		}
		else if(action.ToString() == "INVITE") {
			ShowAlert("Success!", "Thank you for inviting friends", 0);
		}
	}

	public void onSocialActionFailed(Provider provider, SocialActionType action, string message, string payload) {
		Debug.Log (provider.ToString () + " social action " + action.ToString () + " failed: " + message);
		ShowAlert("There was an error connecting to Facebook", "Please try again later.", 0);
	}

	public void onSocialActionCancelled(Provider provider, SocialActionType action, string payload) {
		Debug.Log (provider.ToString () + " social action " + action.ToString () + " cancelled");
	}

	// STORE EVENTS
	public void onUserRatingEvent() {
		// Goes through the same limited rating reward as RateApp.
		GiveRewardForRating();
	}

	public void onSoomlaStoreInitialized() {
		Debug.Log ("Soomla store has been initialized");
		// Default items are given and equipped before the flag is set, so focus checks read a
		// balance that already includes them.
		HHStore.GiveAndEquipDefaultItems();
		isSoomlaInitialized = true;
	} 

	public void onCurrencyBalanceChanged(VirtualCurrency virtualCurrency, int balance, int amountAdded) {
		Debug.Log ("Currency balance changed: " + balance + " | " + amountAdded);
		if(OnCoinBalanceChanged != null) {
			OnCoinBalanceChanged(balance);
		}
	}

	public void onMarketPurchaseStarted (PurchasableVirtualItem pvi) {
		didStartMarketPurchase = true;
	}
	
	public void onMarketPurchase(PurchasableVirtualItem pvi, string payload, Dictionary<string, string> extra) {
		// Casts the purchase type to PurchaseWithMarket and forwards its product id, currency code
		// and price to HHTapjoy.TrackPurchase.
		MarketItem marketItem = ((PurchaseWithMarket)pvi.PurchaseType).MarketItem;
		HHTapjoy.TrackPurchase(marketItem.ProductId, marketItem.MarketCurrencyCode, marketItem.Price);
	}
	
	public void onMarketRefund(PurchasableVirtualItem pvi) {
		Debug.Log ("Market refund: " + pvi.ItemId);
		// A refund takes back one unit of the refunded item.
		HHStore.TakeItem(pvi.ItemId, 1);
	}
	
	public void onMarketItemsRefreshFinished(List<MarketItem> items) {
		Debug.Log ("Market Items refreshed");
		if(OnStoreItemsChanged != null) {
			OnStoreItemsChanged();
		}
	}

	public void onRestoreTransactionsFinished(bool success) {
	}
	
	public void onItemPurchased(PurchasableVirtualItem pvi, string payload) {
		Debug.Log ("Item purchased: " + pvi.ItemId);
	}

	public void onGoodBalanceChanged(VirtualGood good, int balance, int amountAdded) {
		Debug.Log ("Good balance changed: " + good.ItemId + " " + balance);
		if(OnGoodBalanceChanged != null) {
			OnGoodBalanceChanged(good.ItemId, balance);
		}
	}

	public void onGoodEquipped(EquippableVG good) {
		Debug.Log ("Good Equipped: " + good.ItemId);
		if(OnGoodEquipped != null) {
			OnGoodEquipped(good.ItemId);
		}
	}

	public void onGoodUnequipped(EquippableVG good) {
		Debug.Log ("Good Unequipped: " + good.ItemId);
		if(OnGoodUnequipped != null) {
			OnGoodUnequipped(good.ItemId);
		}
	}
	
	public void onGoodUpgrade(VirtualGood good, UpgradeVG currentUpgrade) {

	}

	public void onBillingSupported() {
		Debug.Log ("Billing is supported");
	}

	public void onBillingNotSupported() {
		ShowAlert("Billing not supported", string.Empty, 0);
	}

	public void onIabServiceStarted() {
		Debug.Log ("IAB Service Started");
	}

	public void onIabServiceStopped() {
		Debug.Log("IAB Service Stopped");
	}

	public void onUnexpectedStoreError(int errorCode) {
		ShowAlert("There was an error connecting to the store " + errorCode, "Please check your internet connection and try again later", 0);
		Debug.Log ("UnexpectedStoreError: " + errorCode);
	}

	// LEVELUP Events
	
	public void onLevelStarted(Level level) {
		// The level from the event replaces currentLevel, and the per-level record and continue
		// flags are reset.
		currentLevel = level;
		didBeatBestScore = false;
		canContinueGame = false;
	}

	private void UpdateTapjoyLevel() {
		// Uses the score snapshot from GameDidEnd: 175 points over 50 per level sets level 3.
		int level = currentScore / POINTS_PER_LEVEL;
		Debug.Log("Set user level to: " + level);
		Tapjoy.SetUserLevel(level);
	}

	public void onLevelEnded(Level level) {
		// Content shows here only because the level is no longer Running. A record run updates the
		// Tapjoy level and tries the beat-best placement; a non-record run tries stage-failed.
		// Either falls back to ShowGameOverAd.
		if(didBeatBestScore) {
			UpdateTapjoyLevel();
			if(!ShowContent(beatBestScorePlacement)) {
				ShowGameOverAd();
			}
		}
		else {
			if(!ShowContent(stageFailedPlacement)) {
				ShowGameOverAd();
			}
		}
	}

	public void onScoreRecordReached(Score score) {
		// Only the distance score counts. didBeatBestScore is set on any record event for it, but
		// listeners hear about it only while the temporary score is strictly above the record.
		if(score.ID == distanceScore.ID) {
			this.didBeatBestScore = true;

			if(OnRecordReached != null && score.GetTempScore() > score.Record) {
				Debug.Log("TempScore: " + score.GetTempScore() + " RecordScore: " + score.Record);
				OnRecordReached();
			}
		}
	}

	// HIGHWAY EVENTS

	public void onModelSyncFinished(IList<string> modules) {
		// A finished model sync is reported to listeners as a change in store items.
		if(OnStoreItemsChanged != null) {
			OnStoreItemsChanged();
		}
	}

	public void onStateSyncFinished(IList<string> changedComponents, IList<string> failedComponents) {
		Debug.Log ("Synced!");
		if(OnStateSyncFinished != null) {
			OnStateSyncFinished();
		}
		else {
			Debug.Log("No state sync delegates!!!");
		}
		// The game may start only after sync, and the loop then logs the equipped good of each
		// store category.
		canStartGame();

		foreach(VirtualCategory category in HHStore.GetCategories()) {
			Debug.Log("Equipped good in " + category.Name + ": " + HHStore.GetEquippedVirtualGoodInCategory(category).ItemId);
		}
	}

	public void onStateSyncFailed(StateSyncErrorCode errorCode, string failReason) {
		Debug.Log("State sync failed");
		// A failed sync still lets the game start, so play never waits on the network.
		canStartGame();
	}
	
	public void onInsightsRefreshFinished() {
		int actionRank = GetPayRank(Genre.Action);
		int adventureRank = GetPayRank(Genre.Adventure);
		int arcadeRank = GetPayRank(Genre.Arcade);
		int familyRank = GetPayRank(Genre.Family);
		int racingRank = GetPayRank(Genre.Racing);
		
		// Any single genre at or above its minimum turns ads off: with a minimum of 3 for action,
		// an action rank of 4 disables ads even when every other rank is lower.
		if(actionRank >= minActionPayRank || adventureRank >= minAdventurePayRank || arcadeRank >= minArcadePayRank || 
		   familyRank >= minFamilyPayRank || racingRank >= minRacingPayRank) {
			Debug.Log("Should not show ads");
			shouldShowAd = false;
		}
	}

}
