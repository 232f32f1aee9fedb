// Stand-in for Unity's engine services (UnityEngine): time, input, screen, device and quality
// settings, scene loading, player prefs in memory, the console, resources and a physics world that
// holds nothing. Inspector attributes are plain markers.
using System;
using System.Collections.Generic;

namespace UnityEngine {
	public static class Time {
		public static float deltaTime { get; internal set; }
		public static float smoothDeltaTime { get; internal set; }
		public static float time { get; internal set; }
		public static float timeScale = 1;
	}

	public static class Input {
		internal static readonly HashSet<string> keys = new HashSet<string>();
		internal static bool held, pressed;
		public static Vector3 mousePosition { get; internal set; }
		// A phone held upright: gravity along -y.
		public static Vector3 acceleration { get; internal set; } = new Vector3(0, -1, 0);
		public static bool GetMouseButtonDown(int button) { return button == 0 && pressed; }
		public static bool GetMouseButton(int button) { return button == 0 && held; }
		public static bool GetKey(string name) { return keys.Contains(name); }
	}

	public static class Screen {
		public static int width = 768;
		public static int height = 1024;
		public static int sleepTimeout;
	}

	public static class SystemInfo {
		public static string deviceModel { get { return "Stand-in"; } }
	}

	public static class QualitySettings {
		public static int antiAliasing;
	}

	public enum RuntimePlatform { Android, IPhonePlayer }

	public static class Application {
		internal static readonly Dictionary<string, Action> scenes = new Dictionary<string, Action>();
		public static RuntimePlatform platform { get { return RuntimePlatform.Android; } }
		public static bool isEditor { get { return false; } }
		public static string loadedLevelName { get; internal set; }

		// Like Unity, the scene changes at the end of the frame that asked for it.
		public static void LoadLevel(string name) {
			if (!scenes.ContainsKey(name)) Debug.LogError("Level '" + name + "' is not in the scene table");
			else Frame.sceneToLoad = name;
		}

		public static void OpenURL(string url) { Debug.Log("OpenURL: " + url); }
	}

	public static class PlayerPrefs {
		internal static readonly Dictionary<string, string> values = new Dictionary<string, string>();
		public static void SetString(string key, string value) { values[key] = value; }
		public static void DeleteKey(string key) { values.Remove(key); }
	}

	public static class Debug {
		public static void Log(object message) { Console.WriteLine(message); }
		public static void LogWarning(object message) { Console.WriteLine("Warning: " + message); }
		public static void LogError(object message) { Console.WriteLine("Error: " + message); }
	}

	public static class Resources {
		internal static readonly Dictionary<string, Object> registered = new Dictionary<string, Object>();

		public static Object Load(string path) { return Load(path, typeof(Object)); }

		// What the host registered under the path, else a blank placeholder of the asked type that
		// stays the same for later loads.
		public static Object Load(string path, Type systemTypeInstance) {
			if (!registered.TryGetValue(path, out Object found)) {
				found = (Object)Activator.CreateInstance(systemTypeInstance);
				found.name = path.Substring(path.LastIndexOf('/') + 1);
				if (found is GameObject placeholder) placeholder.asset = true;
				registered[path] = found;
			}
			return found;
		}
	}

	// There is no physics world: rays hit nothing and nothing overlaps. Contacts reach the scripts
	// only from the host or a test.
	public static class Physics {
		public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo, float maxDistance) {
			hitInfo = new RaycastHit();
			return false;
		}
		public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo, float maxDistance, int layerMask) {
			return Raycast(origin, direction, out hitInfo, maxDistance);
		}
		public static RaycastHit[] RaycastAll(Vector3 origin, Vector3 direction, float maxDistance) { return new RaycastHit[0]; }
		public static Collider[] OverlapSphere(Vector3 position, float radius) { return new Collider[0]; }
		public static void IgnoreCollision(Collider collider1, Collider collider2) {
		}
	}

	public static class GUI {
		public static bool Button(Rect position, string text) { return false; }
	}

	public sealed class HideInInspector : Attribute {
	}

	public sealed class HeaderAttribute : Attribute {
		public HeaderAttribute(string header) {
		}
	}

	public sealed class RangeAttribute : Attribute {
		public RangeAttribute(float min, float max) {
		}
	}
}
