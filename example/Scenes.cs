// The scene table. Unity builds these scenes from its scene files; here each one creates the
// objects that its scripts look up by name, tag or path, with blank placeholders in the inspector
// fields and prefabs, since the art is missing.
using System;
using System.Linq;
using HoverboardHank;
using UnityEngine;

public static class Scenes {
	public static void Register() {
		EngineHost.RegisterScene("startup", () => Object("startup").AddComponent<startupScript>());
		EngineHost.RegisterScene("MainScene", MainScene);
		EngineHost.RegisterScene("menu", Menu);
		EngineHost.RegisterScene("game", Game);
		EngineHost.RegisterScene("gameOver", GameOver);
		EngineHost.RegisterScene("store", Store);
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

	static T Part<T>(string name) where T : Component { return Object(name).AddComponent<T>(); }

	static T[] Parts<T>(string name, int count) where T : Component {
		return Enumerable.Range(0, count).Select(i => Part<T>(name + i)).ToArray();
	}

	static T[] Blanks<T>(int count) where T : UnityEngine.Object, new() {
		return Enumerable.Range(0, count).Select(i => new T()).ToArray();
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
		skin.AddComponent<Renderer>().materials = Blanks<Material>(5);
		Transform bone = skin.transform;
		for (int i = 1; i <= 11; i++) bone = Object(i == 11 ? "head" : "Bone  " + i, bone).transform;
		return skin;
	}

	static void MainScene() {
		Object("ManagerObject").AddComponent<HHManager>();
		Object("Persist").AddComponent<persistScript>();
		Object("Equipper").AddComponent<dressScript>();
		startGameScript splash = Object("splash").AddComponent<startGameScript>();
		splash.splashIpad = Part<GUITexture>("splashIpad");
		splash.splashIphone = Part<GUITexture>("splashIphone");
	}

	static void Menu() {
		GameObject controller = Object("menuController", null, "menu");
		controller.AddComponent<AudioSource>();
		controller.AddComponent<storeHelperScript>();
		menuScript menu = controller.AddComponent<menuScript>();
		Object("transformer");
		menu.level = Object("level");
		menu.track = Object("track");
		menu.model = Object("model");
		menu.playerSkin = Hank(null);
		menu.camBack = Object("camBack");
		menu.mainMenuButtons = Parts<GUITexture>("mainMenuButton", 3);
		menu.coinBack = Part<GUITexture>("coinBack");
		menu.fader = Part<GUITexture>("fader");
		menu.title = Part<GUITexture>("title");
		menu.arrows = Parts<GUITexture>("arrow", 2);
		menu.bubble = Part<GUITexture>("bubble");
		menu.customiseIcons = Parts<GUITexture>("customiseIcon", 7);
		menu.message = Part<GUITexture>("message");
		menu.homeButton = Part<GUITexture>("homeButton");
		menu.selectButton = Part<GUITexture>("selectButton");
		menu.getCoins = Part<GUITexture>("getCoins");
		menu.faces = Blanks<Texture2D>(2);
		menu.bubbleTextures = Blanks<Texture2D>(2);
		menu.customiseTextures = Blanks<Texture2D>(14);
		menu.selectTextures = Blanks<Texture2D>(3);
		menu.best = Part<GUIText>("best");
		menu.coright = Part<GUIText>("coright");
		menu.customiseText = Parts<GUIText>("customiseText", 4);
		menu.gameCam = Object("gameCam");
		menu.customCam = Part<Camera>("customCam");
		menu.boardCam = Part<Camera>("boardCam");
		menu.camPos = new[] { Object("camPos") };
		menu.customViews = new[] { Object("customView0"), Object("customView1"), Object("customView2") };
		menu.music = Part<AudioSource>("music");
		menu.sounds = Blanks<AudioClip>(7);
		menuSpawner spawner = Object("carLeft").AddComponent<menuSpawner>();
		spawner.cars = new[] { Prefab("car", typeof(placerScript), typeof(Collider)) };
		spawner.level = menu.level;
	}

	static void Game() {
		gameScript game = Object("gameController", null, "gameCtr").AddComponent<gameScript>();
		game.gameObject.AddComponent<AudioSource>();
		GameObject board = Object("board");
		board.AddComponent<AudioSource>();
		game.board = board;
		game.playerSkin = Hank(board.transform);
		GameObject player = Object("player", null, "player");
		player.AddComponent<Collider>();
		game.player = player;
		game.gameCam = Object("Main Camera");
		game.gameCam.AddComponent<Camera>();
		game.camDummy = Object("camDummy");
		game.playerShadow = Object("playerShadow");
		game.coin = Prefab("coin", typeof(placerScript), typeof(Collider));
		Object("coinModel", game.coin.transform).SetActive(false);
		game.level = Object("level", null, "road");
		game.transformer = Object("transformer");
		game.fader = Part<GUITexture>("fader");
		game.sounds = Blanks<AudioClip>(19);
		game.musicPlayer = Part<AudioSource>("musicPlayer");
		game.musicTrack = new AudioClip();
		game.roadLanes = new[] { Object("roadLane") };

		playerScript hank = player.AddComponent<playerScript>();
		hank.message = Part<GUIText>("playerMessage");
		hank.gameController = game.gameObject;
		hank.toIgnore = new Collider[0];
		hank.faces = Blanks<Texture2D>(4);
		hank.board = board;
		hank.playerSkin = game.playerSkin;
		hank.sparks = new[] { Part<ParticleSystem>("sparkLeft").gameObject, Part<ParticleSystem>("sparkRight").gameObject };

		GameObject ui = Object("UI", null, "ui");
		ui.AddComponent<AudioSource>();
		uiScript screen = ui.AddComponent<uiScript>();
		screen.gameCam = game.gameCam;
		screen.coinText = Part<GUIText>("coinText");
		screen.coinBack = Part<GUITexture>("coinBack");
		screen.scoreText = Part<GUIText>("scoreText");
		screen.scoreBack = Part<GUITexture>("scoreBack");
		screen.messageText = Part<GUIText>("messageText");
		screen.bestText = Part<GUIText>("bestText");
		screen.bestBack = Part<GUITexture>("bestBack");
		screen.battery = Part<GUITexture>("battery");
		screen.powerImages = Blanks<Texture2D>(5);
		screen.gauge = Part<GUITexture>("gauge");
		screen.noPower = Part<GUITexture>("noPower");
		screen.skip = Part<GUITexture>("skip");
		screen.pause = Part<GUITexture>("pause");
		screen.pauseButton = Part<GUITexture>("pauseButton");
		screen.help = Part<GUITexture>("help");
		screen.helpImages = Blanks<Texture2D>(5);

		GameObject cars = Prefab("car", typeof(placerScript), typeof(Collider), typeof(AudioSource), typeof(Animation));
		foreach (bool small in new[] { true, false }) {
			spawnerScript spawner = Object(small ? "smallSpawner" : "spawner").AddComponent<spawnerScript>();
			spawner.smallSpawner = small;
			spawner.level = game.level;
			spawner.obstacles = new[] { Prefab("bin", typeof(placerScript), typeof(Collider)) };
			spawner.road = new[] { Prefab("water", typeof(placerScript), typeof(Collider)), Prefab("oil", typeof(placerScript), typeof(Collider)) };
			spawner.pickups = new[] { Prefab("invincible", typeof(placerScript), typeof(Collider), typeof(invinceScript)) };
			spawner.cars = new[] { cars };
			spawner.police = Prefab("police", typeof(placerScript), typeof(Collider), typeof(AudioSource));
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
		over.homeButton = Part<GUITexture>("homeButton");
		over.customButtons = Parts<GUITexture>("customButton", 3);
		over.coinBack = Part<GUITexture>("coinBack");
		over.totalCoins = Part<GUIText>("totalCoins");
		over.fader = Part<GUITexture>("fader");
		over.shopBack = Part<GUITexture>("shopBack");
		over.score = Part<GUIText>("score");
		over.scoreBack = Part<GUITexture>("scoreBack");
		over.best = Part<GUIText>("best");
		over.bestBack = Part<GUITexture>("bestBack");
		over.collected = Part<GUIText>("collected");
		over.collectedBack = Part<GUITexture>("collectedBack");
		over.playAgain = Part<GUITexture>("playAgain");
		over.rate = Part<GUITexture>("rate");
		over.fbButton = Part<GUITexture>("fbButton");
		over.sounds = Blanks<AudioClip>(1);
		over.gameCam = Object("gameCam");
		over.hankCam = Part<Camera>("hankCam");
		Hank(Object("board").transform);
	}

	static void Store() {
		storeScript store = Object("storeController").AddComponent<storeScript>();
		store.gameObject.AddComponent<AudioSource>();
		store.homeButton = Part<GUITexture>("homeButton");
		store.customButtons = Parts<GUITexture>("customButton", 3);
		store.coinBack = Part<GUITexture>("coinBack");
		store.fader = Part<GUITexture>("fader");
		store.shopBack = Part<GUITexture>("shopBack");
		store.totalCoins = Part<GUIText>("totalCoins");
		store.earnButton = Part<GUITexture>("earnButton");
		store.restoreButton = Part<GUITexture>("restoreButton");
		store.restoreTextures = Blanks<Texture2D>(2);
		store.buyRow = Prefab("buyRow", typeof(GUITexture)).GetComponent<GUITexture>();
		store.buyTextures = Blanks<Texture2D>(2);
		store.buyText = new[] { Prefab("buyText", typeof(GUIText)).GetComponent<GUIText>(), Prefab("buyPrice", typeof(GUIText)).GetComponent<GUIText>() };
		store.sounds = Blanks<AudioClip>(3);
	}
}
