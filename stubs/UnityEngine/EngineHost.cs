// Host side of the engine stand-in (UnityEngine): what the Unity player does around the scripts.
// It fills the scene table and resources, runs one frame at a time, presses input, and resets all
// engine and stand-in state between tests.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Threading.Tasks;

namespace UnityEngine {
	public static class EngineHost {
		static readonly FrameScheduler scheduler = new FrameScheduler();

		public static void RegisterScene(string name, Action build) { Application.scenes[name] = build; }

		// Assets are kept out of the scene: they are found only through the fields that hold them.
		public static T Asset<T>(T asset) where T : Object {
			if (asset is GameObject go) go.asset = true;
			return asset;
		}

		public static void RegisterResource(string path, Object asset) { Resources.registered[path] = Asset(asset); }

		public static void LoadScene(string name) { Frame.Build(name); }

		public static IEnumerable<GUIText> ShownTexts() {
			return GameObject.all.Where(g => g.activeInHierarchy).SelectMany(g => g.components).OfType<GUIText>().Where(t => t.enabled && t.text != "").ToList();
		}

		// Runs one frame. Task continuations that the scripts start during it run on worker
		// threads, and the frame ends only when they have finished.
		public static void Step(float deltaTime) {
			Task frame = new Task(() => Frame.Step(deltaTime));
			frame.RunSynchronously(scheduler);
			frame.GetAwaiter().GetResult();
			for (Task[] started = scheduler.Drain(); started.Length > 0; started = scheduler.Drain()) Task.WaitAll(started);
			Input.pressed = false;
		}

		public static void Press(float x, float y) {
			Input.mousePosition = new Vector3(x, y, 0);
			Input.pressed = Input.held = true;
		}

		public static void Release() { Input.held = false; }

		public static void SetKey(string name, bool held) {
			if (held) Input.keys.Add(name);
			else Input.keys.Remove(name);
		}

		public static void Reset() {
			foreach (GameObject g in GameObject.all.Where(g => g.transform.parent == null).ToList()) Frame.DestroyNow(g);
			string[] standIns = { "UnityEngine", "Soomla", "Grow", "Parse", "TapjoyUnity", "AdTapsy", "KTAlertView", "NativeDialogs" };
			foreach (Type type in typeof(EngineHost).Assembly.GetTypes().Where(t => standIns.Contains((t.Namespace ?? t.Name).Split('.')[0]))) {
				foreach (FieldInfo field in type.GetFields(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic)) {
					object value = field.GetValue(null);
					if (typeof(Delegate).IsAssignableFrom(field.FieldType)) field.SetValue(null, null);
					else if (value != null && value.GetType().IsGenericType) field.FieldType.GetMethod("Clear", Type.EmptyTypes)?.Invoke(value, null);
				}
			}
			Frame.sceneToLoad = null;
			Time.time = 0;
			Time.timeScale = AudioListener.volume = 1;
			Input.pressed = Input.held = false;
			Input.acceleration = new Vector3(0, -1, 0);
			Random.generator = new System.Random(0);
			Soomla.Store.Billing.paid = false;
			Grow.Insights.GrowInsights.UserInsights = new Grow.Insights.UserInsights();
			KTAlertView.sharedInstance = new KTAlertView();
			NativeDialogs.Instance = new NativeDialogs();
		}

		sealed class FrameScheduler : TaskScheduler {
			readonly List<Task> running = new List<Task>();

			internal Task[] Drain() {
				lock (running) {
					Task[] all = running.ToArray();
					running.Clear();
					return all;
				}
			}

			protected override void QueueTask(Task task) {
				lock (running) running.Add(Task.Run(() => TryExecuteTask(task)));
			}

			protected override bool TryExecuteTaskInline(Task task, bool taskWasPreviouslyQueued) {
				return !taskWasPreviouslyQueued && TryExecuteTask(task);
			}

			protected override IEnumerable<Task> GetScheduledTasks() { return Drain(); }
		}
	}
}
