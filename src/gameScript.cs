/*
 * Runs one play session of a downhill board game as a Unity MonoBehaviour. Start looks up the
 * manager, UI and store items, equips the board and headphones, and sets timed Invoke calls that
 * play an intro cutscene and then start play. During play, Update turns the level about its x axis
 * at the current speed so the road moves under the player, and it reads tilt, keys or the mouse
 * for steering and boost. It then casts rays down to keep a hidden board dummy on the road, on
 * obstacles or in a jump, while the visible board, skin, shadow and camera follow those dummies by
 * lerping. A collision name stored in colDir sends Update once through startGameEnd into the
 * gameOver state, and a flat battery ends the run through updateSpeed and ranOutofPowerEnd.
 */
using System;
using System.Collections.Generic;
using Boo.Lang.Runtime;
using UnityEngine;

[System.Serializable]
public class gameScript : MonoBehaviour
{
	[Header("Game Objects - models")]
	public GameObject board;
	public GameObject player;
	public GameObject playerSkin;
	public GameObject gameCam;
	public GameObject camDummy;
	public GameObject playerShadow;
	public GameObject coin;
	public GameObject level;
	public GameObject transformer;

	[Header("Textures")]
	public GUITexture fader;

	[Header("Audio")]
	public AudioClip[] sounds;
	public AudioSource musicPlayer;
	public AudioClip musicTrack;

	[Header("Game Objects - Array")]
	public GameObject[] roadLanes;

	[Header("Player Speed")]
	[Range(-4f, -12f)]
	public float defMaxSpeed = -8f;
	[Range(-2f, -8f)]
	public float defMinSpeed = -4f;
	/// <summary>
	/// updateSpeed uses this rate, in units per second, to move speed down toward a more negative
	/// maxSpeed. slowDownDeceleration is the rate for moving it back up.
	/// </summary>
	public float speedUpAcceleration = 4f;
	public float slowDownDeceleration = 10f;
	public float airTimeSpinSpeed = 480f;
	float speedTilt;

	[Header("Player Horizontal Speed")]
	[Range(0.3f, 0.9f)]
	public float hDamping = 0.65f;
	[Range(0.1f, 0.6f)]
	public float hAccel = 0.2f;
	[Range(0.1f, 0.4f)]
	public float hmaxSpeed = 0.25f;
	bool leaning = false;
	/// <summary>
	/// Normalized time of the "lean" animation, kept in 0–0.99. Values near 0.5 are upright, and
	/// moveLeft lowers the value while moveRight raises it.
	/// </summary>
	float leanFrame = 0.5f;

	[Header("Player jumping")]
	public float airTime = 0.35f;
	[Range(6f, 12f)]
	public float jumpSpeed = 8.0f;

	[Header("Game Speed")]
	public int gameSpeedsUpAfter = 15;
	public int gameSpeedsUpEvery = 1;
	[Range(0.05f, 0.4f)]
	public float speedGameUpRate = 0.1f;

	[Header("Modifiers")]
	[Range(0.2f, 1.4f)]
	public float noPowerSlowDown = 0.8f;
	[Range(2f, 8f)]
	public float invincibleSpeedBoost = 4f;
	[Range(2f, 8f)]
	public float invincibleDuration = 4f;
	/// <summary>
	/// Factor applied to speed on each frame spent in water. Over 0.2 s at 60 fps, about 12 frames,
	/// 0.92^12 ≈ 0.37 of the speed remains.
	/// </summary>
	[Range(0.99f, 0.7f)]
	public float waterSlowDown = 0.92f;

	[Header("Game")]
	public float mobileTiltAngle = -0.7f;
	public float scoringRate = 0.007f;

	//hidden
	[HideInInspector]
	public string				gameState;
	[HideInInspector]
	public int					distance;
	[HideInInspector]
	public int					coins;
	[HideInInspector]
	public bool					noPower;
	[HideInInspector]
	public bool					zoomOut;
	[HideInInspector]
	public bool					dogOn;
	[HideInInspector]
	public float				speed;
	[HideInInspector]
	public float				score;
	[HideInInspector]
	public float				scoreStep;
	[HideInInspector]
	public bool					turbo;
	[HideInInspector]
	public bool					onfloor = true;
	[HideInInspector]
	public float[]				coinPos;
	[HideInInspector]
	public bool					freezeTraffic;
	[HideInInspector]
	public bool					watered;
	[HideInInspector]
	public bool					puddle;
	[HideInInspector]
	public HHManager			manager;
	[HideInInspector]
	public int					levelId = 1;

	//private
	GameObject			boardDummy;
	/// <summary>
	/// Empty GameObject positioned next to the head bone so the camera can copy its position and
	/// rotation for the intro shot.
	/// </summary>
	GameObject			cutSceneDummy;
	Transform 			headBone;
	bool				doFade = false;
	Vector3				camRot;
	Vector3				camDummyPos;
	GameObject 			ui;
	uiScript			uiScript;
	/// <summary>
	/// Target speed for the current frame. getForwardInput sets it each frame to defMinSpeed,
	/// defMaxSpeed or the invincible boost, and updateSpeed moves speed toward it.
	/// </summary>
	float 				maxSpeed = -4f;
	/// <summary>
	/// Sideways distance the player moves per frame, clamped to ±hmaxSpeed. setPlayerMovement
	/// applies it directly, without scaling by frame time.
	/// </summary>
	float 				hspeed;
	/// <summary>
	/// Empty during normal play. Any other value, such as "Back", "Stick", "Bite" or "FrontHit",
	/// makes Update call startGameEnd, and startGameEnd sets "fin" so that it runs only once.
	/// </summary>
	string 				colDir = String.Empty;
	float				newTilt;
	float 				boardAng;
	float				lastTilt;
	int					best;
	bool				lookDog;
	bool				beatBest;
	/// <summary>
	/// Counts consecutive frames in which the downward ray hit exactly one collider while the
	/// player was on the floor.
	/// </summary>
	int					floorCtr;
	GameObject			playerStuckTo;
	bool 				jumping;
	bool 				bumping;
	tools				tools = new tools();
	playerScript		playerScript;
	persistScript		persistScript;
	dressScript			dressScript;
	string				boardId;
	GameObject			boardSkin;
	GameObject			wheels;
	float				playerStuckToZpos;
	int					speedMod;
	/// <summary>
	/// Multiplier applied to every coin award. setupBoard raises it to 2 for the D hoverboard.
	/// </summary>
	int					coinMod = 1;
	bool				noJam;
	bool				invincible;

