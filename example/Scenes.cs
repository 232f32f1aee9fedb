// The scene table. Unity builds these scenes from its scene files; here each one creates the
// objects that its scripts look up by name, tag or path, with blank placeholders in the inspector
// fields and prefabs, since the art is missing.
using System;
using System.Linq;
using System.Reflection;
using HoverboardHank;
using UnityEngine;

public static class Scenes {
	public static void Register() {
		// The startup scene holds only the startupScript object.
		EngineHost.RegisterScene("startup", () => Object("startup").AddComponent<startupScript>());
		EngineHost.RegisterScene("MainScene", MainScene);
		EngineHost.RegisterScene("menu", Menu);
		EngineHost.RegisterScene("game", Game);
		EngineHost.RegisterScene("gameOver", GameOver);
		EngineHost.RegisterScene("store", Store);
		// Each boost board gets a prefab with a "wheels" child, registered under "Boosts/" plus
		// its item ID.
		foreach (string board in HHStoreAssets.BOOSTS_CATEGORY.GoodItemIds) {
			GameObject prefab = Prefab(board);
			Object("wheels", prefab.transform);
			EngineHost.RegisterResource("Boosts/" + board, prefab);
		}
		EngineHost.RegisterResource("textures/alerts/alertMessage", Prefab("alertMessage", typeof(GUIText)));
	}

	static GameObject Object(string name, Transform parent = null, string tag = "Untagged") {
		GameObject go = new GameObject(name) { tag = tag };
		go.transform.parent = parent;
		return go;
	}

	// What a scene file holds for a script: each inspector field still empty gets a blank
	// placeholder of its type named after the field, and each array the length given for it.
	static T Inspector<T>(T script, params (string field, int length)[] arrays) where T : Component {
		// Only public instance fields are filled.
		foreach (FieldInfo field in typeof(T).GetFields(BindingFlags.Public | BindingFlags.Instance)) {
			Type type = field.FieldType.IsArray ? field.FieldType.GetElementType() : field.FieldType;
			// Skipped: fields already set (so a field assigned before the call keeps its value),
			// fields marked HideInInspector, script references (MonoBehaviour types), and anything
			// that is not a UnityEngine.Object, such as numbers or strings.
			if (field.GetValue(script) != null || field.IsDefined(typeof(HideInInspector)) || typeof(MonoBehaviour).IsAssignableFrom(type) || !typeof(UnityEngine.Object).IsAssignableFrom(type)) continue;
			if (!field.FieldType.IsArray) {
				field.SetValue(script, Blank(type, field.Name));
				continue;
			}
			// A field not named in arrays gets length 0 through FirstOrDefault; ("sounds", 7)
			// gives blanks named sounds0 to sounds6.
			Array blanks = Array.CreateInstance(type, arrays.Where(a => a.field == field.Name).Select(a => a.length).FirstOrDefault());
			for (int i = 0; i < blanks.Length; i++) blanks.SetValue(Blank(type, field.Name + i), i);
			field.SetValue(script, blanks);
		}
		return script;
	}

	/// <summary>
	/// A GameObject type gets a bare object, a component type gets a new object carrying that
	/// component, and any other type is built through its parameterless constructor.
	/// </summary>
	static UnityEngine.Object Blank(Type type, string name) {
		if (type == typeof(GameObject)) return Object(name);
		if (typeof(Component).IsAssignableFrom(type)) return Object(name).AddComponent(type);
		return (UnityEngine.Object)Activator.CreateInstance(type);
	}

	static GameObject Prefab(string name, params Type[] components) {
		GameObject go = EngineHost.Asset(new GameObject(name));
		foreach (Type type in components) go.AddComponent(type);
		return go;
	}

	// Hank's rig: the skin with five material slots under "boy", and a bone chain whose eleventh
	// bone is the head.
	static GameObject Hank(Transform parent) {
		GameObject boy = Object("boy", parent);
		boy.AddComponent<Animation>();
		GameObject skin = Object("char:Layer1", boy.transform);
		skin.AddComponent<Animation>();
		// Five fresh materials fill the skin renderer's slots.
		skin.AddComponent<Renderer>().materials = Enumerable.Range(0, 5).Select(i => new Material()).ToArray();
		Transform bone = skin.transform;
		// Each bone is the child of the one before; names 1 to 10 are "Bone  " with two spaces,
		// and the eleventh is "head".
		for (int i = 1; i <= 11; i++) bone = Object(i == 11 ? "head" : "Bone  " + i, bone).transform;
		// Returns the skin, not "boy"; callers store it as playerSkin.
		return skin;
	}

	static void MainScene() {
		// MainScene sets up the manager, persistence and dressing objects with no inspector fields
		// filled; only the splash script goes through Inspector.
		Object("ManagerObject").AddComponent<HHManager>();
		Object("Persist").AddComponent<persistScript>();
		Object("Equipper").AddComponent<dressScript>();
		startGameScript splash = Object("splash").AddComponent<startGameScript>();
		Inspector(splash);
	}

