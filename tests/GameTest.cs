// Shared set-up: every test starts from a reset engine with the start's scene table, in a working
// directory of its own, with the console captured.
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using Soomla.Levelup;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public abstract class GameTest : IDisposable {
	const float FRAME = 1f / 30;
	readonly StringWriter console = new StringWriter();
	readonly TextWriter realConsole = Console.Out;
	readonly string realDirectory = Directory.GetCurrentDirectory();

	protected GameTest() {
		EngineHost.Reset();
		Scenes.Register();
		string dir = Path.Combine(Path.GetTempPath(), "hh-test-" + Guid.NewGuid());
		Directory.CreateDirectory(dir);
		Directory.SetCurrentDirectory(dir);
		Console.SetOut(console);
	}

	public void Dispose() {
		Console.SetOut(realConsole);
		Directory.SetCurrentDirectory(realDirectory);
	}

	protected string Log { get { return console.ToString(); } }
	protected static string Scene { get { return Application.loadedLevelName; } }
	protected static HHManager Manager { get { return GameObject.Find("ManagerObject").GetComponent<HHManager>(); } }

	protected static void Run(float seconds) {
		for (float t = 0; t < seconds - 1e-4f; t += FRAME) EngineHost.Step(FRAME);
	}

	protected static void RunUntil(string scene, float seconds = 30) {
		for (float t = 0; Scene != scene && t < seconds; t += FRAME) EngineHost.Step(FRAME);
		Assert.Equal(scene, Scene);
	}

	protected static void Tap(float x, float y) {
		EngineHost.Press(x, y);
		EngineHost.Step(FRAME);
		EngineHost.Release();
	}

	// From the first scene to the started manager, before any menu.
	protected static void Launch() {
		EngineHost.LoadScene("startup");
		RunUntil("MainScene");
		Run(0.1f);
	}

	// From the first scene to the main menu, as the player starts the game.
	protected static void Boot() {
		Launch();
		RunUntil("menu");
		Run(0.6f);
	}

	// From the menu into a running ride, past the intro.
	protected static gameScript Ride() {
		Boot();
		Tap(384, 700);
		RunUntil("game");
		Run(4.2f);
		return Script<gameScript>("gameController");
	}

	protected static Level CurrentLevel { get { return Field<Level>(Manager, "currentLevel"); } }

	// A collider of what the player ran into, as the physics engine would report it.
	protected static Collider Thing(string tag, string name = "thing") {
		return new GameObject(name) { tag = tag }.AddComponent<Collider>();
	}

	protected static T Script<T>(string objectName) { return GameObject.Find(objectName).GetComponent<T>(); }

	protected static T Field<T>(object target, string name) {
		return (T)target.GetType().GetField(name, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).GetValue(target);
	}

	protected static void SetField(object target, string name, object value) {
		target.GetType().GetField(name, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).SetValue(target, value);
	}

	protected static string[] Texts() { return EngineHost.ShownTexts().Select(t => t.text).ToArray(); }

	protected static void Config(string json) { File.WriteAllText("parse-config.json", json); }
}
