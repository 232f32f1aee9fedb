/*
 * Lays out and runs the in-game HUD: the score, coin and best-score texts with their backing
 * images, a battery gauge that drains on a timer, a pause overlay, a skip button, and a timed run
 * of help images and messages. Start sizes every element against a 768-pixel-wide reference, saves
 * the skip and pause button screen rects, hides the HUD, and schedules showUI and the repeating
 * power drain by method name. Update reads gameScript.gameState each frame, fades messages,
 * handles pause and resume, and hit-tests taps against the saved rects. Coin balance changes
 * arrive through a static HHManager event.
 */
using UnityEngine;
using System.Collections;
using System;

[System.Serializable]
public class uiScript : MonoBehaviour{
	public GameObject gameCam;
	public GUIText coinText;
	public GUITexture coinBack;
	public GUIText scoreText;
	public GUITexture scoreBack;
	public GUIText messageText;
	public GUIText bestText;
	public GUITexture bestBack;
	public GUITexture battery;
	public Texture2D[] powerImages;
	public GUITexture gauge;
	public GUITexture noPower;
	public GUITexture skip;
	public GUITexture pause;
	public GUITexture pauseButton;
	public GUITexture help;
	public Texture2D[] helpImages;

	private int timed;
	private GameObject gameController;
	private gameScript gameScript;
	private GUIText[] uiText;
	private GUITexture[] uiImages;
	private int best;
	/// <summary>
	/// Index 0 is the skip button and index 1 the pause button. Both are copied once in Start, so
	/// the tap areas do not follow any later layout change.
	/// </summary>
	private Rect[] rects;

	private int helpCtr;
	private int helpMode = 1;

	[HideInInspector]
	public int powerLevel;
	private bool paused;
	private bool messageFadout;
	private bool hideBest;

	private int powerCtr;
	[HideInInspector]
	public HHManager manager;

	private float score;

	/// <summary>
	/// Screen.width divided by 768. On a 1536-pixel-wide screen it is 2, so the 48-point score font
	/// becomes 96.
	/// </summary>
	float scaler;
	
	public virtual void setupDelegates() {
		// The event is static, so OnDisable must remove this handler or a disabled component would
		// keep receiving calls.
		HHManager.OnCoinBalanceChanged += onCoinBalanceChanged;
	}
	
	public virtual void removeDelegates() {
		HHManager.OnCoinBalanceChanged -= onCoinBalanceChanged;
	}
	
	public virtual void onCoinBalanceChanged(int balance) {
		// The balance is padded to three digits, so 7 shows as "007".
		coinText.text = zeroed( balance, 3 );
	}
	
	public virtual void OnEnable() {
		setupDelegates();
	}
	
	public virtual void OnDisable() {
		removeDelegates();
	}
	
