/*
 * Dresses the character model in the outfit held in viewList, a map from category name to item id.
 * Start seeds viewList with defaults. After each store state sync, updateViewList copies every
 * category's selected item from the store into it. updateCustomList changes a single category.
 * Each path ends in showCustomise, which destroys the old attachments, finds the skin for the
 * current scene and calls updateCustomise. updateCustomise loads hat, glasses, headphone and
 * backpack prefabs onto bones and recolors the tops, bottoms and shoes materials.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

[System.Serializable]
public class dressScript : MonoBehaviour {

	[HideInInspector]
	public float ang;
	/// <summary>
	/// References to the attachments made by the last updateCustomise call; removeOld destroys them
	/// before the next ones are made.
	/// </summary>
	private GameObject Hats;
	private GameObject Headphones;
	private GameObject Glasses;
	private GameObject Backpacks;
    /// <summary>
    /// Item id to show for each category, keyed by the category strings below.
    /// </summary>
    private Dictionary<string,string> viewList;
	/// <summary>
	/// Filled by updateCustomise: shoes at 0, tops at 1, bottoms at 2; setCol recolors by these
	/// indices.
	/// </summary>
	private Material[] mats;
	private tools tools = new tools();
	private storeHelperScript storeHelper;
	private persistScript persistScript;
	private GameObject playerSkin;
	private string HATS = "Hats";
	private string GLASSES = "Glasses";
    private string HEADPHONES = "Headphones";
    private string BACKPACKS = "Backpacks";
	private string TOPS = "Tops";
	private string BOTTOMS = "Bottoms";
	private string SHOES = "Shoes";
    private string BOOSTS = "Boosts";
	[HideInInspector]
	public bool gameOver;

	/// <summary>
	/// Paired with removeDelegates through OnEnable and OnDisable, so a disabled object gets no
	/// sync callbacks.
	/// </summary>
	public virtual void setupDelegates() {
        print("SETTIGN UP dRESSSCRIPT DELEGATES");
       HHManager.OnStateSyncFinished += onStateSyncFinished;

	}
	public virtual void removeDelegates() {
		HHManager.OnStateSyncFinished -= onStateSyncFinished;
	}

    public virtual void onStateSyncFinished() {
        Debug.Log("STATE SYNC FINISHED - DRESSSCRIPT");
        updateViewList();
        

    }

	
	public virtual void OnEnable() {
		
		setupDelegates();
		
	}
	public virtual void OnDisable() {
		
		removeDelegates();
		

	}

    /// <summary>
    /// Builds a new dictionary on each call, so callers may change it freely; Boosts has no entry.
    /// </summary>
    public virtual Dictionary<string,string> defaultEquippedGoods ()
    {
        Dictionary<string, string> defaultItems = new Dictionary<string, string>();
        defaultItems[HATS] = "equippable_good_hats_no_hat";
        defaultItems[GLASSES] = "equippable_good_glasses_no_glasses";
        defaultItems[HEADPHONES] = "equippable_good_headphones_black";
        defaultItems[BACKPACKS] = "equippable_good_backpacks_no_backpack";
        defaultItems[TOPS] = "equippable_good_tops_hoodie_green";
        defaultItems[BOTTOMS] = "equippable_good_bottoms_jeans_blue";
        defaultItems[SHOES] = "equippable_good_shoes_white";
       
        return defaultItems;
    }

	
    void updateViewList()
    {
            Dictionary<string,string> defaultItems = defaultEquippedGoods();

            // The loop resolves each equipped id, falling back to the default, and keeps it in
            // viewList, so showing the hats afterwards uses the equipped outfit.
            foreach (string category in storeHelperScript.GetCategoryNames())
            {
                // Boosts has no default and nothing to draw, so it never reaches viewList.
                if (category == BOOSTS) continue;
                string itemId = (string)storeHelperScript.GetSelectedVirtualGoodItemIdInCategory(category);
                print("CATEGORY: " + category + " ItemID: " + itemId);
                // A category with no selected item takes its default, e.g. Shoes becomes
                // equippable_good_shoes_white.
                if (itemId == null)
                    itemId = defaultItems[category];
                viewList[category] = itemId;
            }
                
        // Passing Hats takes hats from viewList, while every other category takes the store's
        // equipped item when one exists.
        StartCoroutine(showCustomise("Hats"));

    }
	void Start( ) {
        viewList = defaultEquippedGoods();
		GameObject persistG = GameObject.Find("Persist");
		if(persistG!=null) {
			persistScript = persistG.GetComponent<persistScript>();
		}
        // The object survives scene loads, so the same viewList serves the menu and game scenes.
        DontDestroyOnLoad(transform.gameObject);
	}

    /// <summary>
    /// Each attachment is destroyed only while an object with its assigned name exists; the
    /// backpack is named Backpack in updateCustomise.
    /// </summary>
    public virtual void removeOld() {

        if (GameObject.Find("Hats") != null)
            Destroy(Hats);

        if (GameObject.Find("Headphones") != null)
            Destroy(Headphones);

        if (GameObject.Find("Glasses") != null)
            Destroy(Glasses);

        if (GameObject.Find("Backpack") != null)
            Destroy(Backpacks);

    }

	/// <summary>
	/// Only the changed category is previewed from viewList; the others keep showing their equipped
	/// items.
	/// </summary>
	public virtual void updateCustomList(string category, string item) {
		viewList[category] = item;
		StartCoroutine(showCustomise(category));
	}
	public virtual string selectedItemId(string categoryName) {
	
		return viewList[categoryName];
		
	}
	/// <summary>
	/// For a category other than the selected one, returns the first item in it that the store
	/// reports equipped; otherwise, or when none is equipped, returns the viewList entry. E.g. with
	/// Tops selected, Tops comes from viewList and Hats from the store.
	/// </summary>
	public virtual string getEquippedItem(string category, string selectedCategory ) {
        List<string> itemList = storeHelperScript.GetItemIdsInCategory(category);
        
        if (category != selectedCategory)
        {
            for (int i = 0; i < itemList.Count; i++)
            {
                if (storeHelperScript.IsEquipped(itemList[i]))
                    return itemList[i];
            }
        }

		return selectedItemId(category);

	}

    public virtual System.Collections.IEnumerator showCustomise (string selectedCategory)
    {

        removeOld();
		// The menu shows the character at angle 0 and resets the idle animation to its first
		// frame; other scenes use the board character at -180.
		if(persistScript.gameScene =="menu") {
			ang = 0.0f;
			playerSkin = GameObject.Find("/boy/char:Layer1");
			playerSkin.transform.parent.GetComponent<Animation>().Play("idle");
			playerSkin.transform.parent.gameObject.GetComponent<Animation>()["idle"].time = 0.0f;
			// Waits for the frame to end so the reset pose is applied before attachments are
			// placed on its bones.
			yield return new WaitForEndOfFrame();
			updateCustomise(selectedCategory, ang);
		}
		else {
			ang = -180.0f;
			playerSkin = GameObject.Find("/board/boy/char:Layer1");
			updateCustomise(selectedCategory, ang);
		}
		print("found playerSkin " + playerSkin);
	

    }

	public virtual void updateCustomise(string selectedCategory, float ang) {

		// make array containing material from playerSkin
		mats = new Material[3];
		// Renderer material slots 0, 3 and 4 are taken.
		mats[0] = playerSkin.GetComponent<Renderer>().materials[0];
		mats[1] = playerSkin.GetComponent<Renderer>().materials[3]; //t-shirt		
		mats[2] = playerSkin.GetComponent<Renderer>().materials[4];
		

		string selectedHats = getEquippedItem("Hats", selectedCategory);
		string selectedGlasses = getEquippedItem("Glasses", selectedCategory);
		string selectedHeadphones = getEquippedItem("Headphones", selectedCategory);
        string selectedBackpacks = getEquippedItem("Backpacks", selectedCategory);
		string selectedTops = getEquippedItem("Tops", selectedCategory);
		string selectedBottoms = getEquippedItem("Bottoms", selectedCategory);
		string selectedShoes = getEquippedItem("Shoes", selectedCategory);

		
		// Prefabs load from Resources by category folder and item id, e.g.
		// Hats/equippable_good_hats_no_hat.
		Hats = Instantiate(Resources.Load("Hats/"+selectedHats, typeof(GameObject))) as GameObject;
		Hats.name = "Hats";
		
		Glasses = Instantiate(Resources.Load("Glasses/"+selectedGlasses, typeof(GameObject))) as GameObject;
		Glasses.name = "Glasses";

		Headphones = Instantiate(Resources.Load("Headphones/"+selectedHeadphones, typeof(GameObject))) as GameObject;
		Headphones.name = "Headphones";


        Component[] children = playerSkin.GetComponentsInChildren(typeof(Transform));
		
		foreach( Transform c in children ) {
			// At the head bone, each attachment is moved to the bone, offset in its own local
			// axes, given ang as its rotation's y component and parented to the bone so it follows
			// the animation.
			if(c.name == "head") {

                if (selectedHats != string.Empty)
                {
					Hats.transform.position = c.position;
                    Hats.transform.Translate(0,0.12f,-0.025f);                    
					Quaternion temp = Hats.transform.rotation;
					temp.y = ang;
					Hats.transform.rotation = temp;
					Hats.transform.parent = c;
				}

                if (selectedHeadphones != string.Empty)
                {
					Headphones.transform.position = c.position;
                    Headphones.transform.Translate(0,0.14f,0);
					Quaternion temp = Headphones.transform.rotation;
					temp.y = ang;
					Headphones.transform.rotation = temp;
					Headphones.transform.parent = c;
				}
                
                if (selectedGlasses != string.Empty)
                {
					Glasses.transform.position = c.position;
                    Glasses.transform.Translate(0,0.12f,0.02f);
					// The menu pose (ang 0) and the game-over view each add their own extra offset
					// to the glasses.
					if(ang == 0) Glasses.transform.Translate(0,-0.01f,-0.058f);
					if(gameOver)Glasses.transform.Translate(0,-0.01f,0.01f);
					Quaternion temp = Glasses.transform.rotation;
					temp.y = ang;
					Glasses.transform.rotation = temp;
					Glasses.transform.parent = c;
				}


			}
		}



		Backpacks = Instantiate(Resources.Load("Backpacks/"+selectedBackpacks, typeof(GameObject))) as GameObject;
		Backpacks.name = "Backpack";


		children = playerSkin.GetComponentsInChildren(typeof(Transform));
		foreach( Transform c in children )
			
		{
            // The bone name has two spaces and must match exactly.
            if (c.name == "Bone  4" && selectedBackpacks != string.Empty)
            {
				
				Backpacks.transform.position = c.position;
                Backpacks.transform.Translate(0, 0.12f, 0);
				Quaternion temp = Backpacks.transform.rotation;
				temp.y = ang;
				Backpacks.transform.rotation = temp;
				Backpacks.transform.parent = c;
			}
			
		}
		
		// The color comes from the last part of the item id and is applied to tops at 1, bottoms
		// at 2 and shoes at 0.
		string colTops = getColor(selectedTops);
		setCol (1, colTops);
		
		string colBottoms = getColor(selectedBottoms);
		setCol (2, colBottoms);
		
		string colShoes = getColor(selectedShoes);
		setCol (0, colShoes);
		
	}
	
	public virtual void setCol(int mat, string opt ) {
		// An option matching no case leaves the material's color as it was.
		switch(opt) {
		case "green":
			mats[mat].color = Color.green;
			break;
		case "blue":
			mats[mat].color = Color.blue;
			break;
		case "red":
			mats[mat].color = Color.red;
			break;
		case "gray":
			mats[mat].color = Color.white;
			break;
		case "black":
			mats[mat].color = Color.black;
			break;
		case "white":
			mats[mat].color = Color.white;
			break;
		}
		
	}
	
	/// <summary>
	/// Returns the text after the last underscore, e.g. equippable_good_tops_hoodie_green gives
	/// green; with no underscore it returns the whole string.
	/// </summary>
	public virtual string getColor(string str) {
		string[] arrayElements = str.Split('_');
		string color = arrayElements[arrayElements.Length-1];
		return color;
	}





}
