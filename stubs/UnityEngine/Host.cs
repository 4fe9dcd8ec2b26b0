// Stand-in for the Unity player loop: scenes registered by name, frames, presses and keys.
// Not part of Unity's API; the host program (example/) drives the game through it.
using System;
using System.Collections.Generic;

namespace UnityEngine {

	public static class Host {
		internal static readonly List<GameObject> objects = new List<GameObject>();
		static readonly Dictionary<string, Action> scenes = new Dictionary<string, Action>();
		static readonly List<KeyValuePair<GameObject, double>> doomed = new List<KeyValuePair<GameObject, double>>();
		internal static bool building;
		internal static double clock;
		internal static string pendingScene;

		// A scene is built in code; Awake runs once the whole scene stands, in creation order.
		public static void Register(string scene, Action build) { scenes[scene] = build; }

		public static void Load(string scene) {
			if (!scenes.TryGetValue(scene, out var build)) {
				Debug.Log("Scene '" + scene + "' couldn't be loaded");
				return;
			}
			foreach (var go in objects.ToArray())
				if (go.transform.parent == null && !go.keep) DestroyNow(go);
			Console.WriteLine("scene " + scene);
			building = true;
			try { build(); } finally { building = false; }
			foreach (var go in objects.ToArray()) Wake(go, false);
		}

		// One frame: Start, Update, a UI click, animation and sound time, LateUpdate, then destroys and a scene load.
		public static void Frame() {
			Time.deltaTime = 1f / (Application.targetFrameRate > 0 ? Application.targetFrameRate : 30);
			clock += Time.deltaTime;
			var live = objects.ToArray();
			foreach (var mb in Behaviours(live)) if (!mb.started) { mb.started = true; mb.Call(1); }
			foreach (var mb in Behaviours(live)) if (mb.started) mb.Call(2);
			// A Button's click comes with the release, after the scripts have seen the press.
			if (Input.mouseDown) Click(Input.mousePosition);
			foreach (var go in live) {
				if (!go.activeInHierarchy) continue;
				foreach (var c in go.components) {
					if (c is Animation a) a.Advance(Time.deltaTime);
					if (c is AudioSource s) s.Advance(Time.deltaTime);
				}
			}
			foreach (var mb in Behaviours(live)) if (mb.started) mb.Call(3);
			var due = doomed.FindAll(d => d.Value <= clock + 1e-6);
			doomed.RemoveAll(d => d.Value <= clock + 1e-6);
			foreach (var d in due) DestroyNow(d.Key);
			Input.Clear();
			if (pendingScene != null) {
				var scene = pendingScene;
				pendingScene = null;
				Load(scene);
			}
		}

		public static void Press(Vector3 screenPoint) {
			Input.mouseDown = true;
			Input.mousePosition = screenPoint;
			Frame();
		}

		public static void PressKeys(params KeyCode[] keys) {
			Input.keys.AddRange(keys);
			Frame();
		}

		// Enabled behaviours on active objects, checked as each is reached.
		static IEnumerable<MonoBehaviour> Behaviours(GameObject[] live) {
			foreach (var go in live) {
				foreach (var c in go.components.ToArray())
					if (c is MonoBehaviour mb && mb.awoken && mb.enabled && !go.destroyed && go.activeInHierarchy) yield return mb;
			}
		}

		// As the graphic raycaster: the topmost active, enabled Image or Button whose rect, scaled by its
		// parents, holds the point and whose raycast filter lets it; topmost is the higher sorting order
		// of its nearest overriding Canvas, then the later drawn. Its nearest Button is selected and clicked.
		static void Click(Vector3 p) {
			GameObject top = null;
			int topOrder = int.MinValue;
			foreach (var go in Drawn()) {
				var rt = go.transform as RectTransform;
				Behaviour graphic = go.GetComponent<UI.Image>();
				if (graphic == null) graphic = go.GetComponent<UI.Button>();
				if (rt == null || graphic == null || !graphic.enabled || !go.activeInHierarchy) continue;
				float sx = rt.sizeDelta.x, sy = rt.sizeDelta.y;
				for (var t = go.transform; t != null; t = t.parent) { sx *= t.localScale.x; sy *= t.localScale.y; }
				if (!Holds(go.transform.position, sx, sy, p)) continue;
				var filter = go.GetComponent<ICanvasRaycastFilter>();
				if (filter != null && !filter.IsRaycastLocationValid(new Vector2(p.x, p.y), Camera.main)) continue;
				int order = 0;
				for (var t = go.transform; t != null; t = t.parent) {
					var canvas = t.GetComponent<Canvas>();
					if (canvas != null && canvas.overrideSorting) { order = canvas.sortingOrder; break; }
				}
				if (order >= topOrder) { top = go; topOrder = order; }
			}
			for (var t = top?.transform; t != null; t = t.parent) {
				var b = t.GetComponent<UI.Button>();
				if (b == null) continue;
				if (b.enabled && b.interactable) {
					b.Select();
					b.onClick.Invoke();
				}
				break;
			}
		}

		// Every object in drawing order: roots as made, each before its children.
		static IEnumerable<GameObject> Drawn() {
			var stack = new Stack<Transform>();
			for (int i = objects.Count - 1; i >= 0; i--) if (objects[i].transform.parent == null) stack.Push(objects[i].transform);
			while (stack.Count > 0) {
				var t = stack.Pop();
				yield return t.gameObject;
				for (int i = t.children.Count - 1; i >= 0; i--) stack.Push(t.children[i]);
			}
		}

		// Whether the w x h box around centre holds the point's x, y; an empty box holds nothing.
		internal static bool Holds(Vector3 centre, float w, float h, Vector3 p) {
			return w > 0 && h > 0 && Math.Abs(p.x - centre.x) * 2 <= w && Math.Abs(p.y - centre.y) * 2 <= h;
		}

		// Awake for the objects of this tree that are active, in creation order.
		internal static void Wake(GameObject root, bool subtree = true) {
			if (building) return;
			if (root.activeInHierarchy)
				foreach (var c in root.components.ToArray()) (c as MonoBehaviour)?.Awaken();
			if (subtree)
				foreach (var child in root.transform.children.ToArray()) Wake(child.gameObject);
		}

		internal static void Doom(GameObject go, float delay) {
			doomed.Add(new KeyValuePair<GameObject, double>(go, clock + delay));
		}

		static void DestroyNow(GameObject go) {
			if (go.destroyed) return;
			foreach (var child in go.transform.children.ToArray()) DestroyNow(child.gameObject);
			go.destroyed = true;
			foreach (var c in go.components) {
				c.destroyed = true;
				if (c is MonoBehaviour mb && mb.awoken) mb.Call(4);
			}
			// By reference: a destroyed object equals every other destroyed one.
			go.transform.parent?.children.RemoveAll(t => ReferenceEquals(t, go.transform));
			objects.RemoveAll(o => ReferenceEquals(o, go));
		}
	}
}
