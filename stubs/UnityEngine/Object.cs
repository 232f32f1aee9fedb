// Stand-in for Unity's object model (UnityEngine.Object and GameObject): names, destruction at the
// end of the frame, cloning with Instantiate, scene lookups by name, path and tag, components and
// SendMessage. Renders nothing.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine {
	public class Object {
		public virtual string name { get; set; }
		internal bool destroyed;

		static bool Gone(Object o) { return ReferenceEquals(o, null) || o.destroyed; }
		public static bool operator ==(Object a, Object b) { return Gone(a) || Gone(b) ? Gone(a) && Gone(b) : ReferenceEquals(a, b); }
		public static bool operator !=(Object a, Object b) { return !(a == b); }
		public static implicit operator bool(Object o) { return !Gone(o); }
		public override bool Equals(object other) { return other is Object o ? this == o : other == null && destroyed; }
		public override int GetHashCode() { return base.GetHashCode(); }
		public override string ToString() { return name + " (" + GetType().FullName + ")"; }

		public static void Destroy(Object obj) {
			if (obj) Frame.toDestroy.Add(obj);
		}

		public static void DontDestroyOnLoad(Object target) {
			GameObject go = target as GameObject ?? ((Component)target).gameObject;
			go.keep = true;
		}

		public static Object Instantiate(Object original) { return Clone(original, null, null); }

		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation) {
			return Clone(original, position, rotation);
		}

		static Object Clone(Object original, Vector3? position, Quaternion? rotation) {
			if (original is Component component) {
				GameObject cloned = (GameObject)Clone(component.gameObject, position, rotation);
				return cloned.components[component.gameObject.components.IndexOf(component)];
			}
			if (!(original is GameObject source)) {
				Object copy = (Object)original.MemberwiseClone();
				copy.name = original.name + "(Clone)";
				return copy;
			}
			var map = new Dictionary<Object, Object>();
			GameObject root = CloneTree(source, null, map);
			root.name = source.name + "(Clone)";
			if (position.HasValue) root.transform.position = position.Value;
			if (rotation.HasValue) root.transform.rotation = rotation.Value;
			foreach (var pair in map.Where(p => p.Key is Component && !(p.Key is Transform))) {
				if (pair.Key is Behaviour behaviour) ((Behaviour)pair.Value).enabled = behaviour.enabled;
				for (Type type = pair.Key.GetType(); type != typeof(Component); type = type.BaseType) {
					// Only public instance fields declared below Component are copied, and only
					// direct Object references are remapped into the clone, unlike Unity, which
					// also copies private fields marked SerializeField and remaps references
					// inside arrays and lists.
					foreach (FieldInfo field in type.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.DeclaredOnly)) {
						if (field.IsDefined(typeof(NonSerializedAttribute))) continue;
						object value = field.GetValue(pair.Key);
						if (value is Object reference && map.TryGetValue(reference, out Object mapped)) value = mapped;
						field.SetValue(pair.Value, value);
					}
				}
			}
			foreach (Component c in root.GetComponentsInChildren(typeof(Component))) Frame.Awaken(c);
			return root;
		}

		static GameObject CloneTree(GameObject source, Transform parent, Dictionary<Object, Object> map) {
			GameObject copy = new GameObject(source.name);
			copy.tag = source.tag;
			copy.layer = source.layer;
			copy.activeSelf = source.activeSelf;
			map[source] = copy;
			map[source.transform] = copy.transform;
			copy.transform.SetParentLocal(parent);
			copy.transform.localPosition = source.transform.localPosition;
			copy.transform.localRotation = source.transform.localRotation;
			copy.transform.localScale = source.transform.localScale;
			foreach (Component c in source.components.Where(c => !(c is Transform))) map[c] = copy.Attach(c.GetType());
			foreach (Transform child in source.transform) CloneTree(child.gameObject, copy.transform, map);
			return copy;
		}
	}

	public enum SendMessageOptions { RequireReceiver, DontRequireReceiver }

	public sealed class GameObject : Object {
		internal static readonly List<GameObject> all = new List<GameObject>();
		internal readonly List<Component> components = new List<Component>();
		internal bool keep, asset;
		public string tag = "Untagged";
		public int layer;
		public bool activeSelf { get; internal set; } = true;
		public Transform transform { get; private set; }

		public GameObject() : this("New Game Object") {
		}

		public GameObject(string name) {
			this.name = name;
			all.Add(this);
			transform = (Transform)Attach(typeof(Transform));
		}

		public bool activeInHierarchy {
			get { return activeSelf && !asset && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
		}

		public void SetActive(bool value) {
			if (value == activeSelf) return;
			var behaviours = GetComponentsInChildren(typeof(MonoBehaviour)).Cast<MonoBehaviour>().Where(b => b.isActiveAndEnabled).ToList();
			activeSelf = value;
			if (!value) {
				foreach (MonoBehaviour b in behaviours) Frame.Call(b, "OnDisable");
			} else {
				foreach (Component c in GetComponentsInChildren(typeof(Component))) Frame.Awaken(c);
			}
		}

		internal Component Attach(Type type) {
			Component c = (Component)Activator.CreateInstance(type);
			c.gameObject = this;
			components.Add(c);
			return c;
		}

		public Component AddComponent(Type componentType) {
			Component c = Attach(componentType);
			Frame.Awaken(c);
			return c;
		}

		public T AddComponent<T>() where T : Component { return (T)AddComponent(typeof(T)); }

		public Component GetComponent(Type type) {
			return components.FirstOrDefault(c => !c.destroyed && type.IsInstanceOfType(c));
		}

		public T GetComponent<T>() { return (T)(object)GetComponent(typeof(T)); }

		public Component GetComponent(string type) {
			return components.FirstOrDefault(c => !c.destroyed && c.GetType().Name == type);
		}

		/// <summary>
		/// Inactive children and their components are included, unlike Unity, whose
		/// GetComponentsInChildren skips inactive objects unless includeInactive is passed.
		/// </summary>
		public Component[] GetComponentsInChildren(Type type) {
			var found = new List<Component>(components.Where(c => !c.destroyed && type.IsInstanceOfType(c)));
			foreach (Transform child in transform) found.AddRange(child.gameObject.GetComponentsInChildren(type));
			return found.ToArray();
		}

		public void SendMessage(string methodName, SendMessageOptions options) { SendMessage(methodName, null, options); }
		public void SendMessage(string methodName, object value) { SendMessage(methodName, value, SendMessageOptions.RequireReceiver); }

		public void SendMessage(string methodName, object value, SendMessageOptions options) {
			bool received = false;
			foreach (Component c in components.ToList()) {
				if (c.destroyed || Frame.Find(c.GetType(), methodName) == null) continue;
				received = true;
				Frame.Call(c, methodName, value);
			}
			if (!received && options == SendMessageOptions.RequireReceiver) {
				Debug.LogError("SendMessage " + methodName + " has no receiver!");
			}
		}

		static IEnumerable<GameObject> Active { get { return all.Where(g => g.activeInHierarchy).ToList(); } }

		public static GameObject Find(string name) {
			string[] parts = name.Split('/');
			IEnumerable<GameObject> found = Active.Where(g => g.name == parts[parts[0] == "" ? 1 : 0]);
			if (parts[0] == "") found = found.Where(g => g.transform.parent == null);
			foreach (string part in parts.Skip(parts[0] == "" ? 2 : 1)) {
				found = found.SelectMany(g => g.transform.children).Where(t => t.name == part && t.gameObject.activeInHierarchy).Select(t => t.gameObject);
			}
			return found.FirstOrDefault();
		}

		/// <summary>
		/// A tag that no active object carries gives null, and because tags are not defined
		/// anywhere here an unknown tag also gives null, unlike Unity, which throws for a tag
		/// missing from the tag manager.
		/// </summary>
		public static GameObject FindWithTag(string tag) { return Active.FirstOrDefault(g => g.tag == tag); }

		public static GameObject[] FindGameObjectsWithTag(string tag) { return Active.Where(g => g.tag == tag).ToArray(); }
	}
}
