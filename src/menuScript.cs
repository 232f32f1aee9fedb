/// <summary>
/// Runs the main menu scene. It also runs two sub-screens: one that cycles through "Boosts" items
/// and one that customises a character across several store categories. Start restores state from
/// the persisted "Persist" object and wires up the manager and dresser. It lays out the GUITextures
/// scaled to the screen width and then opens whichever screen menuMode names. Each frame, Update
/// animates the scene for the current menuMode and turns clicks into actions by hit-testing
/// rectangles cached at layout time. Purchases, ownership and equipping go through
/// storeHelperScript, and the balance and goods events from HHManager keep the coin label and
/// select button current.
/// </summary>
[System.Serializable]
public class menuScript : UnityEngine.MonoBehaviour
{
    [UnityEngine.Header("Game Objects - models")]
    public UnityEngine.GameObject level;
    public UnityEngine.GameObject track;
    public UnityEngine.GameObject model;
    public UnityEngine.GameObject playerSkin;
    public UnityEngine.GameObject camBack;
    public UnityEngine.GameObject[] boards;
    [UnityEngine.Header("GUI Texures")]
    public UnityEngine.GUITexture[] mainMenuButtons;
    public UnityEngine.GUITexture coinBack;
    public UnityEngine.GUITexture fader;
    public UnityEngine.GUITexture title;
    public UnityEngine.GUITexture[] arrows;
    public UnityEngine.GUITexture bubble;
    public UnityEngine.GUITexture[] customiseIcons;
    public UnityEngine.GUITexture message;
    public UnityEngine.GUITexture[] prompts;
    public UnityEngine.GUITexture homeButton;
    public UnityEngine.GUITexture selectButton;
    private bool showGetCoins;
    [UnityEngine.Header("Texures -images")]
    public UnityEngine.Texture2D[] faces;
    public UnityEngine.Texture2D[] bubbleTextures;
    public UnityEngine.Texture2D[] customiseTextures;
    public UnityEngine.Texture2D[] selectTextures;
    public UnityEngine.GUITexture getCoins;
    [UnityEngine.Header("Text")]
    public UnityEngine.GUIText best;
    public UnityEngine.GUIText coright;
    public UnityEngine.GUIText[] customiseText;
    [UnityEngine.Header("Materials")]
    public UnityEngine.Material faceMat;
    [UnityEngine.Header("Cameras")]
    public UnityEngine.GameObject gameCam;
    public UnityEngine.Camera customCam;
    public UnityEngine.Camera boardCam;
    public UnityEngine.GameObject[] camPos;
    public UnityEngine.GameObject[] customViews;
    [UnityEngine.Header("Audio")]
    public UnityEngine.AudioSource music;
    public UnityEngine.AudioClip[] sounds;
    // Locals
    private int camCtr;
    /// <summary>
    /// Screen width divided by 768, so every layout size is authored for a 768-pixel-wide screen;
    /// on a 1536-wide screen it is 2 and a 230-unit button becomes 460 pixels.
    /// </summary>
    private float scaler;
    /// <summary>
    /// Main menu hit areas from buildUI; slot 0 covers the whole screen, so any tap there starts
    /// the game unless a later slot also matches.
    /// </summary>
    private UnityEngine.Rect[] rects;
    /// <summary>
    /// Resting y of the title inset, the baseline the title bobs around in updateUI.
    /// </summary>
    private float logoY;
    /// <summary>
    /// Set by a tap on the main menu; while true, updateUI fades to black and then loads "game".
    /// </summary>
    private bool pressed;
    /// <summary>
    /// One of "main", "boost", "character" or "buy", or empty before showScreen runs; it chooses
    /// input handling, animation and which cameras and icons are shown.
    /// </summary>
    private string menuMode;

    private int totalCoins;
    private tools tools;
    private alerts alerts;
    private UnityEngine.GUITexture[] customIcons;
    private UnityEngine.Rect[] customRects;
    private UnityEngine.Rect[] customSelRects;
    /// <summary>
    /// Index of the customise icon and category currently being edited.
    /// </summary>
    private int customSelect;
    private int selectedItemCtr;
    private string customType;
    /// <summary>
    /// Amount taken off dynCoins on each updateCoins tick.
    /// </summary>
    private float coinStep;
    /// <summary>
    /// Part of a purchase price still to be counted down on the coin label.
    /// </summary>
    private int dynCoins;
    private string currentItem;
    private string currentCategory;
    private int currentBoard;
    private int boardCtr;
    /// <summary>
    /// Hit areas for the sub-screens: 0 home, 1 left arrow, 2 right arrow, 3 select/buy, 4 coin
    /// panel (opens the store).
    /// </summary>
    private UnityEngine.Rect[] uiRects;
    private dressScript dressScript;
    /// <summary>
    /// Scene object whose pose is the target that the custom and board cameras ease toward each
    /// frame.
    /// </summary>
    private UnityEngine.GameObject transformer;
    /// <summary>
    /// Per-category item index shown on the character screen, indexed like categories.
    /// </summary>
    private int[] customCounters;
    private UnityEngine.Rect[] buyRects;
    private HHManager manager;
    /// <summary>
    /// Category names from the store helper; their order matches the customise icons and
    /// customCounters.
    /// </summary>
    private UnityScript.Lang.Array categories;
    private persistScript persistScript;
    private storeHelperScript storeHelper;

    public menuScript()
    {
        // Empty means no screen was requested yet; showScreen then falls back to "main".
        menuMode = string.Empty;
        this.tools = (new tools());
        this.alerts = (new alerts());
    }

