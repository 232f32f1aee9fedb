// Stand-in for Unity's components and script life cycle (UnityEngine): Component, Behaviour,
// MonoBehaviour (Awake, OnEnable, Start, Update, OnDisable, OnDestroy, Invoke, coroutines),
// Transform with parent and child space, and Collider. Frame holds the player loop that the host
// drives one frame at a time.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine {
	public class Component : Object {
		public GameObject gameObject { get; internal set; }
		public Transform transform { get { return gameObject.transform; } }
		public override string name { get { return gameObject.name; } set { gameObject.name = value; } }
		public string tag { get { return gameObject.tag; } set { gameObject.tag = value; } }
		public Component GetComponent(Type type) { return gameObject.GetComponent(type); }
		public T GetComponent<T>() { return gameObject.GetComponent<T>(); }
		public Component GetComponent(string type) { return gameObject.GetComponent(type); }
	}

	public class Behaviour : Component {
		bool isEnabled = true;
		public bool enabled {
			get { return isEnabled; }
			set {
				if (value == isEnabled) return;
				isEnabled = value;
				if (this is MonoBehaviour script && script.awoken && gameObject.activeInHierarchy) {
					Frame.Call(script, value ? "OnEnable" : "OnDisable");
				}
			}
		}
		public bool isActiveAndEnabled { get { return isEnabled && !destroyed && gameObject.activeInHierarchy; } }
	}

	public class MonoBehaviour : Behaviour {
		internal bool awoken, started;

		public static void print(object message) { Debug.Log(message); }

		public void Invoke(string methodName, float time) { Frame.timers.Add(new Frame.Timer(this, methodName, time, -1)); }

		public void InvokeRepeating(string methodName, float time, float repeatRate) {
			Frame.timers.Add(new Frame.Timer(this, methodName, time, repeatRate));
		}

		public void CancelInvoke(string methodName) {
			foreach (Frame.Timer t in Frame.timers.Where(t => t.owner == this && t.method == methodName)) t.cancelled = true;
		}

		public Coroutine StartCoroutine(IEnumerator routine) {
			Coroutine c = new Coroutine { owner = this };
			c.stack.Push(routine);
			Frame.Resume(c);
			return c;
		}
	}

	public sealed class Coroutine {
		internal MonoBehaviour owner;
		internal readonly Stack<IEnumerator> stack = new Stack<IEnumerator>();
		internal bool endOfFrame;
		internal float wakeTime;
		internal int frame;
	}

	public sealed class WaitForSeconds {
		internal readonly float seconds;
		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}

	public sealed class WaitForEndOfFrame {
	}

	public class Collider : Component {
		/// <summary>
		/// Bounds stay a fixed box of size one with its center left at the default, and never
		/// follow the transform's position or scale, unlike Unity, where bounds is the world-space
		/// box around the collider.
		/// </summary>
		public Bounds bounds = new Bounds { extents = new Vector3(0.5f, 0.5f, 0.5f) };
	}

	public class Transform : Component, IEnumerable {
		internal readonly List<Transform> children = new List<Transform>();
		Transform parentTransform;
		public Vector3 localPosition;
		public Quaternion localRotation = Quaternion.identity;
		public Vector3 localScale = Vector3.one;

		public Transform parent {
			get { return parentTransform; }
			// World position and rotation are kept, but localScale is left as it was, so a parent
			// with a scale other than one changes the child's world size, unlike Unity, which also
			// adjusts the scale to keep it.
			set {
				Vector3 p = position;
				Quaternion r = rotation;
				SetParentLocal(value);
				position = p;
				rotation = r;
			}
		}

		internal void SetParentLocal(Transform value) {
			if (parentTransform != null) parentTransform.children.Remove(this);
			parentTransform = value;
			if (value != null) value.children.Add(this);
		}

		public int childCount { get { return children.Count; } }
		public Transform GetChild(int index) { return children[index]; }
		public IEnumerator GetEnumerator() { return children.ToList().GetEnumerator(); }

		Vector3 FromLocal(Vector3 p) {
			Vector3 v = localRotation * Vector3.Scale(localScale, p) + localPosition;
			return parentTransform != null ? parentTransform.FromLocal(v) : v;
		}

		Vector3 ToLocal(Vector3 p) {
			Vector3 v = Quaternion.Inverse(localRotation) * ((parentTransform != null ? parentTransform.ToLocal(p) : p) - localPosition);
			return new Vector3(Divide(v.x, localScale.x), Divide(v.y, localScale.y), Divide(v.z, localScale.z));
		}

		static float Divide(float a, float b) { return b == 0 ? 0 : a / b; }

		public Vector3 position {
			get { return parentTransform != null ? parentTransform.FromLocal(localPosition) : localPosition; }
			set { localPosition = parentTransform != null ? parentTransform.ToLocal(value) : value; }
		}

		public Quaternion rotation {
			get { return parentTransform != null ? parentTransform.rotation * localRotation : localRotation; }
			set {
				Quaternion r = value.Normalized();
				localRotation = parentTransform != null ? Quaternion.Inverse(parentTransform.rotation) * r : r;
			}
		}

		public Vector3 eulerAngles {
			get { return rotation.eulerAngles; }
			set { rotation = Quaternion.Euler(value.x, value.y, value.z); }
		}

		public Vector3 right { get { return rotation * Vector3.right; } }
		public Vector3 up { get { return rotation * Vector3.up; } }
		public Vector3 forward { get { return rotation * Vector3.forward; } }

		public void Translate(float x, float y, float z) { position += rotation * new Vector3(x, y, z); }
		public void Rotate(float xAngle, float yAngle, float zAngle) { localRotation = (localRotation * Quaternion.Euler(xAngle, yAngle, zAngle)).Normalized(); }

		public void RotateAround(Vector3 point, Vector3 axis, float angle) {
			Quaternion q = Quaternion.AngleAxis(angle, axis);
			position = point + q * (position - point);
			rotation = q * rotation;
		}

		public void LookAt(Transform target) { LookAt(target.position); }
		public void LookAt(Vector3 worldPosition) { rotation = Quaternion.LookRotation(worldPosition - position, Vector3.up); }
	}

	// The player loop: life cycle messages, Invoke timers, coroutines, end-of-frame destruction and
	// scene loading, all on scaled time as in Unity.
	internal static class Frame {
		internal sealed class Timer {
			internal readonly MonoBehaviour owner;
			internal readonly string method;
			internal readonly float rate;
			internal float due;
			internal bool cancelled;
			internal Timer(MonoBehaviour owner, string method, float time, float rate) {
				this.owner = owner; this.method = method; this.rate = rate; due = Time.time + time;
			}
		}

		internal static readonly List<Timer> timers = new List<Timer>();
		internal static readonly List<Coroutine> coroutines = new List<Coroutine>();
		internal static readonly HashSet<Object> toDestroy = new HashSet<Object>();
		internal static string sceneToLoad;
		internal static int count;
		static readonly Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();

		internal static MethodInfo Find(Type type, string name) {
			if (!methods.TryGetValue((type, name), out MethodInfo m)) {
				m = type.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic).FirstOrDefault(x => x.Name == name && x.GetParameters().Length <= 1);
				methods[(type, name)] = m;
			}
			return m;
		}

		// Like Unity, an exception in one script is logged and the frame goes on.
		internal static void Run(Action action) {
			try {
				action();
			} catch (Exception e) {
				Debug.LogError(e is TargetInvocationException ? e.InnerException : e);
			}
		}

		internal static void Call(Component c, string name, params object[] args) {
			MethodInfo m = Find(c.GetType(), name);
			if (m != null) Run(() => m.Invoke(c, m.GetParameters().Length == 0 ? null : args));
		}

		internal static void Awaken(Component c) {
			if (!(c is MonoBehaviour b) || !b.gameObject.activeInHierarchy) return;
			if (!b.awoken) {
				b.awoken = true;
				Call(b, "Awake");
			}
			if (b.isActiveAndEnabled) Call(b, "OnEnable");
		}

		static List<MonoBehaviour> Running {
			get { return GameObject.all.SelectMany(g => g.components).OfType<MonoBehaviour>().Where(b => b.isActiveAndEnabled).ToList(); }
		}

		internal static void Step(float deltaTime) {
			// smoothDeltaTime is the same scaled step as deltaTime, unlike Unity, which smooths it
			// over recent frames.
			Time.deltaTime = Time.smoothDeltaTime = deltaTime * Time.timeScale;
			Time.time += Time.deltaTime;
			count++;
			List<MonoBehaviour> running = Running;
			foreach (MonoBehaviour b in running.Where(b => !b.started)) {
				b.started = true;
				Call(b, "Start");
			}
			foreach (MonoBehaviour b in running.Where(b => b.isActiveAndEnabled)) Call(b, "Update");
			foreach (Timer t in timers.OrderBy(t => t.due).ToList()) {
				while (!t.cancelled && t.due <= Time.time && !t.owner.destroyed) {
					if (t.rate < 0) t.cancelled = true;
					else t.due += Math.Max(t.rate, 1e-3f);
					Call(t.owner, t.method);
				}
			}
			timers.RemoveAll(t => t.cancelled || t.owner.destroyed);
			foreach (Coroutine c in coroutines.ToList()) {
				if (c.endOfFrame || c.frame == count || c.wakeTime > Time.time) continue;
				coroutines.Remove(c);
				Resume(c);
			}
			foreach (Coroutine c in coroutines.Where(c => c.endOfFrame).ToList()) {
				coroutines.Remove(c);
				Resume(c);
			}
			while (toDestroy.Count > 0) {
				Object o = toDestroy.First();
				toDestroy.Remove(o);
				DestroyNow(o);
			}
			if (sceneToLoad != null) {
				string scene = sceneToLoad;
				sceneToLoad = null;
				foreach (GameObject g in GameObject.all.Where(g => g.transform.parent == null && !g.keep && !g.asset).ToList()) DestroyNow(g);
				Build(scene);
			}
		}

		internal static void Build(string scene) {
			Application.loadedLevelName = scene;
			Application.scenes[scene]();
		}

		internal static void Resume(Coroutine c) {
			while (c.stack.Count > 0 && !c.owner.destroyed) {
				IEnumerator top = c.stack.Peek();
				bool more = false;
				Run(() => more = top.MoveNext());
				if (!more) {
					c.stack.Pop();
					continue;
				}
				if (top.Current is IEnumerator nested) {
					c.stack.Push(nested);
					continue;
				}
				// A yielded Coroutine from StartCoroutine, like null or any value other than the
				// two wait types, only waits until the next frame, unlike Unity, where yielding a
				// Coroutine waits for it to finish; a yielded IEnumerator instead runs inside this
				// one until it ends.
				c.endOfFrame = top.Current is WaitForEndOfFrame;
				c.wakeTime = top.Current is WaitForSeconds w ? Time.time + w.seconds : 0;
				c.frame = count;
				coroutines.Add(c);
				return;
			}
		}

		internal static void DestroyNow(Object o) {
			if (o.destroyed) return;
			if (o is GameObject g) {
				foreach (Transform child in g.transform) DestroyNow(child.gameObject);
				foreach (Component c in g.components.ToList()) DestroyNow(c);
				g.transform.SetParentLocal(null);
				GameObject.all.Remove(g);
			} else if (o is Component c) {
				if (c is MonoBehaviour b && b.awoken) {
					if (b.isActiveAndEnabled) Call(b, "OnDisable");
					Call(b, "OnDestroy");
				}
				c.gameObject.components.Remove(c);
			}
			o.destroyed = true;
		}
	}
}