	// Use this for initialization
	public virtual void Start () {
		gameController = GameObject.FindWithTag("gameCtr");
		// A tagged gameCtr object carrying a gameScript must exist, or this line throws and Start
		// stops partway.
		gameScript = gameController.GetComponent<gameScript>();
		
		GameObject managerObject = GameObject.Find( "ManagerObject" );
		if( managerObject == null ) {
			print("ManagerObject not found, play the game from startup scene.");
			manager = null;
		} else
			manager = managerObject.GetComponent<HHManager>();
		
		rects = new Rect[2];
		
		// Without a manager, best stays 0 and shows as "0000".
		if( manager != null ) {
			best = manager.GetBestScore();
		}	
		
		scaler = (float)Screen.width / 768;
		
		uiText = new GUIText[3];
		
		uiText[0] = scoreText;
		scoreText.text = "0000";
		scoreText.fontSize = (int)(48 * scaler);
		Vector2 offset = scoreText.pixelOffset;
		// Each position is measured back from the screen width and height by a scaled margin, so
		// the score stays at the top-right corner at any resolution.
		offset.x = Screen.width - 136 * scaler;
		offset.y = Screen.height - 48 * scaler;
		scoreText.pixelOffset = offset;
		
		messageText.text = string.Empty;
		messageText.fontSize = (int)(84 * scaler);
		offset = messageText.pixelOffset;
		offset.y = Screen.height / 2;
		offset.x = Screen.width / 2;
		messageText.pixelOffset = offset;
		messageText.enabled = false;
		
		uiText[1] = coinText;
		coinText.text = "000";
		coinText.fontSize = (int)(38 * scaler);
		offset = coinText.pixelOffset;
		offset.x = Screen.width - 126 * scaler;
		offset.y = Screen.height - 142 * scaler;
		coinText.pixelOffset = offset;
		
		uiText[2] = bestText;
		bestText.text = zeroed(best, 4);
		bestText.fontSize = (int)(28 * scaler);
		offset = bestText.pixelOffset;
		offset.x = Screen.width - 108 * scaler;
		offset.y = Screen.height- 254 * scaler;
		bestText.pixelOffset = offset;
		
		uiImages = new GUITexture[6];
		uiImages[0] = battery;
		Rect inset = battery.pixelInset;
		inset.x = 26 * scaler;
		inset.y = 26 * scaler;
		inset.width = 340 * scaler;
		inset.height = 87 * scaler;
		battery.pixelInset = inset;
		
		
		// The battery sits in uiImages, so the uiVisible(true) call in showUI shows it again.
		battery.enabled = false;
		
		
		inset = noPower.pixelInset;
		inset.width = 256 * scaler;
		inset.x = Screen.width / 2 - 128 * scaler;
		inset.height = 216 * scaler;
		noPower.pixelInset = inset;
		noPower.enabled = false;
		
		inset = skip.pixelInset;
		inset.width = 156 * scaler;
		inset.height = 64 * scaler;
		inset.x = Screen.width / 2 - 64 * scaler;
		skip.pixelInset = inset;
		// The rect is read after the inset is set, so the tap area matches the laid-out button.
		rects[0] = skip.GetScreenRect();
		
		inset = help.pixelInset;
		inset.width = 256 * scaler;
		inset.x = Screen.width / 2 - 128 * scaler;
		inset.height = 340 * scaler;
		help.pixelInset = inset;
		help.enabled = false;
		
		uiImages[1] = pauseButton;
		inset = pauseButton.pixelInset;
		inset.width = 104 * scaler;
		inset.height = 104 * scaler;
		inset.x = 6 * scaler;
		inset.y = Screen.height - 110 * scaler;
		pauseButton.pixelInset = inset;
		rects[1] = pauseButton.GetScreenRect();
		
		
		uiImages[2] = scoreBack;
		inset = scoreBack.pixelInset;
		inset.width = 260 * scaler;
		inset.height = 84 * scaler;
		inset.x = Screen.width - 265 * scaler;
		inset.y = Screen.height - 87 * scaler;
		scoreBack.pixelInset = inset;
		
		uiImages[3] = coinBack;
		inset = coinBack.pixelInset;
		inset.width = 188 * scaler;
		inset.height = 84 * scaler;
		inset.x = Screen.width - 195 * scaler;
		inset.y = Screen.height - 180 * scaler;
		coinBack.pixelInset = inset;
		
		uiImages[4] = bestBack;
		inset = bestBack.pixelInset;
		inset.width = 188 * scaler;
		inset.height = 84 * scaler;
		inset.x = Screen.width - 195 * scaler;
		inset.y = Screen.height - 276 * scaler;
		bestBack.pixelInset = inset;
		
		
		
		uiImages[5] = gauge;
		inset = gauge.pixelInset;
		inset.x = 106 * scaler;
		inset.y = 44 * scaler;
		inset.width = 255 * scaler;
		inset.height = 50 * scaler;
		gauge.pixelInset = inset;
		gauge.enabled = false;
		
		inset = pause.pixelInset;
		inset.width = 256 * scaler;
		inset.x = Screen.width / 2 - 128 * scaler;
		inset.height = 64 * scaler;
		pause.pixelInset = inset;

		// uiVisible always disables skip, so skip is turned back on just after. showUI hides it
		// again after 3.5 s.
		uiVisible( false );
		skip.enabled = true;
		Invoke("showUI", 3.5f);
		
		// The drain begins after 8 s and ticks every 0.5 s. powerLevel starts at the last image
		// index before the first direct call.
		InvokeRepeating("power", 8f, 0.5f );
		powerLevel = powerImages.Length - 1;
		power();
	}
	
