/*
 * Shows the game-over screen: it reads the finished run's score and coins from the manager, lays
 * out GUI textures scaled to screen width, and counts the score up with a sound on each step. Each
 * frame it either dims the screen behind an open alert or polls clicks against button rectangles
 * captured during layout. Leaving fades the screen and the audio out, then loads another scene. A
 * static coin-balance event keeps the total coins label current while the component is enabled.
 */
using UnityEngine;
using System;

public class gameOverScript : MonoBehaviour {

	public GUITexture homeButton;
	public GUITexture[] customButtons;
	public GUITexture coinBack;
	public GUIText totalCoins;
	public GUITexture fader;
	public GUITexture shopBack;
	public GUIText score;
	public GUITexture scoreBack;
	public GUIText best;
	public GUITexture bestBack;
	public GUIText collected;
	public GUITexture collectedBack;
	public GUITexture playAgain;
	public GUITexture rate;
	public GUITexture fbButton; 
	public AudioClip[] sounds;
	public GameObject gameCam;
	public Camera hankCam;
	
	private float scaler;
	private Rect[] rects;
	private bool fadeOut;
	private string exitScene = "menu";
	/// <summary>
	/// Alert state; while its box is open, Update routes the frame to it and skips the fade and
	/// button handling.
	/// </summary>
	private alerts alerts = new alerts();
	private int playerScore;
	/// <summary>
	/// Amount added per counting tick, about a fifth of the final score and never below 1.
	/// </summary>
	private float scoreStep;
	private float playY;
	/// <summary>
	/// Value currently shown while the score counts up from 0.
	/// </summary>
	private int dynScore;
	private dressScript dressScript;
	[HideInInspector] public HHManager manager;
	private persistScript persistScript;

	/// <summary>
	/// The event is static, so the handler is added on enable and removed on disable to stop it
	/// calling into this component after it is disabled or destroyed.
	/// </summary>
	public void setupDelegates() { HHManager.OnCoinBalanceChanged += onCoinBalanceChanged; }
	public void removeDelegates() { HHManager.OnCoinBalanceChanged -= onCoinBalanceChanged; }
	
	public void onCoinBalanceChanged(int balance){
		totalCoins.text = balance.ToString();
	}
	


	public void OnEnable()  { setupDelegates(); }
	public void OnDisable() { removeDelegates(); }

	/// <summary>
	/// Order matters: dependency lookup fills manager and dressScript before they are used, and
	/// buildUI blanks the labels, so setValues must come after it.
	/// </summary>
	public void Start () {
		this.checkDependencies();
		print ("GameOverScript Start method!!!!!!!!!!");
		manager.GameDidEnd();
		this.buildUI();
		this.setValues ();
		this.showHank();
		
	}
	
	public void setValues () {
		playerScore = manager.GetCurrentScore();
		// Example: a score of 23 gives a step of round(4.6) = 5, so the count takes about five
		// ticks; a score of 0 gives a step of 1.
		scoreStep = Mathf.Max (1f, Mathf.Round (playerScore/5f));
		best.text = manager.GetBestScore().ToString();
		collected.text = manager.currentCoinsEarned.ToString();
		totalCoins.text = manager.GetCoinBalance().ToString();
		// Counting starts after 0.3 seconds and ticks every 0.1 seconds until updateScore cancels
		// itself.
		InvokeRepeating ("updateScore", 0.3f, 0.1f);
	}

	public void rateButtonPressed() {
		this.manager.DidPressRateButton(); 
	}
	
	public void earnCoinsButtonPressed() {
		this.manager.DidPressEarnCoinsButton(); 
	}
	
	public void fbButtonPressed() {
		this.manager.DidPressFacebookButton();
	}
		
	/// <summary>
	/// Clears the dimming that Update applies while an alert is open.
	/// </summary>
	public void alertboxClose (int id) {
		print ("Alertbox close: "+id);
		Color _faderColor = fader.color;
		_faderColor.a = 0;
		fader.color = _faderColor;
	}