	//methods
	public virtual void setupDelegates() {
		HHManager.OnRecordReached += onRecordReached;
	}
	
	public virtual void removeDelegates() {
		HHManager.OnRecordReached -= onRecordReached;
	}
	
	/// <summary>
	/// Runs from the static HHManager.OnRecordReached event, which OnEnable subscribes to. beatBest
	/// limits the message and sound to once per run, and GameWillEnd reads the same flag later.
	/// </summary>
	public virtual void onRecordReached() {
		if (persistScript.videoGrab)
				return;
		if (!beatBest) {
			this.uiScript.showMessage("beat best!",0);
			beatBest = true;
			gameObject.GetComponent<AudioSource>().PlayOneShot(sounds[7]);
		}
	}

	public virtual void OnEnable() {setupDelegates();}
	public virtual void OnDisable() {removeDelegates();}

	/// <summary>
	/// The order matters: checkDependencies sets manager, uiScript and playerScript, which later
	/// steps read. setupPhones calls showPlayer, which needs the headBone and board state set up by
	/// the earlier steps.
	/// </summary>
	public virtual void Start () {
		checkQualitySettings();
		checkDependencies();
		setupCutSceneStart();
		setupPlayerAnimations();
		setupBoard();
		setupPhones();
		setupStartingTimers();
		setupGame();
		if(manager != null)
			manager.GameDidStart();
	}

	/// <summary>
	/// Invoked 4 s after Start, or straight away by skipIntro. It restores the camera angle saved
	/// in setupCutSceneStart and switches to the music track.
	/// </summary>
	public virtual void startGame () {
		musicPlayer.GetComponent<AudioSource>().volume = 1;
		this.gameState = "gamePlaying";
		gameCam.transform.eulerAngles = this.camRot;
		musicPlayer.clip = this.musicTrack;
		player.SendMessage("setFace",0);
		zoomOut = false;
		dogOn = false;
		musicPlayer.GetComponent<AudioSource>().Play();
	}

	/// <summary>
	/// Cancels the pending intro Invokes first so that none of them runs after play has begun.
	/// </summary>
	public virtual void skipIntro () {
		camDummy.transform.position = camDummyPos;
		gameCam.transform.position = camDummyPos;
		CancelInvoke("showDog");
		CancelInvoke("showPlayer");
		CancelInvoke("startGame");
		startGame();
	}

	/// <summary>
	/// Raises the fader's alpha by 0.5 per second once doFade is set; starting from 0, it takes 2 s
	/// to go opaque.
	/// </summary>
	public virtual void Update () {
		if(doFade) {
			if(fader.color.a < 1) {
				Color c = fader.color;
				c.a = fader.color.a + (0.5f * Time.deltaTime);
				fader.color = c;
			}
		}
		positionBoards();
		if (this.gameState == "gameStart")
			doGameStart();
		else if (this.gameState == "gameOver") {
			doGameOver();    
		} else {

			positionGameCamera();

			// Input and movement run only while there is no collision. After startGameEnd sets
			// colDir to "fin", neither branch runs, but ray casting and positioning continue.
			if (this.colDir == String.Empty) {
				if (this.bumping)
					updateCoins(1);
				updateSpeed();
				updateTrack();
				getHorizontalInput();
				getForwardInput();
				setPlayerMovement();
			} else if (this.colDir != "fin") {
				startGameEnd();
			}

			raycastPlayer ();
			positionPlayer ();
			checkForAirtime();
		}
	}

	/// <summary>
	/// stickz arrives as a boxed value and is unboxed to a float with Boo's RuntimeServices. It is
	/// the z position used by doGameOver to place the skin and camera.
	/// </summary>
	public virtual void stickPlayer(GameObject obj, object stickz) {  
		if (this.gameState == "gameOver")
			return;
		playerStuckTo = obj;
		playerStuckToZpos = RuntimeServices.UnboxSingle(stickz);
		colDir = "Stick";
	}

	public virtual void startFade() {
		doFade = true;
	}

	public virtual void exitGame() {
		print("Exiting game!!!!!!!!");
		Application.LoadLevel("gameOver");
	}

	public virtual void doCollision(string opt) {
		this.colDir = opt;
	}