    public virtual void setupDelegates()
    {
        // Each handler subscribed here is removed again in removeDelegates, which OnDisable calls.
        HHManager.OnCoinBalanceChanged += this.onCoinBalanceChanged;
        HHManager.OnGoodBalanceChanged += this.onGoodBalanceChanged;
        HHManager.OnGoodEquipped += this.onGoodEquipped;
        HHManager.OnGoodUnequipped += this.onGoodUnequipped;
    }

    public virtual void removeDelegates()
    {
        HHManager.OnCoinBalanceChanged -= this.onCoinBalanceChanged;
        HHManager.OnGoodBalanceChanged -= this.onGoodBalanceChanged;
        HHManager.OnGoodEquipped -= this.onGoodEquipped;
        HHManager.OnGoodUnequipped -= this.onGoodUnequipped;
    }

    public virtual void onCoinBalanceChanged( int balance)
    {
        // The event's balance becomes the label value; during a purchase countdown updateCoins
        // also adds this figure to the remainder it shows.
        totalCoins = balance;
        updateValues();
    }

    public virtual void onGoodBalanceChanged( string itemId,  int balance)
    {
        UnityEngine.Debug.Log((("The good " + itemId) + " balance has changed: " + balance));
        // If the changed good is the one on screen, it is passed to DidSelectVirtualGood together
        // with its category.
        if( itemId == currentItem )
            storeHelperScript.DidSelectVirtualGood( currentCategory, currentItem );
        
        updateItemButton();
    }

    public virtual void onGoodEquipped( string itemId)
    {
        UnityEngine.Debug.Log(("This good was equipped: " + itemId));
        updateItemButton();
    }

    public virtual void onGoodUnequipped( string itemId)
    {
        UnityEngine.Debug.Log(("This good was unequipped: " + itemId));
        updateItemButton();
    }

    public virtual void OnEnable()
    {
        UnityEngine.MonoBehaviour.print("Menuscript onEnable");
        setupDelegates();
        // The alert view subscription is made half a second later in the coroutine, not at once.
        StartCoroutine(RegisterForAlertView());
    }

    public virtual void OnDisable()
    {
        removeDelegates();
        // Undoes the subscription from RegisterForAlertView; a delegate built from the same method
        // and target compares equal, so this removes it.
        KTAlertView.sharedInstance.AlertViewReturned -= (new KTAlertView.AlertViewDelegate(this.AlertViewDelegateJS));
    }

    public virtual System.Collections.IEnumerator RegisterForAlertView()
    {
        yield return new UnityEngine.WaitForSeconds(0.5f);
        // Same handler for every alert, so the tag passed along is what tells the manager which
        // alert closed.
        KTAlertView.sharedInstance.AlertViewReturned += (new KTAlertView.AlertViewDelegate(this.AlertViewDelegateJS));
        yield break;
    }

    // Delegate method for catching the Alert View Return value (1 delegate for all calling classes)
    public virtual void AlertViewDelegateJS( int tag,  int clickedIndex)
    {
        UnityEngine.MonoBehaviour.print((("CS Alertview tag= " + tag) + " clicked= ") + clickedIndex);
        // Forwards both the tag and the button index to the manager.
        manager.DidCloseAlert(tag, clickedIndex);
    }

    public virtual void ShowAlert( System.Collections.Hashtable hash)
    {
        UnityEngine.MonoBehaviour.print("MenuScript Forcing app update");
		string title = ((string) Boo.Lang.Runtime.RuntimeServices.Coerce(hash["title"], typeof(string)));
		string message = ((string) Boo.Lang.Runtime.RuntimeServices.Coerce(hash["message"], typeof(string)));
		string cancelButtonTitle = ((string) Boo.Lang.Runtime.RuntimeServices.Coerce(hash["cancelButtonTitle"], typeof(string)));
		string[] buttons = ((string[]) Boo.Lang.Runtime.RuntimeServices.Coerce(hash["buttons"], typeof(string[])));
		int tag = Boo.Lang.Runtime.RuntimeServices.UnboxInt32(hash["tag"]);
        KTAlertView.sharedInstance.ShowAlertViewCS(title, message, cancelButtonTitle, buttons, tag);
    }

    public virtual void OnApplicationPause( bool paused)
    {
        UnityEngine.MonoBehaviour.print(("OnApplicationPause " + paused));
        // On resume only (paused is false), the manager is told the main menu opened again, this
        // time not as the first launch.
        if( paused == false )
            this.didOpenMainMenu( false );
        
    }

    public virtual void Start()
    {
        UnityEngine.MonoBehaviour.print("Menuscript Start");
        // The order matters: dependencies set manager and menuMode, which the next call uses;
        // setInitialValues computes scaler before buildUI lays out with it; showScreen runs last
        // because the screens it opens need the rects, categories and counters built here.
        checkPlatform();
        checkDependencies();
        didOpenMainMenu( true );
        setInitialValues();
        buildUI();
        setValues();
        StartCoroutine(showScreen());
    }

    public virtual void setValues()
    {
        // This overwrites the 0 that buildUI writes to the coin label.
        totalCoins = storeHelperScript.GetCoinBalance();
        updateValues();
    }

    public virtual void earnMoreCoins()
    {
        this.manager.DidPressEarnCoinsButton();
    }

    public virtual void didOpenMainMenu( object isFirstLaunch)
    {
        // The argument arrives as object and is unboxed, so it has to be a boxed bool.
        this.manager.DidOpenMainMenu( Boo.Lang.Runtime.RuntimeServices.UnboxBoolean(isFirstLaunch) );
    }