	static void Menu() {
		GameObject controller = Object("menuController", null, "menu");
		controller.AddComponent<AudioSource>();
		controller.AddComponent<storeHelperScript>();
		menuScript menu = controller.AddComponent<menuScript>();
		Object("transformer");
		// Set before Inspector, so the rig is kept and not replaced by a blank.
		menu.playerSkin = Hank(null);
		Inspector(menu, ("mainMenuButtons", 3), ("arrows", 2), ("customiseIcons", 7), ("faces", 2), ("bubbleTextures", 2), ("customiseTextures", 14),
			("selectTextures", 3), ("customiseText", 4), ("camPos", 1), ("customViews", 3), ("sounds", 7));
		menuSpawner spawner = Object("carLeft").AddComponent<menuSpawner>();
		spawner.cars = new[] { Prefab("car", typeof(placerScript), typeof(Collider)) };
		// Read after Inspector, so the spawner gets whatever Inspector put in menu.level.
		spawner.level = menu.level;
	}

	static void Game() {
		// The tags here ("gameCtr", "player", "road", "ui") are what scripts search for.
		gameScript game = Object("gameController", null, "gameCtr").AddComponent<gameScript>();
		game.gameObject.AddComponent<AudioSource>();
		game.board = Object("board");
		game.board.AddComponent<AudioSource>();
		game.playerSkin = Hank(game.board.transform);
		game.player = Object("player", null, "player");
		game.player.AddComponent<Collider>();
		game.gameCam = Object("Main Camera");
		game.gameCam.AddComponent<Camera>();
		game.coin = Prefab("coin", typeof(placerScript), typeof(Collider));
		// Coin and battery prefabs carry an inactive model child.
		Object("coinModel", game.coin.transform).SetActive(false);
		game.level = Object("level", null, "road");
		game.transformer = Object("transformer");
		// Runs after the manual assignments above, so it fills only what is still empty.
		Inspector(game, ("sounds", 19), ("roadLanes", 1));
		Object("dogCutScene").AddComponent<Animation>().gameObject.AddComponent<dogCutScene>();

		playerScript hank = game.player.AddComponent<playerScript>();
		// The player script shares the controller's board and skin rather than getting its own.
		hank.gameController = game.gameObject;
		hank.board = game.board;
		hank.playerSkin = game.playerSkin;
		hank.sparks = new[] { Object("sparkLeft"), Object("sparkRight") };
		foreach (GameObject spark in hank.sparks) spark.AddComponent<ParticleSystem>();
		Inspector(hank, ("faces", 4));

		GameObject ui = Object("UI", null, "ui");
		ui.AddComponent<AudioSource>();
		Inspector(ui.AddComponent<uiScript>(), ("powerImages", 5), ("helpImages", 5)).gameCam = game.gameCam;

		// One car prefab serves both spawners and both traffic lanes; each lane lists it twice.
		GameObject cars = Prefab("car", typeof(placerScript), typeof(Collider), typeof(AudioSource), typeof(Animation));
		// Builds a small spawner and a normal one; each gets its own obstacle, road, pickup and
		// police prefabs, but they share the coin and cars.
		foreach (bool small in new[] { true, false }) {
			spawnerScript spawner = Object(small ? "smallSpawner" : "spawner").AddComponent<spawnerScript>();
			spawner.smallSpawner = small;
			spawner.level = game.level;
			spawner.obstacles = new[] { Prefab("bin", typeof(placerScript), typeof(Collider)) };
			spawner.road = new[] { Prefab("water", typeof(placerScript), typeof(Collider)), Prefab("oil", typeof(placerScript), typeof(Collider)) };
			spawner.pickups = new[] { Prefab("invincible", typeof(placerScript), typeof(Collider), typeof(invinceScript)) };
			spawner.cars = new[] { cars };
			spawner.police = Prefab("police", typeof(placerScript), typeof(Collider), typeof(AudioSource));
			// The police prefab's AudioSource gets a blank clip.
			spawner.police.GetComponent<AudioSource>().clip = new AudioClip();
			spawner.coin = game.coin;
			spawner.battery = Prefab("battery", typeof(placerScript), typeof(Collider));
			Object("batteryModel", spawner.battery.transform).SetActive(false);
			spawner.dog = Prefab("dog", typeof(dogScript), typeof(Collider), typeof(Animation), typeof(AudioSource));
			spawner.lowRider = Prefab("lowrider", typeof(placerScript), typeof(Collider), typeof(Animation), typeof(AudioSource));
			spawner.jumps = Prefab("jump", typeof(placerScript), typeof(Collider));
			spawner.stopSign = Prefab("stop sign", typeof(stopScript), typeof(Collider));
		}
		foreach (bool left in new[] { true, false }) {
			trafficScript traffic = Object(left ? "trafficLeft" : "trafficRight").AddComponent<trafficScript>();
			traffic.left = left;
			traffic.cars = new[] { cars, cars };
		}
	}

	static void GameOver() {
		gameOverScript over = Object("gameOverController").AddComponent<gameOverScript>();
		over.gameObject.AddComponent<AudioSource>();
		Inspector(over, ("customButtons", 3), ("sounds", 1));
		// No field keeps this rig; it hangs under a root object named "board".
		Hank(Object("board").transform);
	}

	static void Store() {
		storeScript store = Object("storeController").AddComponent<storeScript>();
		store.gameObject.AddComponent<AudioSource>();
		// The store keeps the prefab's components, not the prefab objects.
		store.buyRow = Prefab("buyRow", typeof(GUITexture)).GetComponent<GUITexture>();
		store.buyText = new[] { Prefab("buyText", typeof(GUIText)).GetComponent<GUIText>(), Prefab("buyPrice", typeof(GUIText)).GetComponent<GUIText>() };
		Inspector(store, ("customButtons", 3), ("restoreTextures", 2), ("buyTextures", 2), ("sounds", 3));
	}
}