	/// <summary>
	/// The ray starts at transformer's position after tools.setTransform(transformer, boardDummy)
	/// and points 15 units straight down. It reports every collider below the board, not only the
	/// nearest one.
	/// </summary>
	public virtual void raycastPlayer () {
		RaycastHit[] hits = null;
		this.tools.setTransform(this.transformer,this.boardDummy);
		float ybump = 3;
		//fall height fall
		if(!onfloor)
			transformer.transform.Translate(0,ybump,-0.2f);
		hits = Physics.RaycastAll(transformer.transform.position,new Vector3 (0, -1, 0), 15);
		foreach (RaycastHit hit in hits) {
			if (puddle)
				checkPuddle(hit);
			// Road hits always count, while obstacle hits count only in the air; this is how the
			// player lands on and grinds along obstacles.
			if (hit.collider.gameObject.tag == "road" || (hit.collider.gameObject.tag == "obstacles" && !onfloor)) {
				if (hit.collider.gameObject.tag == "obstacles")
					checkBumping(hit);
				else if (!onfloor && hit.collider.gameObject.tag == "road")
					endBumping(hit);
				if (onfloor) {
					Vector3 poz = boardDummy.transform.position;
					poz.y = hit.point.y;
					boardDummy.transform.position = poz;
					// Height above the road grows with speed: at speed -8 the offset is 0.06 + 0.4
					// = 0.46.
					boardDummy.transform.Translate(0,0.06f + (this.speed * -0.05f),0);
				}
			}
			//death fall
			if (this.gameState == "gameOver") {
				Vector3 poz = boardDummy.transform.position;
				poz.y = hit.point.y;
				boardDummy.transform.position = poz;
				boardDummy.transform.Translate(0,0.1f,0);
			}
			// If a single collider is found for more than 100 frames in a row while on the floor,
			// the run ends as a "Back" collision. Any frame with more hits resets the count.
			if (hits.Length == 1 && this.onfloor) {
				floorCtr++;
				if (this.floorCtr > 100)
					doCollision("Back");
			}
			else
				floorCtr = 0;
				
		}           
	}

	public virtual void positionPlayer () {
		//board synce
		board.transform.position = Vector3.Lerp(board.transform.position, player.transform.position, 20 * Time.smoothDeltaTime);
		Vector3 poz = board.transform.position;
		poz.y = boardDummy.transform.position.y;
		board.transform.position = poz;

		//cam follow
		Vector3 camPos = camDummy.transform.position;
		camPos.x = board.transform.position.x;
		camDummy.transform.position = camPos;

		//shadow sync
		if (onfloor) {
			playerShadow.transform.position = board.transform.position;
			playerShadow.transform.Translate(0,0.15f,0.25f);
		}
		else {
			var shadowPos = playerShadow.transform.position;
			shadowPos.x = board.transform.position.x;
			playerShadow.transform.position = shadowPos;
		}
		gameCam.transform.position = Vector3.Lerp(gameCam.transform.position, camDummy.transform.position,5*Time.smoothDeltaTime);       
	}

	/// <summary>
	/// Resets to the slow speed every frame. Boost must be held, and it is never active while
	/// noPower or watered is set.
	/// </summary>
	public virtual void getForwardInput () {
		maxSpeed = defMinSpeed;
		turbo = false;
		if (!noPower && !watered) {
			if (Application.isEditor) {
				// Being airborne counts as boost, so a jump never loses forward speed.
				if (Input.GetKey("up") || !onfloor || Input.GetMouseButton(0)) {
					maxSpeed = defMaxSpeed;
					turbo = true;
					Vector3 rot = boardDummy.transform.eulerAngles;
					rot.x = -15;
					boardDummy.transform.eulerAngles = rot;
				}
			}   else {
				if (speedTilt > this.mobileTiltAngle || !onfloor || Input.GetMouseButton(0)) {
					maxSpeed = defMaxSpeed;
					turbo = true;
					Vector3 angp = boardDummy.transform.eulerAngles;
					angp.x = -15;
					boardDummy.transform.eulerAngles = angp;
				}                   
			}
		}
		// Invincibility overrides the boost checks: with the default values, maxSpeed becomes -8 -
		// 4 = -12.
		if (this.playerScript.invincible && onfloor)
			maxSpeed = defMaxSpeed - invincibleSpeedBoost;
		board.transform.rotation = Quaternion.Lerp(board.transform.rotation, boardDummy.transform.rotation,5*Time.smoothDeltaTime);   
	}

	/// <summary>
	/// spd is added to hspeed, and leanFrame rises by spd × 70 × deltaTime. Both values are then
	/// clamped to their ranges.
	/// </summary>
	public virtual void tilt (float spd) {
		leanFrame -= spd * -70 * Time.deltaTime;
		if (leanFrame < 0)
			leanFrame = 0;
		if (leanFrame > 0.99f)
			leanFrame = 0.99f;
		hspeed += spd;
		float limitScale = 1;
		if (hspeed < -(this.hmaxSpeed * limitScale))
			hspeed = -this.hmaxSpeed * limitScale;
		if (hspeed > this.hmaxSpeed * limitScale)
			hspeed = this.hmaxSpeed * limitScale;
	}

	public virtual void getHorizontalInput () {
		leaning = false;
		if (Input.acceleration.x != 0)
			hspeed *= hDamping;

		// Only the change in tilt since the last frame moves the player. For example, a change of
		// 0.5 at smoothDeltaTime 0.016 gives 0.5 × 0.016 × 8 = 0.064 added to hspeed.
		newTilt = Input.acceleration.normalized.x - lastTilt;
		newTilt *= Time.smoothDeltaTime;
		newTilt *= 8;
		tilt(newTilt);

		lastTilt = Input.acceleration.normalized.x;
		speedTilt = Input.acceleration.normalized.y;

		if (Input.GetKey("left")) {
			leaning = true;
			moveLeft();
		}
		if (Input.GetKey("right")) {
			leaning = true;
			moveRight();
		} 

		// The wheels turn at speed × 10 degrees per second, about the x axis.
		wheels.transform.Rotate((speed * 10) * Time.deltaTime,0,0);
		// Copies the board's rotation and then forces a 12° pitch. getForwardInput replaces that
		// pitch with -15° while boosting, and the board eases toward boardDummy's rotation.
		boardDummy.transform.rotation = board.transform.rotation;
		int leanAngle = 12;
		Vector3 temper = boardDummy.transform.eulerAngles;
		temper.x = leanAngle;
		boardDummy.transform.eulerAngles = temper;
	}