    public virtual void DidOpenBoostsMenu()
    {
        this.manager.DidOpenBoostsMenu();
    }

    public virtual void DidOpenCharactersMenu()
    {
        this.manager.DidOpenCharactersMenu();
    }

    public virtual void purchaseItem()
    {
        // Three outcomes: an owned item is selected, an affordable one is bought, and otherwise
        // the manager is told and alert 0 is raised, whose OK button leads to the store in
        // alertboxOK.
        if( storeHelperScript.IsVirtualGoodOwned( currentItem ) )
        {
            storeHelperScript.DidSelectVirtualGood( currentCategory, currentItem );
        }
        else if( storeHelperScript.CanAffordVirtualGood( currentItem ) )
        {
            BuyCurrentVirtualGood();
        }
        else
        {
            this.manager.DidNotHaveSufficientCoins();
            alerts.showAlert("Buy more coins?", 0);
        }
        // The click sound plays in all three cases.
        this.gameObject.GetComponent<UnityEngine.AudioSource>().PlayOneShot(sounds[3]);
    }

    public virtual void BuyCurrentVirtualGood()
    {
        // The cost is read before BuyItem so the countdown in showCoinsSpent can use the price
        // paid.
        int cost = UnityScript.Lang.UnityBuiltins.parseInt(storeHelperScript.GetItemCost( currentItem ));
        storeHelperScript.BuyItem( currentItem );
        showCoinsSpent( cost );
    }

    public virtual void Update()
    {
        updateAlertBoxState();
        updateUI();
        decodeMenu();
    }

    public virtual void alertboxClose( int id)
    {
        UnityEngine.MonoBehaviour.print(("Alertbox close: " + id));
    }

    public virtual void alertboxOK( int id)
    {
        UnityEngine.MonoBehaviour.print(("Alertbox OK: " + id));
        // Alert 0 is the "Buy more coins?" prompt; before the store scene loads, the current
        // screen and counters are stored on persistScript so checkDependencies can reopen this
        // screen when the menu loads again.
        if( id == 0 )
        {
            persistScript.menuMode = menuMode;
            persistScript.selectedItemCtr = selectedItemCtr;
            persistScript.boardCtr = boardCtr;
            UnityEngine.Application.LoadLevel("store");
        }
    }

    /// <summary>
    /// Returns the last valid index, not the count: a category with 4 items gives 3, which the
    /// arrow handlers use as the wrap point.
    /// </summary>
    public virtual int categoryItemCount( string cat)
    {
        System.Collections.Generic.List<string> itemArray = storeHelperScript.GetItemIdsInCategory( cat );
        return (itemArray.Count - 1);
    }

    public virtual void updateValues()
    {
        this.customiseText[0].text = totalCoins.ToString();
    }

    public virtual void updateItemButton()
    {
        // Select button texture: index 2 when equipped, 0 when owned but not equipped, 1 when not
        // owned; the price label is shown only in the last case.
        bool owned = storeHelperScript.IsVirtualGoodOwned( currentItem );
        int cost = UnityScript.Lang.UnityBuiltins.parseInt(storeHelperScript.GetItemCost( currentItem ));
        this.customiseText[3].enabled = false;
        if( owned )
        {
            if( storeHelperScript.IsEquipped( currentItem ) )
                this.selectButton.texture = this.selectTextures[2];
            else
                this.selectButton.texture = this.selectTextures[0];
        }
        else
        {
            this.selectButton.texture = this.selectTextures[1];
            this.customiseText[3].text = cost.ToString();
            this.customiseText[3].enabled = true;
        }
    }

    public virtual int getSelectedIndex( string cat)
    {
        System.Collections.Generic.List<string> itemArray = storeHelperScript.GetItemIdsInCategory( cat );
        int i = 0;
		while ((i < itemArray.Count)) {
			if ((storeHelperScript.IsEquipped(itemArray[i]) == true)) {
				return i;
			}
			i = (i + 1);
		}
		return 0;
    }

    // ACTION METHODS
    public virtual void decodeMenu()
    {
        if( menuMode == "main" )
        {
            decodeMainMenu();
        }
        else if( menuMode == "boost" )
        {
            decodeBoostMenu();
        }
        else if( menuMode == "character" )
        {
            decodeCharacterMenu();
        }
    }

    public virtual void decodeMainMenu()
    {
        if( menuMode == "main" )
        {
			// Every slot is checked in turn, so a tap on a button sets pressed true in slot 0 and
			// then back to false in that button's slot; the button action wins.
			for (int i = 0; i < rects.Length; i++) {
				if ((rects[i].Contains(UnityEngine.Input.mousePosition) == true) && UnityEngine.Input.GetMouseButtonDown((0))) {
					if( i == 0 )
						pressed = true;
					else if( i == 1 )
					{
						pressed = false;
						// rects[1] is the right button, mainMenuButtons[1], placed at width minus
						// 270 units.
						StartCoroutine(openCharacterScreen());
					}
					else if( i == 2 )
					{
						pressed = false;
						// rects[2] is the left button, mainMenuButtons[0].
						openBoostScreen();
					}
					else if( i == 3 )
					{
						pressed = false;
						// rects[3] is the middle button, mainMenuButtons[2].
						earnMoreCoins();
					}
				}
			}
        }
    }