	// Update is called once per frame
	public virtual void Update () {
		
		// At game over the HUD is hidden every frame, and no pause, fade or tap handling runs.
		if( gameScript.gameState == "gameOver" ) {
			uiVisible( false );
			return;
		}
		
		if( messageFadout ) {
			Color tempC = messageText.color;
			// Alpha falls by 0.5 per second, so a full message fades out in 2 s. While paused,
			// deltaTime is 0 and the fade stops.
			tempC.a = messageText.color.a - (0.5f * Time.deltaTime);
			messageText.color = tempC;
			if( messageText.color.a <= 0 )
				messageFadout = false;
		}
		
		
		
		// A tap that resumes here is not read again by the pause button below.
		bool wasPaused = paused;
		if( paused ) {
			uiVisible( false );
			// A timeScale of 0 also stops the Invoke timers, so the power drain and the help
			// sequence wait while paused.
			Time.timeScale = 0;
			float a = 0.3f;
			Color tempColor = gameScript.fader.color;
			tempColor.a = a;
			gameScript.fader.color = tempColor;
			AudioListener.volume = 0;
			// A tap anywhere on the screen resumes the game, not only on the pause button.
			if( Input.GetMouseButtonDown(0)) {
				paused = !paused;
				if( !paused )
					uiVisible( true );
				float aa = 0;
				Color tempCol = gameScript.fader.color;
				tempCol.a = aa;
				gameScript.fader.color = tempCol;
			}
		} else {
			Time.timeScale = 1;
			AudioListener.volume = 1;
		}
		pause.enabled = paused;
		
		
		int i = 0;
		while( i < rects.Length ) {
			if( rects[i].Contains(Input.mousePosition) && Input.GetMouseButtonDown(0) ) {
				if( i == 0 ) {
					// Skipping works only while the intro state is gameStart. Once used, the skip
					// button is hidden.
					if( gameScript.gameState == "gameStart" ) { 
						gameScript.skipIntro();
						skip.enabled = false;
					}
				} else if( i == 1 && !wasPaused ) {
					// Toggling here notifies the manager in both directions when one exists.
					// Resuming through the tap branch above does not call DidResumeGame.
					paused = !paused;  
					
					if( paused )
					{
						if( gameScript.manager != null ) {
							gameScript.manager.DidPressPauseButton();
							print("JS:manager - DidPressPauseButton");
						}
					}
					else 
					{
						if( gameScript.manager != null ) {
							gameScript.manager.DidResumeGame();
							print("JS:manager - DidResume");
						}
					}
				}
			}
			++i;
		}
		
	}
	
	/// <summary>
	/// This is an outside entry point that changes pause only during gamePlaying. Update applies
	/// timeScale and volume on the next frame.
	/// </summary>
	public virtual void pauseGame(bool opt ) {
		if( gameScript.gameState == "gamePlaying" ) {
			paused = opt;
			if( !paused )
				uiVisible( true );
		}
	}
	
	/// <summary>
	/// The skip button is disabled even when opt is true, so showing the HUD never shows skip.
	/// </summary>
	public virtual void uiVisible(bool opt ) {
		foreach (GUIText text in uiText)
		{
			text.enabled = opt;
		}
		foreach (GUITexture image in uiImages)
		{
			image.enabled = opt;
		}
		skip.enabled = false;
	}
	
	public virtual void showUI() {
		uiVisible( true );
		help.enabled = true;
		// showHelp cycles help images 0, 1 and 2 every 0.2 s. After 2 s, nextHelp switches to the
		// second set.
		InvokeRepeating("showHelp", 0.2f, 0.2f);
		Invoke("nextHelp", 2);
	}
	
	public virtual void nextHelp() {
		help.enabled = false;
		CancelInvoke("showHelp");
		// Setting the counter to 3 makes showHelp2 start at image 3 and then alternate between 3
		// and 4.
		helpCtr = 3;
		InvokeRepeating("showHelp2", 1, 0.4f );
	}
	
	public virtual void showHelp() {
		
		showMessage("turn to steer", 1 );
		help.texture = helpImages[helpCtr];
		helpCtr++;
		if( helpCtr > 2 )
			helpCtr = 0;
	}
	
	public virtual void showHelp2() {
		showMessage("tap or tilt forward to go fast", 1 );
		help.enabled = true;
		help.texture = helpImages[helpCtr];
		helpCtr++;
		if( helpCtr > 4 )
			helpCtr = 3;
		// Each call schedules helpEnd 2 s ahead. The one from the first call, at 1 s, fires at
		// about 3 s and cancels the repeat.
		Invoke("helpEnd", 2 );
	}
	
