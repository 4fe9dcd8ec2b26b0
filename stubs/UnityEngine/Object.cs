// Stand-in for the Unity engine's object model: Object, GameObject, Component, Behaviour,
// MonoBehaviour, Transform. No rendering; the life cycle is driven by Host.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine {

	// Marks a non-public field that Instantiate copies, as Unity's serializer does.
	[AttributeUsage(AttributeTargets.Field)]
	public class SerializeField : Attribute {}

	public class Object {
		string objectName;
		internal bool destroyed;

		public virtual string name { get { return objectName; } set { objectName = value; } }

		// A destroyed object compares equal to null, as in Unity.
		static bool Dead(Object o) { return (object)o == null || o.destroyed; }
		public static bool operator ==(Object a, Object b) {
			if (Dead(a) || Dead(b)) return Dead(a) && Dead(b);
			return ReferenceEquals(a, b);
		}
		public static bool operator !=(Object a, Object b) { return !(a == b); }
		public static implicit operator bool(Object o) { return !Dead(o); }
		public override bool Equals(object o) { return o is Object x ? this == x : o == null && Dead(this); }
		public override int GetHashCode() { return base.GetHashCode(); }
		public override string ToString() { return name; }

		// Takes effect at the end of the frame, or t seconds later.
		public static void Destroy(Object obj, float t = 0f) {
			// Only a GameObject is queued for destruction here; a component passed in is ignored,
			// while Unity removes that component from its object.
			if (obj is GameObject go) Host.Doom(go, t);
		}

		public static void DontDestroyOnLoad(Object target) {
			// A component passed in is ignored here, while Unity keeps that component's whole
			// GameObject across scene loads.
			if (target is GameObject go) go.keep = true;
		}

		// Deep-copies the object tree; references inside the tree point at the copies.
		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation) {
			var map = new Dictionary<object, object>();
			// The cast makes a component passed as original throw InvalidCastException here, while
			// Unity clones that component's GameObject and returns the copied component.
			var clone = CloneTree((GameObject)original, map);
			foreach (var pair in map)
				if (pair.Key is Component c && !(c is Transform)) CopyFields(c, (Component)pair.Value, map);
			clone.name = original.name + "(Clone)";
			clone.transform.localPosition = position;
			clone.transform.localRotation = rotation;
			Host.Wake(clone);
			return clone;
		}

		static GameObject CloneTree(GameObject o, Dictionary<object, object> map) {
			var c = new GameObject(o.name, o.transform is RectTransform ? new[] { typeof(RectTransform) } : new Type[0]);
			c.tag = o.tag;
			c.activeSelf = o.activeSelf;
			map[o] = c;
			map[o.transform] = c.transform;
			c.transform.localPosition = o.transform.localPosition;
			c.transform.localRotation = o.transform.localRotation;
			c.transform.localScale = o.transform.localScale;
			if (o.transform is RectTransform r) ((RectTransform)c.transform).sizeDelta = r.sizeDelta;
			foreach (var comp in o.components) {
				if (comp is Transform) continue;
				var cc = (Component)Activator.CreateInstance(comp.GetType());
				cc.gameObject = c;
				c.components.Add(cc);
				map[comp] = cc;
			}
			foreach (var child in o.transform.children.ToArray())
				CloneTree(child.gameObject, map).transform.SetParent(c.transform, false);
			return c;
		}

		// Public and [SerializeField] fields, as Unity's serializer copies them.
		static void CopyFields(Component from, Component to, Dictionary<object, object> map) {
			for (var t = from.GetType(); t != typeof(Component); t = t.BaseType) {
				foreach (var f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)) {
					if (!f.IsPublic && f.GetCustomAttribute<SerializeField>() == null) continue;
					f.SetValue(to, Remap(f.GetValue(from), map));
				}
			}
		}

		static object Remap(object v, Dictionary<object, object> map) {
			if (v is Array a) {
				var copy = (Array)a.Clone();
				for (int i = 0; i < copy.Length; i++) copy.SetValue(Remap(copy.GetValue(i), map), i);
				return copy;
			}
			return v != null && map.TryGetValue(v, out var c) ? c : v;
		}
	}

	public class GameObject : Object {
		internal readonly List<Component> components = new List<Component>();
		internal bool keep;
		public string tag = "Untagged";
		public bool activeSelf { get; internal set; } = true;

		public GameObject(string name = "New Game Object", params Type[] components) {
			this.name = name;
			var t = Array.IndexOf(components, typeof(RectTransform)) >= 0 ? new RectTransform() : new Transform();
			t.gameObject = this;
			this.components.Add(t);
			Host.objects.Add(this);
			foreach (var type in components)
				if (type != typeof(RectTransform)) AddComponent(type);
		}

		public Transform transform { get { return (Transform)components[0]; } }
		public GameObject gameObject { get { return this; } }

		public bool activeInHierarchy {
			get { return activeSelf && (transform.parentT == null || transform.parentT.gameObject.activeInHierarchy); }
		}

		/// <summary>
		/// Deactivating sends no message to the behaviours here, while Unity calls OnDisable, and
		/// OnEnable on reactivation.
		/// </summary>
		public void SetActive(bool value) {
			activeSelf = value;
			if (value) Host.Wake(this);
		}

		public T GetComponent<T>() {
			foreach (var c in components) if (c is T t) return t;
			return default(T);
		}

		// This object and its active descendants, depth first.
		public T[] GetComponentsInChildren<T>() {
			var found = new List<T>();
			Collect(this, found);
			return found.ToArray();
		}

		static void Collect<T>(GameObject go, List<T> found) {
			if (!go.activeInHierarchy) return;
			foreach (var c in go.components) if (c is T x) found.Add(x);
			foreach (var child in go.transform.children) Collect(child.gameObject, found);
		}

		public T AddComponent<T>() where T : Component { return (T)AddComponent(typeof(T)); }

		public Component AddComponent(Type type) {
			var c = (Component)Activator.CreateInstance(type);
			c.gameObject = this;
			components.Add(c);
			if (c is MonoBehaviour mb && activeInHierarchy && !Host.building) mb.Awaken();
			return c;
		}

		// How the Android side calls in: every behaviour's method of that name, with the value if it takes one.
		public void SendMessage(string methodName, object value = null) {
			bool received = false;
			foreach (var c in components.ToArray()) {
				if (!(c is MonoBehaviour)) continue;
				var m = c.GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
				if (m == null) continue;
				received = true;
				m.Invoke(c, BindingFlags.DoNotWrapExceptions, null, m.GetParameters().Length == 0 ? null : new[] { value }, null);
			}
			if (!received) Debug.Log("SendMessage " + methodName + " has no receiver!");
		}

		public static GameObject Find(string name) {
			foreach (var go in Host.objects) if (go.name == name && go.activeInHierarchy) return go;
			return null;
		}

		public static GameObject[] FindGameObjectsWithTag(string tag) {
			return Host.objects.FindAll(go => go.tag == tag && go.activeInHierarchy).ToArray();
		}

		public static GameObject FindGameObjectWithTag(string tag) {
			var all = FindGameObjectsWithTag(tag);
			return all.Length > 0 ? all[0] : null;
		}
	}

	public class Component : Object {
		public GameObject gameObject { get; internal set; }
		public Transform transform { get { return gameObject.transform; } }
		public override string name { get { return gameObject.name; } set { gameObject.name = value; } }
		public string tag { get { return gameObject.tag; } set { gameObject.tag = value; } }

		public T GetComponent<T>() { return gameObject.GetComponent<T>(); }

		public T[] GetComponentsInChildren<T>() { return gameObject.GetComponentsInChildren<T>(); }
	}

	public class Behaviour : Component {
		public bool enabled = true;
	}

	// Awake, Start, Update, LateUpdate and OnDestroy are found by name, as Unity does.
	public class MonoBehaviour : Behaviour {
		/// <summary>
		/// OnEnable, OnDisable and FixedUpdate are never called by this stub, unlike Unity.
		/// </summary>
		static readonly string[] messages = { "Awake", "Start", "Update", "LateUpdate", "OnDestroy" };
		static readonly Dictionary<Type, MethodInfo[]> cache = new Dictionary<Type, MethodInfo[]>();
		internal bool awoken, started;

		internal void Call(int message) {
			if (!cache.TryGetValue(GetType(), out var methods)) {
				methods = Array.ConvertAll(messages, m => GetType().GetMethod(m, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, Type.EmptyTypes, null));
				cache[GetType()] = methods;
			}
			// As in Unity, an exception fails only this call: it is logged and the frame goes on.
			try {
				methods[message]?.Invoke(this, BindingFlags.DoNotWrapExceptions, null, null, null);
			} catch (Exception e) {
				Debug.Log(e);
			}
		}

		internal void Awaken() {
			if (awoken) return;
			awoken = true;
			Call(0);
		}
	}

	public class Transform : Component, IEnumerable {
		internal Transform parentT;
		internal readonly List<Transform> children = new List<Transform>();
		public Vector3 localPosition;
		public Quaternion localRotation = Quaternion.identity;
		public Vector3 localScale = Vector3.one;

		// World position is the parent's world position plus localPosition: no rotation or scale.
		public Vector3 position {
			get { return parentT == null ? localPosition : parentT.position + localPosition; }
			set { localPosition = parentT == null ? value : value - parentT.position; }
		}
		/// <summary>
		/// This gives only the local rotation, while Unity's rotation also composes the rotations
		/// of all parents.
		/// </summary>
		public Quaternion rotation { get { return localRotation; } set { localRotation = value; } }
		public Transform parent { get { return parentT; } set { SetParent(value); } }
		public int childCount { get { return children.Count; } }
		public Transform GetChild(int index) { return children[index]; }
		public IEnumerator GetEnumerator() { return children.GetEnumerator(); }

		public void SetParent(Transform p) { SetParent(p, true); }

		public void SetParent(Transform p, bool worldPositionStays) {
			var world = position;
			parentT?.children.Remove(this);
			parentT = p;
			p?.children.Add(this);
			if (worldPositionStays) position = world;
		}

		// In the object's own axes, as Unity's default Space.Self.
		public void Translate(Vector3 translation) { localPosition = localPosition + localRotation * translation; }
		public void Rotate(Vector3 eulers) { localRotation = localRotation * Quaternion.Euler(eulers); }
	}

	public class RectTransform : Transform {
		public Vector2 sizeDelta;
	}
}
