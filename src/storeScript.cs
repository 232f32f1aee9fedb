/*
 * Runs a coin store screen built from GUITexture and GUIText elements. buildUI lays everything out
 * from a 768-pixel-wide design and records the click rectangles. showPacks then adds one buy row
 * per currency pack, and Update polls mouse clicks against those rectangles unless an alert box is
 * open. The rows share state through the "uiTemp" tag: a new row's slot is the count of tagged
 * objects, and that slot indexes buyRects, storeItems and storeNames. Pressing home raises a
 * full-screen fader and loads the "menu" scene.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class storeScript : MonoBehaviour {
	public GUITexture homeButton;
	public GUITexture[] customButtons;
	public GUITexture coinBack;
	public GUITexture fader;
	public GUITexture shopBack;
	public GUIText totalCoins;
	public GUITexture earnButton;
	public GUITexture restoreButton;
	public Texture2D[] restoreTextures;
	public GUITexture buyRow;
	public Texture2D[] buyTextures;
	public GUIText[] buyText;
	/// <summary>
	/// Set to Screen.width/768 in buildUI, so every design size scales with screen width; a
	/// 1536-pixel-wide screen gives 2, doubling each size.
	/// </summary>
	private float scaler;
	/// <summary>
	/// Hit areas for home (0), earn (1) and restore (2), matching the branches in decodeMenu.
	/// </summary>
	private Rect[] rects;
	/// <summary>
	/// Resting y of the earn button, used by bounceButton as the centre of its sway.
	/// </summary>
	private float earnY;
	/// <summary>
	/// Set when home is pressed, so that fadeControl raises the fader's alpha instead of lowering
	/// it.
	/// </summary>
	private bool fadeOut;
	/// <summary>
	/// buyRects, storeItems and storeNames are parallel six-entry arrays indexed by the slot chosen
	/// in addStoreButton.
	/// </summary>
	private Rect[] buyRects;
	private string[] storeItems;
	private string[] storeNames;
	/// <summary>
	/// Index 0 plays as each row appears, 1 for home, and 2 for earn and restore.
	/// </summary>
	public AudioClip[] sounds;
	private persistScript persistScript;
	/// <summary>
	/// While its alertboxOpen is set, Update hands each frame to it and skips all menu input.
	/// </summary>
	private alerts alerts = new alerts();
	/// <summary>
	/// Stays null when no ManagerObject is found in checkForDependencies.
	/// </summary>
	private HHManager manager;
	/// <summary>
	/// Called from OnEnable and undone in OnDisable, so the static HHManager events reach this
	/// store only while it is enabled.
	/// </summary>
	public virtual void setupDelegates () {
		HHManager.OnCoinBalanceChanged += onCoinBalanceChanged;
		HHManager.OnStoreItemsChanged += onStoreItemsChanged;
	}
	public virtual void removeDelegates () {
		HHManager.OnCoinBalanceChanged -= onCoinBalanceChanged;
		HHManager.OnStoreItemsChanged -= onStoreItemsChanged;
	}
	public virtual void onCoinBalanceChanged (int balance) {
		totalCoins.text = balance.ToString();
	}
	/// <summary>
	/// Each change removes the rows, with their texts, and reruns showPacks. A removed row is
	/// untagged at once, so the new rows count their slots from 0.
	/// </summary>
	public virtual void onStoreItemsChanged () {
		foreach (GameObject row in GameObject.FindGameObjectsWithTag("uiTemp")) {
			row.tag = "Untagged";
			Destroy(row);
		}
		StartCoroutine(showPacks());
	}
	public virtual void OnEnable () {
		setupDelegates();
	}
	public virtual void OnDisable () {
		removeDelegates();
	}
	public virtual void Start () {
		checkForDependencies();
		buildUI();
		updateValues();
		StartCoroutine(showPacks());
	}
	public virtual void updateValues () {
		totalCoins.text = storeHelperScript.GetCoinBalance().ToString();
	}
	public virtual void earnCoins () {
		manager.DidPressEarnCoinsButton();
	}
	/// <summary>
	/// Shows the pressed texture and swaps it back after 0.25 s through Invoke.
	/// </summary>
	public virtual void restore () {
		restoreButton.texture = restoreTextures[1];
		storeHelperScript.RestoreTransactions();
		Invoke("clearRestoreTexture", 0.25f);
	}
	public virtual void clearRestoreTexture () {
		restoreButton.texture = restoreTextures[0];
	}
	public virtual void selectPackButton (string id, string nm) {
		storeHelperScript.BuyItem(id);
	}
	public virtual void leftStore () {
		manager.DidCloseStore();
	}
	/// <summary>
	/// Like alertboxOK, it clears the 0.25 dim that Update holds while an alert is open and returns
	/// every row to its unpressed texture.
	/// </summary>
	public virtual void alertboxClose (int id) {
		print("Alertbox close: "+id);
		var faderColor = fader.color;
		faderColor.a = 0;
		fader.color = faderColor;
		clearItemTextures();
	}
	public virtual void alertboxOK (int id) {
		print("Alertbox OK: "+id);
		var faderColor = fader.color;
		faderColor.a = 0;
		fader.color = faderColor;
		clearItemTextures();
	}
	public virtual void Update () {
		// The dim is reapplied every frame while the alert is open. Button bounce, fading and
		// clicks are all paused.
		if (alerts.alertboxOpen) {
			alerts.updateState(gameObject);
			var faderColor = fader.color;
			faderColor.a = 0.25f;
			fader.color = faderColor;
		}
		else {
			bounceButton();
			fadeControl();
			decodeMenu();
		}
	}
	/// <summary>
	/// Adds the rows 0.1 s apart, each with a sound.
	/// </summary>
	public virtual IEnumerator showPacks () {
		foreach (var productId in storeHelperScript.GetCurrencyPackProductIds()) {
			var packName = storeHelperScript.GetCurrencyPackName(productId);
			var packDesc = storeHelperScript.GetCurrencyPackDescription(productId);
			var packCost = storeHelperScript.GetCurrencyPackCost(productId);
			var packValue = storeHelperScript.GetCurrencyPackValue(productId);
			addStoreButton((string)productId, packDesc, packCost, packName);
			gameObject.GetComponent<AudioSource>().PlayOneShot(sounds[0]);
			yield return new WaitForSeconds(0.1f);
		}
	}
	/// <summary>
	/// Runs every frame, so a button fires only on the frame the mouse goes down inside it. Buy
	/// slots that were never filled keep a zero-size Rect, whose Contains is false. A buy press
	/// highlights only that row, reverts it after 0.25 s, and passes the slot's id on to purchase.
	/// </summary>
	public virtual void decodeMenu () {
		var i = 0;
		while (i < rects.Length) {
			if (rects[i].Contains(Input.mousePosition) && Input.GetMouseButtonDown(0)) {
				if (i == 0) {
					fadeOut = true;
					gameObject.GetComponent<AudioSource>().PlayOneShot(sounds[1]);
					leftStore();
				}
				else if (i == 1) {
					gameObject.GetComponent<AudioSource>().PlayOneShot(sounds[2]);
					earnCoins();
				}
				else if (i == 2) {
					gameObject.GetComponent<AudioSource>().PlayOneShot(sounds[2]);
					restore();
				}
			}
			++i;
		}
		i = 0;
		while (i < buyRects.Length) {
			if (buyRects[i].Contains(Input.mousePosition) && Input.GetMouseButtonDown(0)) {
				clearItemTextures();
				setItemTexture(storeItems[i]);
				Invoke("clearItemTextures", 0.25f);
				selectPackButton(storeItems[i], storeNames[i]);
			}
			++i;
		}
	}
	/// <summary>
	/// Alpha moves one unit per second. Starting from 0, the fade-out reaches 0.5 after about half
	/// a second and loads "menu"; otherwise any leftover alpha is brought down at the same rate.
	/// </summary>
	public virtual void fadeControl () {
		if (fadeOut) {
			var faderColor = fader.color;
			faderColor.a = fader.color.a+(1*Time.deltaTime);
			fader.color = faderColor;
			if (fader.color.a>=0.5f) {
				Application.LoadLevel("menu");
			}
		}
		else if (fader.color.a > 0) {
			var faderColor = fader.color;
			faderColor.a = fader.color.a-(1*Time.deltaTime);
			fader.color = faderColor;
		}
	}
	/// <summary>
	/// Finds both objects by name. When one is missing, this only prints a message.
	/// </summary>
	public virtual void checkForDependencies () {
		var managerObject = GameObject.Find("ManagerObject");
		if (managerObject == null) {
			print("ManagerObject not found, play the game from startup scene.");
			manager = null;
		}
		else {
			manager = managerObject.GetComponent<HHManager>();
		}
		var persistObject = GameObject.Find("Persist");
		if (persistObject != null) {
			persistScript = persistObject.GetComponent<persistScript>();
		}
		else {
			print("you need to run from MainScene to load soomla and persistScript");
		}
	}
	/// <summary>
	/// Rows stack downward from the centre plus 180*scaler, 106*scaler apart. With scaler 1 and a
	/// 1024-pixel height, slot 0 sits at y 692 and slot 2 at y 480. A seventh pack is skipped.
	/// </summary>
	public virtual void addStoreButton (string id, string desc, string price, string pname) {
		var rowY = (Screen.height/2)+(180*scaler);
		var slot = GameObject.FindGameObjectsWithTag("uiTemp").Length;
		if (slot >= 6) {
			print("can't fit any more buttons on this screen");
			return;
		}
		rowY += slot*(-106*scaler);
		var row = (GUITexture)Instantiate(buyRow, new Vector3(0, 0, 5), Quaternion.identity);
		row.pixelInset = new Rect((Screen.width-(702*scaler))/2, rowY, 702*scaler, 141*scaler);
		// The product id becomes the object name, which lets setItemTexture find the row with
		// GameObject.Find.
		row.name = id;
		row.enabled = true;
		row.tag = "uiTemp";
		buyRects[slot] = row.GetScreenRect();
		var descText = (GUIText)Instantiate(buyText[0], new Vector3(0, 0, 6), Quaternion.identity);
		descText.fontSize = (int)(36*scaler);
		// The description sits 200*scaler left of centre and the price 165*scaler right of it,
		// both 60*scaler above the row's base. Parenting them to the row means destroying the row
		// also removes them.
		descText.pixelOffset = new Vector2(Screen.width/2-(200*scaler), rowY+(60*scaler));
		descText.text = desc;
		descText.name = "Buy button";
		descText.transform.parent = row.transform;
		var priceText = (GUIText)Instantiate(buyText[1], new Vector3(0, 0, 6), Quaternion.identity);
		priceText.fontSize = (int)(36*scaler);
		priceText.pixelOffset = new Vector2(Screen.width/2+(165*scaler), rowY+(60*scaler));
		priceText.text = price;
		priceText.name = "Buy price";
		priceText.transform.parent = row.transform;
		storeItems[slot] = id;
		storeNames[slot] = pname;
	}
	public virtual void clearItemTextures () {
		foreach (GameObject row in GameObject.FindGameObjectsWithTag("uiTemp")) {
			row.GetComponent<GUITexture>().texture = buyTextures[0];
		}
	}
	public virtual void setItemTexture (string id) {
		GameObject.Find(id).GetComponent<GUITexture>().texture = buyTextures[1];
	}
	public virtual void bounceButton () {
		var sway = 6.0f;
		var earnInset = earnButton.pixelInset;
		// The button sways 6 pixels, unscaled, either side of earnY, with a period of 2π/6.5,
		// about 0.97 s.
		earnInset.y = earnY+(Mathf.Sin(Time.time*6.5f)*sway);
		earnButton.pixelInset = earnInset;
	}
	/// <summary>
	/// Must run before showPacks and decodeMenu, since it sets scaler and allocates the arrays they
	/// index. Each hit rect is read after its inset is set. The earn rect is taken at rest, so
	/// clicks test against the resting position, not the bouncing one.
	/// </summary>
	public virtual void buildUI () {
		scaler = Screen.width/768.0f;
		rects = new Rect[3];
		buyRects = new Rect[6];
		storeItems = new string[6];
		storeNames = new string[6];
		homeButton.pixelInset = new Rect(32*scaler, Screen.height-(120*scaler), 256*scaler, 88*scaler);
		rects[0] = homeButton.GetScreenRect();
		coinBack.pixelInset = new Rect(Screen.width-(340*scaler), Screen.height-(116*scaler), 320*scaler, 86*scaler);
		// Placeholder, replaced by updateValues straight after this in Start.
		totalCoins.text = "00000000";
		totalCoins.fontSize = (int)(36*scaler);
		totalCoins.pixelOffset = new Vector2(Screen.width/2+(225*scaler), Screen.height-(80*scaler));
		var faderInset = fader.pixelInset;
		faderInset.width = Screen.width;
		faderInset.height = Screen.height;
		fader.pixelInset = faderInset;
		var faderColor = fader.color;
		faderColor.a = 0;
		fader.color = faderColor;
		shopBack.pixelInset = new Rect((Screen.width-(634*scaler))/2, (Screen.height-(720*scaler))/2, 634*scaler, 720*scaler);
		earnButton.pixelInset = new Rect((Screen.width/2)-(200*scaler), 80*scaler, 400*scaler, 93*scaler);
		earnY = earnButton.pixelInset.y;
		rects[1] = earnButton.GetScreenRect();
		restoreButton.pixelInset = new Rect(Screen.width-(200*scaler), 0*scaler, 200*scaler, 72*scaler);
		rects[2] = restoreButton.GetScreenRect();
	}
}