	public void alertboxOK (int id) {
		print ("Alertbox OK: "+id);
		Color _faderColor = fader.color;
		_faderColor.a = 0;
		fader.color = _faderColor;
	}
	
	/// <summary>
	/// With score 23 and step 5 the label shows 5, 10, 15, 20, 25; on the next tick 25 exceeds 23,
	/// so the exact score is written and the repeat stops.
	/// </summary>
	public void updateScore () {
		if (dynScore > playerScore) {
			score.text = playerScore.ToString();
			CancelInvoke("updateScore");
		}
		else {
			dynScore = (int)(dynScore + scoreStep);
			score.text = dynScore.ToString();
			// The first tick always raises dynScore above 0, so the sound plays on every counting
			// tick.
			if (dynScore > 0)
				gameObject.GetComponent<AudioSource>().PlayOneShot(sounds[0]);
		}
	}
	
	public void Update () {
		// An open alert holds the fader at quarter alpha and suspends fading and button input.
		if (this.alerts.alertboxOpen) {
			this.alerts.updateState (gameObject);
			Color _faderColor = fader.color;
			_faderColor.a = 0.25f;
			fader.color = _faderColor;
		}
		else {
			this.updateUI();
			this.decodeMenu();
		}
	}
	
	public void updateUI () {
		// Fading out adds 1 alpha per second and lowers the global audio volume at the same rate,
		// so the scene switch at alpha 0.5 comes after roughly half a second.
		if (fadeOut) {
			Color _faderColor = fader.color;
			_faderColor.a = fader.color.a + (1 * Time.deltaTime);
			fader.color = _faderColor;
			AudioListener.volume -= 1*Time.deltaTime;
			hankCam.enabled = false;
			// Releases the game-over flag set in checkDependencies before the scene changes.
			dressScript.gameOver = false;
			if (fader.color.a >= 0.5f)
				Application.LoadLevel(exitScene);
		}
		else if (fader.color.a > 0) {
			Color _faderColor = fader.color;
			_faderColor.a = fader.color.a - (1 * Time.deltaTime);
			fader.color = _faderColor;
		}
		var _sway = 6;
		Rect _playInset = playAgain.pixelInset;
		// The play-again button bobs up to 6 pixels around the height saved in buildUI; this sway
		// is not scaled, and rects[4] keeps the rectangle captured before it.
		_playInset.y = playY + Mathf.Sin (Time.time * 6.5f) * _sway;
		playAgain.pixelInset = _playInset;
	}
	
	public void decodeMenu () {
		// Indices follow the order rects was filled in buildUI: 0 home, 1 to 3 the custom buttons,
		// 4 play again, 5 rate, 6 Facebook, 7 coin panel.
		for (var i=0; i<rects.Length; i++) {
			if (rects[i].Contains (Input.mousePosition) && Input.GetMouseButtonDown(0)) {
				switch (i) {
					case 0: fadeOut = true;
						break;
					// The boost and character choices leave for the default menu scene with
					// menuMode set for it to read.
					case 1:
						persistScript.menuMode = "boost";
						fadeOut = true;
						break;
					case 2:
						persistScript.menuMode = "character";
						fadeOut = true;
						break;
					case 3:
						this.earnCoinsButtonPressed();
						break;
					case 4:
						exitScene = "game";
						fadeOut = true;
						break;
					case 5:
						this.rateButtonPressed();
						break;
					case 6: 
						// FB
						this.fbButtonPressed();
						break;
					// Unlike the other exits, this loads the store immediately with no fade.
					case 7: 
						// Shop
						Application.LoadLevel("store");
						break;								
				}
			}
		}
	}
	
	
	public void checkDependencies() {
		// Lookups are by object name; a missing manager or persist object only prints a message.
		GameObject _managerObj = GameObject.Find("ManagerObject");
		if (_managerObj == null) {
			print ("ManagerObject not found, play the game from startup scene.");
			manager = null;
		} else {
			manager = _managerObj.GetComponent<HHManager>();
		}
		GameObject _persistObj = GameObject.Find ("Persist");
		if (_persistObj != null) {
			this.persistScript = _persistObj.GetComponent<persistScript>();
 		}
		else print ("you need to run from MainScene to load soomla and persistScript");
		
		GameObject _equipperObj = GameObject.Find("Equipper");
		this.dressScript = _equipperObj.GetComponent<dressScript>();
		// Marks the dresser as being on the game-over screen until an exit fade clears it.
		this.dressScript.gameOver = true;
		
	}
	