    public virtual void decodeBoostMenu()
    {
		for (int i = 0; i < uiRects.Length; i++) {
			if ((uiRects[i].Contains(UnityEngine.Input.mousePosition) == true) && UnityEngine.Input.GetMouseButtonDown((0))) {
				if( i == 0 )
				{
					// menuMode changes before showCustom(false), so the main menu buttons return
					// and the custom icons and camera stay off.
					menuMode = "main";
					showCustom( false );
					this.gameObject.GetComponent<UnityEngine.AudioSource>().PlayOneShot(sounds[2]);
					this.didOpenMainMenu( false );
				}
				else if( i == 1 )
				{
					UnityEngine.MonoBehaviour.print("left board button");
					// Stepping left from 0 wraps to the last board index; with 5 boosts, 0 goes to
					// 4.
					boardCtr--;
					if( boardCtr < 0 )
						boardCtr = categoryItemCount("Boosts");
					
					updateBoost( boardCtr );
					this.gameObject.GetComponent<UnityEngine.AudioSource>().PlayOneShot(sounds[1]);
				}
				else if( i == 2 )
				{
					UnityEngine.MonoBehaviour.print("right board button");
					boardCtr++;
					// Stepping right past the last index wraps to 0.
					if( boardCtr > categoryItemCount("Boosts") )
						boardCtr = 0;
					
					updateBoost( boardCtr );
					this.gameObject.GetComponent<UnityEngine.AudioSource>().PlayOneShot(sounds[1]);
				}
				else if( i == 3 )
				{
					purchaseItem();
				}
				else if( i == 4 )
				{
					// The coin panel opens the store scene directly, without saving state to
					// persistScript.
					UnityEngine.Application.LoadLevel("store");
				}
			}
		}
    }

    public virtual void decodeCharacterMenu()
    {
		for (int i = 0; i < uiRects.Length; i++) {
			if ((uiRects[i].Contains(UnityEngine.Input.mousePosition) == true) && UnityEngine.Input.GetMouseButtonDown((0))) {
				if( i == 0 )
				{
					menuMode = "main";
					showCustom( false );
					this.gameObject.GetComponent<UnityEngine.AudioSource>().PlayOneShot(sounds[2]);
					this.didOpenMainMenu( false );
				}
				else if( i == 1 )
				{
					// Same wraparound as the boost arrows, but applied to the counter of the
					// category selected by customSelect.
					customCounters[customSelect] = customCounters[customSelect] - 1;
					if( customCounters[customSelect] < 0 )
						customCounters[customSelect] = categoryItemCount(((string) categories[customSelect]));
					
					updateCustom( ((string) categories[customSelect]), customCounters[customSelect] );
					this.gameObject.GetComponent<UnityEngine.AudioSource>().PlayOneShot(sounds[2]);
				}
				else if( i == 2 )
				{
					customCounters[customSelect] = customCounters[customSelect] + 1;
					if( customCounters[customSelect] > categoryItemCount(((string) categories[customSelect]) ) )
						customCounters[customSelect] = 0;
					
					updateCustom( ((string) categories[customSelect]), customCounters[customSelect] );
					this.gameObject.GetComponent<UnityEngine.AudioSource>().PlayOneShot(sounds[2]);
				}
				else if( i == 3 )
				{
					purchaseItem();
				}
				else if( i == 4 )
				{
					UnityEngine.Application.LoadLevel("store");
				}
			}
		}
        // Icon clicks are handled after the arrow and button clicks on every character-screen
        // frame.
        decodeCustomiseMenu();
    }

    public virtual void decodeCustomiseMenu()
    {
		for (int i = 0; i < customRects.Length; i++) {
            if (customRects[i].Contains(UnityEngine.Input.mousePosition) == true && UnityEngine.Input.GetMouseButtonDown((0)))
            {
                // The camera goes back to view 0 first; setCustomCamera may then move it to view 1
                // or 2 for particular icons.
                setCustomView(0);
                setCustomCamera(i);

                // customType is only ever set to "texture" here, for icons above index 3; it is
                // not reset for lower icons.
                if (i > 3)
                    customType = "texture";

                customSelect = i;
                this.gameObject.GetComponent<UnityEngine.AudioSource>().PlayOneShot(sounds[0]);
                highlightSelectedIcon(i);
                showSelectedItem();

                UnityEngine.MonoBehaviour.print("custom button " + categories[i]);

                // Runs after showSelectedItem, so it ends up holding the icon index, which
                // alertboxOK saves to persistScript.
                selectedItemCtr = i;
            }
        }
    }

    public virtual void setCustomCamera( int opt)
    {
        // Icons 1 and 2 use view 1, icon 3 uses view 2; any other value leaves the view unchanged.
        if( opt == 1 || opt == 2 )
            setCustomView( 1 );
        
        if( opt == 3 )
            setCustomView( 2 );
        
    }

    public virtual System.Collections.IEnumerator openCharacterScreen()
    {
        // menuMode is set before showCustom so the icons and custom camera are turned on.
        menuMode = "character";
        showCustom( true );
        customSelect = 0;
        highlightSelectedIcon( customSelect );
        showSelectedItem();
        showCustomHank();
        // The camera is placed now and again after 0.5 seconds; the sound plays at 0.35 seconds.
        Invoke("showCustomHank", 0.5f);
        yield return new UnityEngine.WaitForSeconds(0.35f);
        this.gameObject.GetComponent<UnityEngine.AudioSource>().PlayOneShot(sounds[5]);
    }

    public virtual void openBoostScreen()
    {
        menuMode = "boost";
        currentCategory = "Boost";
        showCustom(true);
        // Starts on the equipped boost, or on 0 if none is equipped.
        boardCtr = getSelectedIndex("Boosts");
        updateBoost(boardCtr);
        this.gameObject.GetComponent<UnityEngine.AudioSource>().PlayOneShot(sounds[2]);
    }

