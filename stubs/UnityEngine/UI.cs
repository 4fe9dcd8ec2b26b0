// Stand-in for Unity's UI package (UnityEngine.UI) and the event system's selection: plain fields,
// a Button's click listeners, one selected object at a time.
using System;
using System.Collections.Generic;
using UnityEngine.EventSystems;

namespace UnityEngine.EventSystems {

	public class EventSystem {
		public static EventSystem current = new EventSystem();
		public GameObject currentSelectedGameObject { get; private set; }
		public void SetSelectedGameObject(GameObject selected) { currentSelectedGameObject = selected; }
	}
}

namespace UnityEngine.UI {

	public struct SpriteState {
		public Sprite highlightedSprite, pressedSprite, disabledSprite;
	}

	public class Selectable : MonoBehaviour {
		public bool interactable = true;
		public SpriteState spriteState;

		public void Select() { EventSystem.current.SetSelectedGameObject(gameObject); }
	}

	public class Button : Selectable {
		public class ButtonClickedEvent {
			readonly List<Action> calls = new List<Action>();
			public void AddListener(Action call) { calls.Add(call); }
			// A listener's exception is logged; the other listeners still run.
			public void Invoke() {
				foreach (var call in calls.ToArray()) {
					try { call(); } catch (Exception e) { Debug.Log(e); }
				}
			}
		}

		public ButtonClickedEvent onClick = new ButtonClickedEvent();
	}

	public class Image : MonoBehaviour {
		public Sprite sprite;
		public Color color = Color.white;
		public float fillAmount = 1;

		public RectTransform rectTransform { get { return transform as RectTransform; } }
		public void SetNativeSize() {}
	}
}