	public virtual void moveLeft () {
		leanFrame -= 2 * Time.deltaTime;
		if (leanFrame < 0)
			leanFrame = 0;
		hspeed -= this.hAccel * Time.deltaTime;
		RaycastHit hit;
		hit = default(RaycastHit);
		// A hit tagged "leftSide" within 1 unit along the board's right vector cuts hspeed by 20%.
		if (Physics.Raycast(board.transform.position, board.transform.right, out hit, 1)) {
			if (hit.transform.gameObject.tag == "leftSide") {
				hspeed *= 0.8f;
				print("player left movement slowed");
			}
		}
		// Sideways speed is reduced while airborne before it is clamped.
		if (!onfloor)
			hspeed = hspeed / 1.1f; 
		if (hspeed < -hmaxSpeed)
			hspeed = -hmaxSpeed;
	}

	public virtual void moveRight () {
		leanFrame += 2 * Time.deltaTime;
		if (leanFrame > 0.99f)
			leanFrame = 0.99f;
		hspeed += this.hAccel * Time.deltaTime;
		RaycastHit hit;
		hit = default(RaycastHit);
		// A hit tagged "rightSide" within 1 unit along the board's negative right vector cuts
		// hspeed by 20%.
		if (Physics.Raycast(board.transform.position, -board.transform.right, out hit, 1)) {
			if (hit.transform.gameObject.tag == "rightSide") {
				hspeed *= 0.8f;
				print("player right movement slowed");
			}
		}
		if (!onfloor)
			hspeed = hspeed / 1.1f; 
		if (hspeed > hmaxSpeed)
			hspeed = hmaxSpeed;
	}

	public virtual void playSound (int opt) {
		gameObject.GetComponent<AudioSource>().PlayOneShot(sounds[opt]);
		gameObject.GetComponent<AudioSource>().volume = 1;       
	}

	public virtual void updateCoins (int val) {
		val *= coinMod;
		coins += val;
		StartCoroutine(this.uiScript.updateCoin());
		// Sound 17 plays only when the source is idle, so repeated grind coins on every frame do
		// not restart it.
		if (!(GetComponent<AudioSource>().isPlaying))
			playSound(17);
	}

	/// <summary>
	/// The manager is told the coin total whether or not a message is shown. The "New Best!" text
	/// is skipped during video grabs.
	/// </summary>
	public virtual void GameWillEnd () {
		if (manager != null)
			manager.GameWillEnd(coins,HHManager.GameOverReason.GameOver);
		if (this.persistScript != null && this.persistScript.videoGrab)
			return;
		if (beatBest)
			this.uiScript.showMessage("New Best!",0);
	}

	/// <summary>
	/// Intro step, invoked at 1.5 s: the camera is placed on a fixed view, showPlayer follows 1.5 s
	/// later, and the face returns to normal after 2 s.
	/// </summary>
	public virtual void showDog () {
		playSound(5);
		musicPlayer.GetComponent<AudioSource>().volume = 0.5f;
		lookDog = true;
		gameCam.transform.position = new Vector3(0,94,-29.7f);
		gameCam.transform.eulerAngles = new Vector3(28.0f,180,0);
		player.SendMessage("setFace",3);
		Invoke("normalFace",2);
		Invoke("showPlayer",1.5f);
	}

	public virtual void normalFace () {
		player.SendMessage("setFace",0);
	}

	/// <summary>
	/// Places cutSceneDummy 1.2 units along its z axis from the head bone, turns it to face the
	/// bone, and copies its pose to the camera. The shadow is also placed under the board.
	/// </summary>
	public virtual void showPlayer () {
		playerSkin.GetComponent<Animation>().Play("turn");
		cutSceneDummy.transform.position = headBone.transform.position;
		cutSceneDummy.transform.Translate(0,0,1.2f);
		cutSceneDummy.transform.LookAt(headBone.transform);
		gameCam.transform.position = cutSceneDummy.transform.position;
		gameCam.transform.rotation = cutSceneDummy.transform.rotation;
		playerShadow.transform.position = board.transform.position;
		playerShadow.transform.Translate(0,0.1f,0.25f);
	}

	public virtual void fullPower () {
		noPower = false;
		// Speed is set straight to the current target, so the board regains speed at once instead
		// of accelerating.
		this.speed = this.maxSpeed;
		// The battery icon goes back to its last image, index powerImages.Length - 1.
		this.uiScript.powerLevel = this.uiScript.powerImages.Length - 1;
		this.uiScript.updateBatteryIcon();
		this.uiScript.battery.enabled = true;
	}

	public virtual void stopSign () {
		freezeTraffic = true;
		// freezeTraffic stays set for 3 seconds.
		Invoke("unfreezeTraffic",3);
	}

	public virtual void unfreezeTraffic () {
		freezeTraffic = false;
	}