    public virtual void updateBoost( int id)
    {
        System.Collections.Generic.List<string> boardarray = storeHelperScript.GetItemIdsInCategory("Boosts");
        // The target keeps the board camera's current position except for x, which is 2 units per
        // index: boost 3 gives x = 6. updateUI then eases the camera toward it.
        this.transformer.transform.position = this.boardCam.transform.position;
        UnityEngine.Vector3 tPos = this.transformer.transform.position;
        tPos.x = id * 2;
        this.transformer.transform.position = tPos;
        // id must be a valid index into the category list; the arrow handlers keep it between 0
        // and categoryItemCount.
        this.customiseText[1].text = storeHelperScript.GetItemName(boardarray[id]);
        this.customiseText[2].text = storeHelperScript.GetItemDescription(boardarray[id]);
        currentItem = boardarray[id];
        currentCategory = "Boosts";
        updateItemButton();
        // Last so the bubble is decided for the newly shown item.
        showSpecials(boardarray[id]);
    }
    #region clear custom
    public virtual void clearCustom()
    {
        // Icons are stacked downward from 250 units below the top, 92 units apart: with scaler 1
        // and a 1024-high screen, they sit at y 774, 682, 590 and so on. Each screen rect is
        // cached so decodeCustomiseMenu can hit-test it.
        customRects = new UnityEngine.Rect[customiseIcons.Length + 1];
        float y = UnityEngine.Screen.height - (250 * scaler);
        float x = 36 * scaler;
        for (int i = 0; i < customiseIcons.Length; i++)
        {
            UnityEngine.Rect pixelInset = customiseIcons[i].pixelInset;
            pixelInset.width = 280 * scaler;
            pixelInset.height = 92 * scaler;
            pixelInset.x = x;
            pixelInset.y = y;
            customiseIcons[i].pixelInset = pixelInset;
            y -= 92 * scaler;
            customRects[i] = customiseIcons[i].GetScreenRect();
        }
    }
    #endregion
    public virtual void updateCustom(string category,  int id)
    {
        System.Collections.Generic.List<string> itemArray = storeHelperScript.GetItemIdsInCategory(category);
        customiseText[1].text = storeHelperScript.GetItemName(itemArray[id]);
        customiseText[2].text = storeHelperScript.GetItemDescription(itemArray[id]);
        // The dresser applies the item to the model so the player can preview it before buying.
        this.dressScript.updateCustomList(category, itemArray[id]);
        currentItem = itemArray[id];
        currentCategory = category;
        updateItemButton();
    }

    public virtual void showCustom( bool opt)
    {
        coinBack.enabled = opt;
        homeButton.enabled = opt;
        selectButton.enabled = opt;
        best.enabled = !opt;
        bubble.enabled = false;
        // Hide main menu buttons
        foreach (UnityEngine.GUITexture b in mainMenuButtons)
            b.enabled = !opt;
        // Show customisation text
        foreach (UnityEngine.GUIText t in customiseText)
            t.enabled = opt;
        // Show custom icons
        if (menuMode != "character")
            opt = false;

        customCam.enabled = opt;
        foreach (UnityEngine.GUITexture icon in customiseIcons)
            icon.enabled = opt;
    }

    public virtual void highlightSelectedIcon( int opt)
    {
        for( int ctr = 0; ctr < customiseIcons.Length; ctr++ )
            customiseIcons[ctr].texture = customiseTextures[ctr];
        
        customiseIcons[opt].texture = customiseTextures[opt + customiseIcons.Length];
    }

    public virtual void showSelectedItem()
    {
        // The equipped item becomes this category's counter, so the character screen always opens
        // a category on what is worn.
        selectedItemCtr = getSelectedIndex(((string) categories[customSelect]));
        customCounters[customSelect] = selectedItemCtr;
        updateCustom(((string) categories[customSelect]), customCounters[customSelect]);
    }

    public virtual void showCustomHank()
    {
        setCustomView(0);
        setCustomCamera(customSelect);
    }

    public virtual void setCustomView( int opt)
    {
        transformer.transform.position = customViews[opt].transform.position;
        transformer.transform.rotation = customViews[opt].transform.rotation;
    }

    public virtual void showSpecials( string opt)
    {
        bubble.enabled = false;
        if( opt == "equippable_good_boost_hoverboard_E" )
        {
            bubble.texture = bubbleTextures[1];
            bubble.enabled = true;
        }
        else if( opt == "equippable_good_boost_hoverboard_D" )
        {
            bubble.texture = bubbleTextures[0];
            bubble.enabled = true;
        }
    }

    public virtual void setCamPos()
    {
        gameCam.transform.position = camPos[camCtr].transform.position;
        gameCam.transform.rotation = camPos[camCtr].transform.rotation;
        camCtr++;
        // Wraps so the next call starts again at camPos[0]; setInitialValues calls it once, using
        // camPos[0].
        if( camCtr == camPos.Length )
            camCtr = 0;
        
    }

    public virtual void hideScape()
    {
        UnityEngine.Vector3 pos = level.transform.position;
        pos.y = -50;
        level.transform.position = UnityEngine.Vector3.Lerp(level.transform.position, pos, (5 * UnityEngine.Time.deltaTime));
        pos = camBack.transform.position;
        pos.y = 115;
        camBack.transform.position = UnityEngine.Vector3.Lerp(camBack.transform.position, pos, (5 * UnityEngine.Time.deltaTime));
        {
            UnityEngine.Vector3 scale = camBack.transform.localScale;
            scale.y = 180;
            camBack.transform.localScale = scale;
        }
    }