	/// <summary>
	/// Runs on both pause and resume, showing the character again each time.
	/// </summary>
	public void OnApplicationPause(bool pause) {
		this.showHank();
	}
	
	public void showHank () {
		StartCoroutine (this.dressScript.showCustomise(""));
	}

	
	public void buildUI () {
		// Layout is written for a 768-pixel-wide screen; on a 1536-wide screen scaler is 2, so the
		// home button becomes 512 by 176.
		scaler = Screen.width/768f;
		rects = new Rect[8];
		print (SystemInfo.deviceModel);

		int buttonLift = 40;

		Rect _homeInset = this.homeButton.pixelInset;
		_homeInset.width = 256 * scaler;
		_homeInset.height = 88 * scaler;
		_homeInset.x = 32 * scaler;
		_homeInset.y = Screen.height - 120 * scaler;
		this.homeButton.pixelInset = _homeInset;

		// Screen rectangles are captured once here, after each inset is set, and are what
		// decodeMenu tests clicks against.
		this.rects[0] = this.homeButton.GetScreenRect();
		
		// Only the first three custom buttons are laid out; the array needs at least three
		// entries.
		for(var i = 0; i < 3; i++){
			Rect _buttonInset = this.customButtons[i].pixelInset;
			_buttonInset.width = 230 * scaler;
			_buttonInset.height = 180 * scaler;
			_buttonInset.y =  40 * scaler ;
			this.customButtons[i].pixelInset = _buttonInset;
		}
		
		Rect _leftInset = this.customButtons[0].pixelInset;
		_leftInset.x =  16 * scaler;
		this.customButtons[0].pixelInset = _leftInset;
		Rect _rightInset = this.customButtons[1].pixelInset;
		_rightInset.x = Screen.width - 270 * scaler;
		this.customButtons[1].pixelInset = _rightInset;
		Rect _middleInset = this.customButtons[2].pixelInset;
		_middleInset.x = Screen.width / 2 - 128 * scaler;
		this.customButtons[2].pixelInset = _middleInset;
		
		this.rects[1] = this.customButtons[0].GetScreenRect ();
		this.rects[2] = this.customButtons[1].GetScreenRect ();
		this.rects[3] = this.customButtons[2].GetScreenRect ();

		Rect _playInset = this.playAgain.pixelInset;
		_playInset.width = 400 * scaler;
		_playInset.height = 91 * scaler;
		_playInset.x = Screen.width/2 - 40 * scaler;
		_playInset.y = (240 + buttonLift) * scaler;
		this.playAgain.pixelInset = _playInset;
		// Saved base height that updateUI sways around.
		this.playY = this.playAgain.pixelInset.y;
				
		this.rects[4] = this.playAgain.GetScreenRect();

		Rect _rateInset = this.rate.pixelInset;
		_rateInset.width = 211 * scaler;
		_rateInset.height = 88 * scaler;
		_rateInset.x = Screen.width - 226 * scaler;
		_rateInset.y = (330 + buttonLift) * scaler;
		this.rate.pixelInset = _rateInset;
				
		this.rects[5] = this.rate.GetScreenRect();
					
		Rect _coinInset = this.coinBack.pixelInset;
		_coinInset.width = 320 * scaler;
		_coinInset.height = 86 * scaler;
		_coinInset.x = Screen.width - 340 * scaler;
		_coinInset.y = Screen.height - 116 * scaler;
		this.coinBack.pixelInset = _coinInset;
			
		// The coin panel doubles as the store button at index 7.
		this.rects[7] = this.coinBack.GetScreenRect();
					
		// Labels start empty; setValues fills them after layout.
		this.totalCoins.text = "";
		this.totalCoins.fontSize = (int)(36*this.scaler);
		Vector2 _coinsOffset = this.totalCoins.pixelOffset;
		_coinsOffset.x = Screen.width/2 + 220 * this.scaler;
		_coinsOffset.y = Screen.height - 77 * this.scaler;
		this.totalCoins.pixelOffset = _coinsOffset;
				
		this.score.text = "";
		this.score.fontSize = (int)(62*this.scaler);
		Vector2 _scoreOffset = this.score.pixelOffset;
		_scoreOffset.x = Screen.width/2 + 165 * this.scaler;
		_scoreOffset.y = Screen.height / 2 + 80 * this.scaler;
		this.score.pixelOffset = _scoreOffset;
					
		Rect _scoreBackInset = this.scoreBack.pixelInset;
		_scoreBackInset.width = 460 * scaler;
		_scoreBackInset.height = 296 * scaler;
		_scoreBackInset.x = Screen.width/2 - 80 * scaler;
		_scoreBackInset.y = Screen.height / 2 - 100 * scaler;
		this.scoreBack.pixelInset = _scoreBackInset;
					
		this.best.text = "";
		this.best.fontSize = (int)(42*this.scaler);
		Vector2 _bestOffset = this.best.pixelOffset;
		_bestOffset.x = Screen.width - 170 * this.scaler;
		_bestOffset.y = Screen.height - 205 * this.scaler;
		this.best.pixelOffset = _bestOffset;
					
						
		Rect _bestBackInset = this.bestBack.pixelInset;
		_bestBackInset.width = 320 * scaler;
		_bestBackInset.height = 114 * scaler;
		_bestBackInset.x = Screen.width - 340 * scaler;
		_bestBackInset.y = Screen.height - 240 * scaler;
		this.bestBack.pixelInset = _bestBackInset;
					
		this.collected.text = "";
		this.collected.fontSize = (int)(48*this.scaler);
		Vector2 _collectedOffset = this.collected.pixelOffset;
		_collectedOffset.x = Screen.width/2 + 165 * this.scaler;
		_collectedOffset.y = Screen.height / 2 - 22 * this.scaler;		
		this.collected.pixelOffset = _collectedOffset;
		
		// The fader covers the whole screen and starts fully transparent.
		Rect _faderInset = this.fader.pixelInset;
		_faderInset.width = Screen.width;
		_faderInset.height = Screen.height;
		this.fader.pixelInset = _faderInset;
		
		Color _faderColor = this.fader.color;
		_faderColor.a = 0;
		this.fader.color = _faderColor;
		
		Rect _shopInset = this.shopBack.pixelInset;
		_shopInset.width = Screen.width/2 + 40 * scaler;
		_shopInset.height = 550 * scaler;
		_shopInset.x = Screen.width/2 - 50 * scaler;
		_shopInset.y = Screen.height - 680 * scaler;
		this.shopBack.pixelInset = _shopInset;
			
		Rect _fbInset = this.fbButton.pixelInset;
		_fbInset.width = 280 * scaler;
		_fbInset.height = 88 * scaler;
		_fbInset.y = (330 + buttonLift) * scaler;
		_fbInset.x = 290 * scaler;
		this.fbButton.pixelInset = _fbInset;

		// The Facebook rectangle is stored last, at index 6.
		this.rects[6] = this.fbButton.GetScreenRect();

	}


}