	/// <summary>
	/// With the default duration of 4 s, flashing starts at 3 s and toggles every 0.2 s. The effect
	/// is hidden at 6 s, flashing is cancelled at 6.5 s, and invinceOff clears the flags at 7 s.
	/// </summary>
	public virtual void invince () {
		this.playerScript.showInvincible(true);
		this.playerScript.invincible = true;
		invincible = true;
		InvokeRepeating("flashInvince",this.invincibleDuration - 1,0.2f);
		Invoke("endFlashInvince",this.invincibleDuration + 2);
		Invoke("endInvince",this.invincibleDuration + 2.5f);
	}

	public virtual void flashInvince () {
		invincible = !invincible;
		this.playerScript.showInvincible(invincible);
	}

	public virtual void endFlashInvince () {
		this.playerScript.showInvincible(false);
	}

	public virtual void endInvince () {
		this.playerScript.showInvincible(false);
		Invoke("invinceOff",0.5f);
		CancelInvoke("flashInvince");
	}

	public virtual void invinceOff () {
		invincible = false;
		this.playerScript.invincible = false;
	}

	/// <summary>
	/// bumping and watered are cleared even when the jump is refused because the player is already
	/// in the air.
	/// </summary>
	public virtual void doJump () {
		bumping = false;
		watered = false;
		if (!onfloor)
			return;
		board.transform.rotation = Quaternion.identity;
		int turnAround = 180;
		Quaternion tempRot = board.transform.rotation;
		tempRot.y = turnAround;
		board.transform.rotation = tempRot;
		gameObject.GetComponent<AudioSource>().PlayOneShot(sounds[10]);
		jumping = true;
		// The rising phase lasts airTime, or half of it without power. setPlayerMovement lifts
		// boardDummy while jumping is set, and the landing is detected by endBumping.
		if (noPower)
			Invoke("jumpOff",this.airTime * 0.5f);
		else
			Invoke("jumpOff",this.airTime);
		onfloor = false;
	}

	public virtual void jumpOff () {
		jumping = false;
	}

	/// <summary>
	/// In the air, the camera target follows the board's height plus 2, and the board spins at
	/// airTimeSpinSpeed degrees per second.
	/// </summary>
	public virtual void checkForAirtime () {
		Vector3 camPos;
		if (!onfloor) {
			camPos = camDummy.transform.position;
			camPos.y = boardDummy.transform.position.y + 2f;
			camDummy.transform.position = camPos;
			board.transform.Rotate(0,airTimeSpinSpeed * Time.smoothDeltaTime,0);
		}
	}

	public virtual void updateScore (float oldr, float newr) {
		// Score grows by -speed × scoringRate per frame: at speed -8 that is 0.056 per frame.
		this.scoreStep = this.speed;
		this.scoreStep *= -this.scoringRate;
		this.score += this.scoreStep;
		this.uiScript.updateScore();
	}

	/// <summary>
	/// Places four jump coins, each worth 10, as children of par. Their z offsets are 1, 4.5, 8 and
	/// 11.5 and their heights are 0.8, 1.4, 2.0 and 1.4, which forms an arc.
	/// </summary>
	public virtual void spawnCoins (GameObject par) {
		float coinZ = 1;
		float coinY = 0.8f;
		for(int i = 0; i < 4; i++) {

			GameObject coinObj = (GameObject)UnityEngine.Object.Instantiate(this.coin,par.transform.position,Quaternion.identity);
			coinObj.name = "jump coin";
			coinObj.transform.Translate(0,coinY,coinZ);
			// After coins 0 and 1 the height rises by 0.6, and after coins 2 and 3 it falls by
			// 0.6.
			if(i > 1 && i < 4)
				coinY -= 0.6f ; 
			else
				coinY += 0.6f;
			coinZ += 3.5f;
			coinObj.transform.parent = par.transform;
			coinScript c = coinObj.AddComponent(typeof(coinScript)) as coinScript;
			c.valu = 10;

		}

	}

	public virtual void checkBumping (RaycastHit hit) {
		float maxBump = 3.3f;
		// Grinding is only possible once the jump's rising phase is over and the obstacle is less
		// than 3.3 units below the ray origin.
		if ((hit.distance < maxBump) && !this.jumping) {
			Vector3 tempVec = boardDummy.transform.position;
			tempVec.y = hit.point.y;
			boardDummy.transform.position = tempVec;
			boardDummy.transform.Translate(0,0.1f,0);
			// Sparks are turned on only once, when grinding starts, and not on every frame.
			if (!bumping) {
				bumping = true;
				this.playerScript.showSparks(true);
			}
		}
	}

	public virtual void endBumping (RaycastHit hit) {
		float maxBump = 3.3f;
		// Lands the player back on the road: onfloor is set again and grinding stops, using the
		// same 3.3-unit limit.
		if ((hit.distance < maxBump) && !this.jumping) {
			gameObject.GetComponent<AudioSource>().PlayOneShot(sounds[11]);
			board.transform.rotation = Quaternion.identity;
			int turnAround = 180;
			Quaternion tempRot = board.transform.rotation;
			tempRot.y = turnAround;
			board.transform.rotation = tempRot;
			onfloor = true;
			bumping = false;
			this.playerScript.showSparks(false);
		}
	}

	public virtual void endWater () {
		watered = false;
	}

	public virtual void openLanes () {
		for(int i=0; i<roadLanes.Length; i++)
			roadLanes[i].SetActive(true);
	}

	/// <summary>
	/// Invoked repeatedly by setupStartingTimers. With the defaults, each second after the first 15
	/// both limits become 0.1 faster, so after 60 s of play they are 4.5 faster.
	/// </summary>
	public virtual void speedUpGame () {
		defMinSpeed -= this.speedGameUpRate;
		defMaxSpeed -= this.speedGameUpRate;
	}