    public virtual void showScape()
    {
        UnityEngine.Vector3 pos = level.transform.position;
        pos.y = 0;
        level.transform.position = UnityEngine.Vector3.Lerp(level.transform.position, pos, (5 * UnityEngine.Time.deltaTime));
        pos = camBack.transform.position;
        pos.y = 133;
        camBack.transform.position = UnityEngine.Vector3.Lerp(camBack.transform.position, pos, (5 * UnityEngine.Time.deltaTime));
        {
            UnityEngine.Vector3 scale = camBack.transform.localScale;
            scale.y = 170;
            camBack.transform.localScale = scale;
        }
    }

    public virtual void blink()
    {
        faceMat.mainTexture = faces[1];
        Invoke("openEyes", 0.2f);
        Invoke("blink", UnityEngine.Random.Range(1, 4));
    }

    public virtual void openEyes()
    {
        faceMat.mainTexture = faces[0];
    }

	public virtual void updateUI()
	{
		if (menuMode != "main")
		{
			UnityEngine.Vector3 pos = model.transform.position;
			pos.y = 112.85f;
			model.transform.position = pos;
			hideScape();
			title.enabled = false;
		}
		else
		{
			UnityEngine.Vector3 pos = model.transform.position;
			pos.y = 0;
			model.transform.position = pos;
			showScape();
			float move = 9;
			title.enabled = true;
			UnityEngine.Rect pixelInset = title.pixelInset;
			// The title bobs up to 9 pixels around logoY; at 6.5 radians per second a full swing
			// takes about 0.97 seconds.
			pixelInset.y = logoY + (UnityEngine.Mathf.Sin(UnityEngine.Time.time * 6.5f) * move);
			title.pixelInset = pixelInset;
		}
		if (menuMode == "main" || menuMode == "buy")
		{
			// Arrows and the board camera are hidden on the main and buy screens, shown in the
			// sub-screens.
			boardCam.enabled = false;
			arrows[0].enabled = false;
			arrows[1].enabled = false;
		}
		else
		{
			arrows[0].enabled = true;
			arrows[1].enabled = true;
		}
		if (menuMode == "character")
		{
			customCam.transform.position = UnityEngine.Vector3.Lerp(customCam.transform.position, transformer.transform.position, (10 * UnityEngine.Time.deltaTime));
			customCam.transform.rotation = UnityEngine.Quaternion.Lerp(customCam.transform.rotation, transformer.transform.rotation, (10 * UnityEngine.Time.smoothDeltaTime));
		}
		if (menuMode == "boost")
			boardCam.transform.position = UnityEngine.Vector3.Lerp(boardCam.transform.position, transformer.transform.position, (10 * UnityEngine.Time.deltaTime));
		
		// The level spins slowly, 2 degrees per second about x, on every screen.
		level.transform.Rotate((2 * UnityEngine.Time.deltaTime), 0f, 0f);
		if (pressed)
		{
			UnityEngine.Color color = fader.color;
			// Alpha rises 0.4 per second, so the fade from clear takes about 2.5 seconds before
			// "game" loads; the global volume falls at the same rate.
			color.a = fader.color.a + (0.4f * UnityEngine.Time.deltaTime);
			fader.color = color;
			UnityEngine.AudioListener.volume -= (0.4f * UnityEngine.Time.deltaTime);
			if (fader.color.a > 1)
				UnityEngine.Application.LoadLevel("game");
			
		}
		else if (fader.color.a > 0)
		{
			// When not pressed, a leftover fade, such as one kept over from scene start, clears at
			// the same rate.
			UnityEngine.Color color = fader.color;
			color.a = fader.color.a - (0.4f * UnityEngine.Time.deltaTime);
			fader.color = color;
		}
		UnityEngine.Quaternion rotation = model.transform.rotation;
		// This writes the quaternion's raw y component, not an Euler angle.
		rotation.y = 0;
		model.transform.rotation = rotation;
	}

    public virtual void showCoinsSpent( int tot)
    {
        dynCoins = tot;
        // The spent amount is counted down in about 10 ticks of 0.1 seconds. For 120 the step is
        // 12, showing the balance plus 108, 96, ... until the remainder reaches 0. The step is at
        // least 1, so a price under 6 still counts down.
        coinStep = UnityEngine.Mathf.Max(1, UnityEngine.Mathf.Round((tot / 10f)));
        UnityEngine.MonoBehaviour.print(((tot + "  ") + coinStep));
        InvokeRepeating("updateCoins", 0.1f, 0.1f);
    }

    public virtual void updateCoins()
    {
        // The label is 46 × scaler while counting and returns to 40 × scaler when done;
        // CancelInvoke stops the repeat started in showCoinsSpent.
        this.customiseText[0].fontSize = ((int)(40 * scaler));
        if( dynCoins <= 0 )
        {
            this.customiseText[0].text = totalCoins.ToString();
            this.customiseText[0].fontSize = ((int)(40 * scaler));
            CancelInvoke("updateCoins");
        }
        else
        {
            dynCoins = (int)(dynCoins - coinStep);
            this.customiseText[0].fontSize = ((int)(46 * scaler));
            // Shows the balance plus the part not yet counted down, so once totalCoins holds the
            // new balance the figure falls toward it.
            this.customiseText[0].text = (totalCoins + dynCoins).ToString();
            this.gameObject.GetComponent<UnityEngine.AudioSource>().PlayOneShot(sounds[6]);
        }
    }