	public virtual void helpEnd() {
		CancelInvoke("showHelp2" );
		help.enabled = false;
	}
	
	/// <summary>
	/// powerCtr grows by 1 per tick, or by 4 with turbo, and one level is lost at 10: that takes
	/// ten ticks (5 s) normally or three with turbo. The gauge image is set from powerLevel before
	/// the decrement, so with five images the first step shows image 4 and leaves level 3.
	/// </summary>
	public virtual void power() {
		
		if( powerLevel == -1 )
			return;
		
		powerCtr++;
		
		if( gameScript.turbo )
			powerCtr += 3;
		
		// Flashing is cancelled on each tick. Once the level reaches -1, the early return stops
		// further calls, so the flash started below keeps running.
		CancelInvoke ("flashBattery");
		
		if( powerCtr >= 10 ) {
			updateBatteryIcon();
			powerLevel--;
			powerCtr = 0;
		}
		
		if( powerLevel == -1 ) {
			gameScript.noPower = true;
			InvokeRepeating ("flashBattery", 0.25f, 0.25f);
		}
	}
	
	public virtual void updateBatteryIcon() {
		
		gauge.texture = powerImages[powerLevel];
	}
	
	public virtual void flashBattery() {
		
		if( gameScript.gameState == "gameOver" )
			return;
		
		// The gauge alternates between images 0 and 1 every 0.25 s, and the sound plays each time
		// image 0 appears, every 0.5 s.
		if( gauge.texture == powerImages[1] )
			gauge.texture = powerImages[0];
		else gauge.texture = powerImages[1];

		if( gauge.texture == powerImages[0] )
			gameObject.GetComponent<AudioSource>().Play();
	}
	
	public virtual void updateScore() {
		
		if( gameScript.gameState == "gameOver" )
			return;
		
		score = Mathf.FloorToInt(gameScript.score);
		scoreText.text = zeroed(((int)score), 4 );
		if( gameScript.manager != null ) {
			// Each call reports one scoreStep to the manager, separately from the floored total
			// shown.
			gameScript.manager.IncrementDistanceScore(gameScript.scoreStep);
		}
	}
	
	/// <summary>
	/// This is a coroutine that must be run with StartCoroutine. It enlarges the coin text to 48
	/// for 0.2 s as a pulse, then restores 38.
	/// </summary>
	public virtual System.Collections.IEnumerator  updateCoin() {
		
		if( gameScript.gameState == "gameOver" )
			yield break;
		
		coinText.text = zeroed(gameScript.coins, 3 );
		coinText.fontSize = (int)(48 * scaler);
		yield return new WaitForSeconds(0.2f);
		coinText.fontSize = (int)(38 * scaler);
	}
	
	/// <summary>
	/// Zeros are prepended until the text reaches the given length. zeroed(42, 4) gives "0042", and
	/// longer numbers are returned as they are, so 12345 stays "12345".
	/// </summary>
	public virtual string zeroed(int num, int zeros ) {
		string numStr = num.ToString();
		string str = null;
		for (int length = numStr.Length; length < zeros; length++)
		{
			str = str + "0";
		}
		return str + numStr;
	}
	
	/// <summary>
	/// Opacity is reset to full, so a message shown mid-fade starts visible. opt 0 gives large
	/// centred text; any other value gives half size at a third of the screen height. The fade
	/// starts 1.5 s later.
	/// </summary>
	public virtual void showMessage(string mess, int opt ) {
		int alpha = 1;
		Color tempColor = messageText.color;
		tempColor.a = alpha;
		messageText.color = tempColor;
		messageText.text = mess;
		messageText.enabled = true;
		if( opt == 0 ) {
			messageText.fontSize = (int)(84 * scaler);
			Vector2 offset = messageText.pixelOffset;
			offset.y = Screen.height / 2;
			messageText.pixelOffset = offset;
		} else {
			messageText.fontSize = (int)(42 * scaler);
			Vector2 offset = messageText.pixelOffset;
			offset.y = Screen.height / 3;
			messageText.pixelOffset = offset;
		}
		Invoke("endMessage", 1.5f);
	}
	
	public virtual void endMessage() {
		messageFadout = true;
	}
	
}