	public virtual void positionBoards () {
		boardSkin.transform.position = board.transform.position;
		boardSkin.transform.rotation = board.transform.rotation;
		boardSkin.transform.Rotate(0,-180,0);
	}

	public virtual void positionGameCamera () {
		camDummy.transform.position = camDummyPos;
		
		// The field of view shrinks by 2 degrees per second toward 60 plus the absolute speed, for
		// example 68 at speed -8.
		if (!(gameCam.GetComponent<Camera>().fieldOfView <= 60 + (speed * -1))) 
			gameCam.GetComponent<Camera>().fieldOfView -= 2 * Time.smoothDeltaTime;
       

		// Zoom-out or the dog view pulls the camera target up and back and widens the view toward
		// 65 degrees.
		if (zoomOut || dogOn) {
			camDummy.transform.Translate(0,0.5f,-3);
			if (!(gameCam.GetComponent<Camera>().fieldOfView >= 65))
				gameCam.GetComponent<Camera>().fieldOfView += 3 * Time.smoothDeltaTime;
		}

	}

	/// <summary>
	/// Runs each frame of the intro: the fader's alpha falls by 0.5 per second while the camera
	/// drifts. The camera looks at the head until showDog sets lookDog, and then it only backs
	/// away.
	/// </summary>
	public virtual void doGameStart () {
		Color c = fader.color;
		c.a = fader.color.a - (0.5f * Time.deltaTime);
		fader.color = c;
		if(!lookDog) {
			gameCam.transform.Translate(-0.15f * Time.deltaTime,0.05f *Time.deltaTime,-0.2f *Time.deltaTime);
			gameCam.transform.LookAt(headBone.transform);
		} else {
			gameCam.transform.Translate(0,0,-1.5f*Time.deltaTime);
		}
	}

	/// <summary>
	/// Called from updateSpeed when power runs out. Setting gameOver stops Update from calling
	/// updateSpeed again, so this runs once.
	/// </summary>
	public virtual void ranOutofPowerEnd () {
		this.uiScript.noPower.enabled = true;
		player.SendMessage("setFace",2);
		this.gameState = "gameOver";
		musicPlayer.GetComponent<AudioSource>().Stop();
		board.GetComponent<AudioSource>().Stop();
		gameObject.GetComponent<AudioSource>().PlayOneShot(sounds[4]);
		if (manager != null)
			manager.GameWillEnd(coins,HHManager.GameOverReason.BatteryDepleted);
		Invoke("exitGame",3);
		doFade = true;
	}

	public virtual void doGameOver () {
		freezeTraffic = false;
		this.playerScript.showInvincible(false);
		CancelInvoke("flashInvince");
		// A flat battery with no collision shows a close-up of the angry face. Otherwise the
		// camera follows the object the player stuck to, or eases toward the board's x.
		if (this.noPower && this.colDir == String.Empty) {
			playerSkin.GetComponent<Animation>().CrossFade("angry",0.2f);
			gameCam.transform.position = playerSkin.transform.position;
			gameCam.transform.rotation = playerSkin.transform.rotation;
			gameCam.transform.Translate(0.1f,1.5f,-3);
			camDummy.transform.position = gameCam.transform.position;
		} else {
			if (playerStuckTo != null) {
				playerSkin.transform.position = playerStuckTo.transform.position;
				Vector3 skinPos = playerSkin.transform.position;
				skinPos.z = playerStuckToZpos;
				playerSkin.transform.position = skinPos;
				playerSkin.transform.Translate(0,0.1f,0.8f);
				gameCam.transform.position = playerStuckTo.transform.position;
				Vector3 camPos = gameCam.transform.position;
				camPos.z = playerStuckToZpos;
				gameCam.transform.position = camPos;
				gameCam.transform.Translate(0,0.4f,-5);
				camDummy.transform.position = gameCam.transform.position;
			} else {
				var camPos = camDummy.transform.position;
				camPos.x = board.transform.position.x;
				camDummy.transform.position = camPos;              
				gameCam.transform.position = Vector3.Lerp(gameCam.transform.position, camDummy.transform.position,1*Time.smoothDeltaTime);
				gameCam.transform.rotation = Quaternion.Lerp(gameCam.transform.rotation,camDummy.transform.rotation,10*Time.smoothDeltaTime);
			}
		}             
	}

	public virtual void setPlayerMovement () {
		//lean decay
		if (!leaning) {
			if (hspeed > 0)
				hspeed -= (this.hAccel * 0.5f) * Time.deltaTime;
			if (hspeed < 0)
				hspeed += (this.hAccel * 0.5f) * Time.deltaTime;
			if (leanFrame > 0.6f)
				leanFrame -= 1f * Time.deltaTime;  
			if (leanFrame < 0.4f)
				leanFrame += 1f * Time.deltaTime;
		}


		if (onfloor) {
			// The lean animation is scrubbed, not played: its normalized time is set to leanFrame
			// on each frame.
			playerSkin.GetComponent<Animation>()["lean"].normalizedTime = leanFrame;
			playerSkin.GetComponent<Animation>().Play("lean");
		} else
			playerSkin.GetComponent<Animation>().CrossFade("airtime",0.2f);

		player.transform.Translate(hspeed,0,0);
		if (onfloor) {
			boardDummy.transform.position = player.transform.position;
			boardDummy.transform.Translate(0,0.6f,0);
		} else {
			// While jumping, boardDummy rises at jumpSpeed units per second, and after jumpOff it
			// falls at 3.5 units per second until endBumping detects the road.
			if (jumping)
				boardDummy.transform.Translate(0,this.jumpSpeed * Time.smoothDeltaTime,0);
			else
				boardDummy.transform.Translate(0,-3.5f*Time.smoothDeltaTime,0);
		}
	}