    public virtual void updateAlertBoxState()
    {
        // While an alert is open, the current screen's 3D camera is turned off and the alert's
        // state is updated; once it closes, the camera comes back.
        if( alerts.alertboxOpen )
        {
            if( menuMode == "character" )
                customCam.enabled = false;
            
            if( menuMode == "boost" )
                boardCam.enabled = false;
            
        }
        else
        {
            if( menuMode == "character" )
                customCam.enabled = true;
            
            if( menuMode == "boost" )
                boardCam.enabled = true;
            
        }
        if( alerts.alertboxOpen )
            alerts.updateState( this.gameObject );
        
    }

    public virtual System.Collections.IEnumerator showScreen()
    {
        if( menuMode == "buy" )
        {
            UnityEngine.Application.LoadLevel("store");
        }
        else if( menuMode == "boost" )
        {
            openBoostScreen();
        }
        else if( menuMode == "character" )
        {
            // The short wait delays the character screen until after the first frame.
            yield return new UnityEngine.WaitForSeconds(0.2f);
            StartCoroutine(openCharacterScreen());
        }
        else
        {
            menuMode = "main";
        }
    }

    public virtual void setInitialValues()
    {
        UnityEngine.Time.timeScale = 1;
        transformer = UnityEngine.GameObject.Find("transformer");
        scaler = UnityEngine.Screen.width / 768f;
        categories = storeHelperScript.GetCategoryNames();
        // One counter per category, all starting at 0.
        customCounters = ((int[]) new UnityScript.Lang.Array(categories.length).ToBuiltin(typeof(int)));
        setCamPos();
        clearCustom();
        UnityEngine.GameObject[] fs = UnityEngine.GameObject.FindGameObjectsWithTag("lamp flare");
        foreach (UnityEngine.GameObject f in fs)
            f.GetComponent<UnityEngine.LensFlare>().enabled = false;
        boardCam.enabled = false;
        // The face material is replaced by the third material on the player skin renderer, which
        // blink and openEyes then swap textures on.
        faceMat = playerSkin.GetComponent<UnityEngine.Renderer>().materials[2];
        showCustom( false );
        // Blinking starts after 3 seconds and then keeps scheduling itself.
        Invoke("blink", 3);
    }
    #region check things
    public virtual void checkPlatform()
    {
        UnityEngine.QualitySettings.antiAliasing = 4;
    }

    public virtual void checkDependencies()
    {
        UnityEngine.GameObject persistObj = UnityEngine.GameObject.Find("Persist");
        // A "Persist" object with persistScript must be in the scene; it carries menuMode and
        // counters between scene loads.
        persistScript = persistObj.GetComponent<persistScript>();
        if( persistScript.menuMode != string.Empty )
        {
            menuMode = persistScript.menuMode;
            // The requested mode is cleared after it is read, so a later menu load falls back to
            // main unless something sets it again.
            persistScript.menuMode = string.Empty;
        }
        customSelect = persistScript.customSelect;
        selectedItemCtr = persistScript.selectedItemCtr;
        boardCtr = persistScript.boardCtr;
        persistScript.gameScene = "menu";
        UnityEngine.GameObject managerObject = UnityEngine.GameObject.Find("ManagerObject");
        if( managerObject == null )
        {
			UnityEngine.MonoBehaviour.print ("ManagerObject not found, play the game from startup scene.");
			// When the menu is started without the startup scene, manager stays null; calls that
			// go through manager need it set.
			manager = null;
        }
        else
        {
            manager = managerObject.GetComponent<HHManager>();

            storeHelper = this.gameObject.GetComponent<storeHelperScript>();
        }
        UnityEngine.GameObject equipper = UnityEngine.GameObject.Find("Equipper");
        dressScript = equipper.GetComponent<dressScript>();
        // When persistScript.videoGrab is true, the music source is disabled.
        if (persistScript.videoGrab)
            music.enabled = false;
        
    }
    #endregion

