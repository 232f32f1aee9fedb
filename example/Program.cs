// The start: a console host that does the Unity player's part. It loads the first scene, runs the
// frames at 30 per simulated second and reads the player's commands from standard input.
using System;
using System.Globalization;
using UnityEngine;

static class Program {
	/// <summary>
	/// Fixed step of one thirtieth of a second; every frame the host runs advances time by exactly
	/// this much.
	/// </summary>
	const float FRAME = 1f / 30;
	/// <summary>
	/// Name of the scene last announced, compared after every step so that each scene change prints
	/// one "== scene" line.
	/// </summary>
	static string scene;

	static void Main() {
		Scenes.Register();
		EngineHost.LoadScene("startup");
		Console.WriteLine("== scene " + (scene = "startup"));
		// One frame runs before the first command is read.
		Frames(FRAME);
		string line;
		while ((line = Console.ReadLine()) != null) {
			string[] words = line.Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
			if (words.Length == 0) continue;
			// Joins the middle words so that object A may contain spaces, e.g. "touch stop sign
			// player" becomes A "stop sign" and B "player"; B is always the last word alone.
			if (words[0] == "touch" && words.Length > 3) words = new[] { "touch", string.Join(" ", words, 1, words.Length - 2), words[words.Length - 1] };
			// Dispatches on command and word count, e.g. "tap 100 200" gives "tap/3"; a wrong
			// number of words falls to the usage line.
			switch (words[0] + "/" + words.Length) {
				case "wait/2": Frames(Number(words[1])); break;
				case "tap/3":
					EngineHost.Press(Number(words[1]), Number(words[2]));
					Frames(FRAME);
					EngineHost.Release();
					break;
				case "hold/4":
					EngineHost.Press(Number(words[1]), Number(words[2]));
					Frames(Number(words[3]));
					EngineHost.Release();
					break;
				case "key/3":
					EngineHost.SetKey(words[1], true);
					Frames(Number(words[2]));
					EngineHost.SetKey(words[1], false);
					break;
				case "touch/3": Touch(words[1], words[2]); break;
				// The cast truncates, so "1.7" answers button 1.
				case "alert/2": Answer((int)Number(words[1])); break;
				case "screen/1":
					Console.WriteLine("scene: " + Application.loadedLevelName);
					foreach (GUIText text in EngineHost.ShownTexts()) Console.WriteLine("text " + text.name + ": " + text.text);
					break;
				case "quit/1": return;
				default: Console.WriteLine("commands: wait S, tap X Y, hold X Y S, key NAME S, touch A B, alert N, screen, quit"); break;
			}
		}
	}

	/// <summary>
	/// Invariant culture makes "0.5" parse the same under any locale; text that is not a number
	/// throws FormatException, which nothing here catches.
	/// </summary>
	static float Number(string word) { return float.Parse(word, CultureInfo.InvariantCulture); }

	static void Frames(float seconds) {
		// Steps until the frames cover the time; the small margin stops float drift from adding a
		// frame, so 1 second gives 30 steps, 0.05 gives 2 and 0 gives none.
		for (float t = 0; t < seconds - 1e-4f; t += FRAME) {
			EngineHost.Step(FRAME);
			if (scene != Application.loadedLevelName) Console.WriteLine("== scene " + (scene = Application.loadedLevelName));
		}
	}

	// The contact the physics engine would report: A touches B, or a blank object tagged B.
	static void Touch(string a, string b) {
		GameObject target = GameObject.Find(a);
		GameObject other = GameObject.Find(b);
		if (target == null) {
			Console.WriteLine("no object " + a);
			return;
		}
		// A missing B becomes a new object named and tagged B, so scripts that check the other
		// object's tag react to it.
		if (other == null) other = new GameObject(b) { tag = b };
		Collider collider = other.GetComponent<Collider>() ?? other.AddComponent<Collider>();
		// DontRequireReceiver keeps this quiet when A has no OnTriggerEnter handler.
		target.SendMessage("OnTriggerEnter", collider, SendMessageOptions.DontRequireReceiver);
		Frames(FRAME);
	}

	static void Answer(int button) {
		// The KTAlertView alert is answered first when both kinds are open.
		if (KTAlertView.sharedInstance.IsOpen) KTAlertView.sharedInstance.Answer(button);
		else if (NativeDialogs.Instance.IsOpen) NativeDialogs.Instance.Answer(button);
		else Console.WriteLine("no alert is open");
	}
}