	public virtual void updateSpeed () {
		if (noPower) {
			// Without power, speed rises toward 0 at noPowerSlowDown per second: from -8 at 0.8/s
			// that takes 10 s. Once speed becomes positive, the run ends.
			if (!(this.speed >= 0.5f))
				this.speed += this.noPowerSlowDown * Time.deltaTime;
			if(!(this.speed <= 0))
				ranOutofPowerEnd();
		} else {
			// Speed is moved toward maxSpeed in whichever direction is needed, each direction with
			// its own rate.
			if (!(this.speed <= maxSpeed))
				this.speed -= speedUpAcceleration * Time.deltaTime;
			if (!(this.speed >= maxSpeed))
				this.speed += slowDownDeceleration * Time.deltaTime;
		}
		//sound
		board.GetComponent<AudioSource>().volume = this.speed * -0.075f;
		float basePitch = 0.5f;
		if (!(this.onfloor))
			basePitch = 1.5f;
		board.GetComponent<AudioSource>().pitch = basePitch + (this.speed * -0.075f);
		if(this.puddle && this.watered) {
			this.speed *= this.waterSlowDown;
			hspeed *= this.waterSlowDown * 0.75f;
			this.turbo = false;
		}
	}

	public virtual void checkPuddle (RaycastHit hit) {
		// Water counts only when the puddle option is enabled, the player is on the floor and not
		// invincible, and no water hit is already active. The slowdown lasts 0.2 s.
		if ((!playerScript.invincible) && (hit.collider.gameObject.name == "water") && (!this.watered) && this.onfloor) {
			watered = true;
			playSound(18);
			Invoke("endWater",0.2f);
		}
	}

	public virtual void updateTrack () {
		// The level is turned about its x axis by speed degrees per second, which is what moves
		// the track under the player.
		float oldAngle = level.transform.eulerAngles.x;
		level.transform.Rotate(speed * Time.deltaTime,0,0);
		float newAngle = level.transform.eulerAngles.x;
		updateScore(oldAngle,newAngle);
	}

	/// <summary>
	/// Called once per collision: it sets colDir to "fin" and gameState to "gameOver" so that
	/// Update does not call it again.
	/// </summary>
	public virtual void startGameEnd () {
		board.transform.rotation = Quaternion.identity;
		int turnAround = 180;
		Quaternion tempRot = board.transform.rotation;
		tempRot.y = turnAround;
		board.transform.rotation = tempRot;
		int fallTilt = 10;
		Vector3 tempVec = board.transform.eulerAngles;
		tempVec.x = fallTilt;
		board.transform.eulerAngles = tempVec;      
		// The animation name is built from the collision name: "Back" plays "fallBack" and "Bite"
		// plays "fallBite".
		playerSkin.GetComponent<Animation>().Play("fall" + colDir);
		camDummy.transform.position = playerSkin.transform.position;
		camDummy.transform.Translate(0,2.5f,-4);
		if (colDir == "FrontHit")
			gameObject.GetComponent<AudioSource>().PlayOneShot(sounds[8]);
		if (colDir == "Stick")
			gameObject.GetComponent<AudioSource>().PlayOneShot(sounds[13]);
		if (colDir == "Bite")
		{
			gameObject.GetComponent<AudioSource>().PlayOneShot(sounds[12]);
			gameCam.transform.position = playerSkin.transform.position;
			gameCam.transform.Translate(0.2f,1.2f,1.7f);
			camDummy.transform.position = gameCam.transform.position;
			gameCam.transform.LookAt(headBone.transform);
			player.SendMessage("setFace",2);
		}
		camDummy.transform.LookAt(headBone.transform);
		this.colDir = "fin";
		// The fader is cleared before startFade at 2 s, so at the 0.5/s fade rate it reaches 0.5
		// alpha when exitGame loads the next scene at 3 s.
		int faderAlpha = 0;
		Color tempCol = fader.color;
		tempCol.a = faderAlpha;
		fader.color = tempCol;

		musicPlayer.GetComponent<AudioSource>().Stop();
		board.GetComponent<AudioSource>().Stop();
		gameObject.GetComponent<AudioSource>().PlayOneShot(sounds[0]);
		GameWillEnd();
		Invoke("exitGame",3);
		onfloor = true;
		Invoke("startFade",2);
		this.gameState = "gameOver";
	}
	
	public virtual void checkQualitySettings () {
	}

	/// <summary>
	/// Without ManagerObject, manager and persistScript stay null and the puddle option stays off.
	/// The UI and player scripts are looked up in either case.
	/// </summary>
	public virtual void checkDependencies () {
		GameObject managerObject = GameObject.Find("ManagerObject");
		if(managerObject == null)
		{
			print("ManagerObject not found, play the game from startup scene.");
			this.manager = null;
		}
		else{
			this.manager = managerObject.GetComponent<HHManager>();
			GameObject persistObject = GameObject.Find("Persist");
			this.persistScript = persistObject.GetComponent<persistScript>();
			this.persistScript.gameScene = "game";
			if (this.persistScript.videoGrab)
				musicPlayer.enabled = false;

			this.puddle = this.persistScript.puddle;
		}
		GameObject equipper = GameObject.Find("Equipper");
		if (equipper != null) {
			this.dressScript = equipper.GetComponent<dressScript>();
			StartCoroutine(this.dressScript.showCustomise(String.Empty));
		}
		ui = GameObject.Find("UI");
		this.uiScript = ui.GetComponent<uiScript>();
		this.playerScript = player.GetComponent<playerScript>();
	}