    public virtual void buildUI()
    {
		int i = (0);
		// Only the first three main menu buttons are sized, 230 by 180 units, at 110 units above
		// the bottom.
		while ((i < 3)) {
			UnityEngine.Rect pixelInset = mainMenuButtons[i].pixelInset;
			pixelInset.width = 230 * scaler;
			pixelInset.height = 180 * scaler;
			pixelInset.y = 110 * scaler;
			mainMenuButtons[i].pixelInset = pixelInset;
			i = (i + 1);
		}
		UnityEngine.Rect leftButtonInset = mainMenuButtons[0].pixelInset;
		leftButtonInset.x = 16 * scaler;
		mainMenuButtons[0].pixelInset = leftButtonInset;
		UnityEngine.Rect rightButtonInset = mainMenuButtons[1].pixelInset;
		rightButtonInset.x = UnityEngine.Screen.width - (270 * scaler);
		mainMenuButtons[1].pixelInset = rightButtonInset;
		UnityEngine.Rect middleButtonInset = mainMenuButtons[2].pixelInset;
		middleButtonInset.x = (UnityEngine.Screen.width / 2) - (128 * scaler);
		mainMenuButtons[2].pixelInset = middleButtonInset;
		// Slots 0 to 4 here must match the index checks in decodeBoostMenu and
		// decodeCharacterMenu.
		uiRects = new UnityEngine.Rect[5];
		UnityEngine.Rect homeInset = homeButton.pixelInset;
		homeInset.width = 256 * scaler;
		homeInset.height = 88 * scaler;
		homeInset.x = 32 * scaler;
		homeInset.y = UnityEngine.Screen.height - (120 * scaler);
		homeButton.pixelInset = homeInset;
		// Screen rects are taken right after each inset is set; moving a button later without
		// updating its rect leaves the old hit area.
		uiRects[0] = homeButton.GetScreenRect();
		UnityEngine.Rect leftArrowInset = arrows[0].pixelInset;
		leftArrowInset.width = 115 * scaler;
		leftArrowInset.height = 200 * scaler;
		leftArrowInset.x = 16 * scaler;
		leftArrowInset.y = 20 * scaler;
		arrows[0].pixelInset = leftArrowInset;
		uiRects[1] = arrows[0].GetScreenRect();
		UnityEngine.Rect rightArrowInset = arrows[1].pixelInset;
		rightArrowInset.width = 115 * scaler;
		rightArrowInset.height = 200 * scaler;
		rightArrowInset.x = UnityEngine.Screen.width - (120 * scaler);
		rightArrowInset.y = 20 * scaler;
		arrows[1].pixelInset = rightArrowInset;
		uiRects[2] = arrows[1].GetScreenRect();
		UnityEngine.Rect selectInset = selectButton.pixelInset;
		selectInset.width = 320 * scaler;
		selectInset.height = 88 * scaler;
		selectInset.x = (UnityEngine.Screen.width / 2) - (160 * scaler);
		selectInset.y = 30 * scaler;
		selectButton.pixelInset = selectInset;
		uiRects[3] = selectButton.GetScreenRect();
		UnityEngine.Rect coinInset = coinBack.pixelInset;
		coinInset.width = 320 * scaler;
		coinInset.height = 86 * scaler;
		coinInset.x = UnityEngine.Screen.width - (340 * scaler);
		coinInset.y = UnityEngine.Screen.height - (116 * scaler);
		coinBack.pixelInset = coinInset;
		// The coin panel starts hidden; showCustom turns it on for the sub-screens.
		coinBack.enabled = false;
		uiRects[4] = coinBack.GetScreenRect();
		UnityEngine.Vector2 bestOffset = best.pixelOffset;
		bestOffset.y = UnityEngine.Screen.height - (434 * scaler);
		bestOffset.x = UnityEngine.Screen.width / 2;
		best.pixelOffset = bestOffset;
		best.text = "Tap to Play";
		best.fontSize = ((int)(48 * scaler));
		UnityEngine.Rect titleInset = title.pixelInset;
		titleInset.width = 620 * scaler;
		titleInset.height = 220 * scaler;
		titleInset.x = (UnityEngine.Screen.width / 2) - (310 * scaler);
		titleInset.y = UnityEngine.Screen.height - (320 * scaler);
		title.pixelInset = titleInset;
		// Captured after placement so the bob in updateUI centres on this y.
		logoY = title.pixelInset.y;
		UnityEngine.Vector2 corightOffset = coright.pixelOffset;
		corightOffset.y = 32 * scaler;
		corightOffset.x = UnityEngine.Screen.width / 2;
		coright.pixelOffset = corightOffset;
		coright.fontSize = ((int)(22 * scaler));
		// totalCoins is still 0 here; setValues fills in the real balance next.
		customiseText[0].text = totalCoins.ToString();
		customiseText[0].fontSize = ((int)(36 * scaler));
		UnityEngine.Vector2 coinsOffset = customiseText[0].pixelOffset;
		coinsOffset.x = (UnityEngine.Screen.width / 2) + (210 * scaler);
		coinsOffset.y = UnityEngine.Screen.height - (78 * scaler);
		customiseText[0].pixelOffset = coinsOffset;
		customiseText[1].text = string.Empty;
		customiseText[1].fontSize = ((int)(50 * scaler));
		UnityEngine.Vector2 nameOffset = customiseText[1].pixelOffset;
		nameOffset.x = UnityEngine.Screen.width / 2;
		nameOffset.y = 210 * scaler;
		customiseText[1].pixelOffset = nameOffset;
		customiseText[2].text = string.Empty;
		customiseText[2].fontSize = ((int)(32 * scaler));
		UnityEngine.Vector2 descriptionOffset = customiseText[2].pixelOffset;
		descriptionOffset.x = UnityEngine.Screen.width / 2;
		descriptionOffset.y = 160 * scaler;
		customiseText[2].pixelOffset = descriptionOffset;
		customiseText[3].text = string.Empty;
		customiseText[3].fontSize = ((int)(40 * scaler));
		UnityEngine.Vector2 priceOffset = customiseText[3].pixelOffset;
		priceOffset.x = (UnityEngine.Screen.width / 2) + (15 * scaler);
		priceOffset.y = 90 * scaler;
		customiseText[3].pixelOffset = priceOffset;
		rects = new UnityEngine.Rect[5];
		// Slot 0 spans the whole screen, making any tap on the main menu start the game.
		rects[0] = new UnityEngine.Rect(0f, 0f, UnityEngine.Screen.width, UnityEngine.Screen.height);
		rects[1] = mainMenuButtons[1].GetScreenRect();
		rects[2] = mainMenuButtons[0].GetScreenRect();
		rects[3] = mainMenuButtons[2].GetScreenRect();
		UnityEngine.Rect bubbleInset = bubble.pixelInset;
		bubbleInset.width = 256 * scaler;
		bubbleInset.height = 256 * scaler;
		bubbleInset.x = 64 * scaler;
		bubbleInset.y = UnityEngine.Screen.height - (450 * scaler);
		bubble.pixelInset = bubbleInset;
		bubble.enabled = false;
		UnityEngine.Rect faderInset = fader.pixelInset;
		// The fader covers the whole screen so its alpha darkens everything behind it.
		faderInset.width = UnityEngine.Screen.width;
		faderInset.height = UnityEngine.Screen.height;
		fader.pixelInset = faderInset;
	}
    public virtual void Main()
    {
    }

}