	/// <summary>
	/// The "fall" clip speeds set here must use names that startGameEnd builds from colDir.
	/// </summary>
	public virtual void setupPlayerAnimations () {
		playerSkin.GetComponent<Animation>()["fallBack"].speed = 3;
		playerSkin.GetComponent<Animation>()["fallLeft"].speed = 2;
		playerSkin.GetComponent<Animation>()["fallRight"].speed = 3;
		playerSkin.GetComponent<Animation>()["listen"].speed = 1.5f;
		playerSkin.GetComponent<Animation>()["turn"].speed = 1.5f;
		playerSkin.GetComponent<Animation>()["airtime"].speed = 1.5f;
		playerSkin.GetComponent<Animation>()["fallBite"].speed = 2;
		playerSkin.GetComponent<Animation>()["angry"].speed = 2.5f;
	}

	public virtual void setupCutSceneStart () {
		cutSceneDummy = new GameObject();
		cutSceneDummy.name = "cutscene dummy";
		camRot = gameCam.transform.eulerAngles;
		camDummyPos = camDummy.transform.position;
		Component[] skinTransforms = playerSkin.GetComponentsInChildren(typeof(Transform));
		// headBone is the element at index 11 of the skin's Transform list, which also contains
		// playerSkin's own Transform, so it depends on the hierarchy order of the model.
		headBone = (Transform)skinTransforms[11];
	}

	/// <summary>
	/// Intro timeline: the dog view at 1.5 s, the player view at 3 s and play at 4 s. Extra lanes
	/// open at 30 s, and speed increases repeat from gameSpeedsUpAfter onward.
	/// </summary>
	public virtual void setupStartingTimers () {
		Invoke("showDog",1.5f);
		
		Invoke("openLanes",30);
		Invoke("startGame",4);
		InvokeRepeating("speedUpGame",this.gameSpeedsUpAfter,this.gameSpeedsUpEvery);
	}

	public virtual void setupGame () {
		this.gameState = "gameStart";
		AudioListener.volume = 1;
		int startAngle = -45;
		Vector3 tempVec = level.transform.eulerAngles;
		tempVec.x = startAngle;
		level.transform.eulerAngles = tempVec;
		// The level starts pitched at -45 degrees. A Screen.sleepTimeout value of -1 keeps the
		// device from sleeping during play.
		this.coinPos = new float[2];
		Screen.sleepTimeout = -1;
		// The fader is stretched to the full screen width and height.
		Rect tempRect = fader.pixelInset;
		tempRect.width = Screen.width;
		fader.pixelInset = tempRect;
		Rect tempRect2 = fader.pixelInset;
		tempRect2.height = Screen.height;
		fader.pixelInset = tempRect2;       
	}

	public virtual void setupBoard () {
		// The board sound starts silent, and updateSpeed sets its volume from the speed.
		board.GetComponent<AudioSource>().Play();
		board.GetComponent<AudioSource>().volume = 0;

		boardDummy = new GameObject();
		boardDummy.name = "board dummy";
		boardAng = 0;

		string boardItem;
		if (manager != null)
		{
			boardItem = getItemId("Boosts");
			print("Boost Id: " + boardItem);
		}
		else{
			boardItem = "equippable_good_boost_hoverboard_E";
			print("Using default Boost as Soomla didn't return the euipped one");
		}
		// Board D doubles coin awards. Board E, which is also used when no manager exists, makes
		// both speed limits 2 units faster, so the defaults become -10 and -6.
		switch (boardItem)
		{
			case "equippable_good_boost_hoverboard_D": coinMod++; break;
			case "equippable_good_boost_hoverboard_E": speedMod += 2; break;
		}
		defMaxSpeed -= speedMod;
		defMinSpeed -= speedMod;
		this.boardId = boardItem;

		// The skin prefab is loaded from Resources under "Boosts/" plus the item id, and its first
		// child is taken as the wheels.
		boardSkin = GameObject.Instantiate((GameObject) Resources.Load("Boosts/" + boardId, typeof(GameObject))) as GameObject;
		boardSkin.name = "boardSkin";
		boardSkin.transform.position = new Vector3(0,0,0);
		boardSkin.transform.localScale = new Vector3(1.1f,1.0f, 1.1f);
		boardSkin.transform.parent = board.transform;
		wheels = boardSkin.transform.GetChild(0).gameObject;
	}

	public virtual void setupPhones () {
		string phonesItem;
		if(manager != null)
			phonesItem = getItemId("Headphones");
		else
			phonesItem = "equippable_good_headphones_no_headphones";
		// Only the exact "no headphones" id selects the idle animation; any other id, including
		// null, plays "listen".
		if (phonesItem == "equippable_good_headphones_no_headphones")
			noJam = true;
		showPlayer();
		if (noJam)
			playerSkin.GetComponent<Animation>().Play("idle2");
		else
			playerSkin.GetComponent<Animation>().Play("listen");
	}

	/// <summary>
	/// Returns the first equipped item id in the category in the order storeHelperScript lists
	/// them, or null when none is equipped.
	/// </summary>
	public virtual string getItemId(string cat) {
		List<string> ids = storeHelperScript.GetItemIdsInCategory(cat);
		for(var i = 0; i < ids.Count; i++)
			if(storeHelperScript.IsEquipped(ids[i]))
		{
			return ids[i];
		}
		return null;
	}
}
