// Stand-in for Unity's built-in components: Camera, colliders and Physics.Raycast (boxes in screen
// space, no simulation), Animation, AudioSource, and plain Renderer, Canvas, Rigidbody. What a
// player would see or hear is printed: "anim OBJECT CLIP", "sound OBJECT CLIP [muted]".
using System;
using System.Collections.Generic;

namespace UnityEngine {

	public class Camera : Behaviour {
		// The active camera tagged MainCamera.
		public static Camera main {
			get {
				foreach (var go in GameObject.FindGameObjectsWithTag("MainCamera")) {
					var c = go.GetComponent<Camera>();
					if (c != null) return c;
				}
				return null;
			}
		}

		// Straight ahead from the screen point: world x, y are screen pixels.
		public Ray ScreenPointToRay(Vector3 pos) {
			return new Ray(new Vector3(pos.x, pos.y, transform.position.z), Vector3.forward);
		}
	}

	public class Collider : Component {
		public bool enabled = true;
	}

	public class BoxCollider : Collider {
		public Vector3 size = Vector3.one;
	}

	public static class Physics {
		// The nearest (lowest z) active box whose x, y extent around its world position holds the ray.
		public static bool Raycast(Ray ray, out RaycastHit hitInfo) {
			hitInfo = new RaycastHit();
			float nearest = float.MaxValue;
			foreach (var go in Host.objects) {
				var box = go.GetComponent<BoxCollider>();
				if (box == null || !box.enabled || !go.activeInHierarchy) continue;
				var c = go.transform.position;
				if (!Host.Holds(c, box.size.x, box.size.y, ray.origin) || c.z >= nearest) continue;
				nearest = c.z;
				hitInfo.collider = box;
			}
			return hitInfo.collider != null;
		}
	}

	public enum WrapMode { Default = 0, Once = 1, Loop = 2, ClampForever = 8 }

	public class AnimationClip : Object {
		public float length;
		public WrapMode wrapMode;
	}

	// Play restarts the named clip and stops the rest; a clip that neither loops nor clamps stops
	// once its length has passed.
	public class Animation : Behaviour {
		[SerializeField] List<AnimationClip> clips = new List<AnimationClip>();
		AnimationClip current;
		float time;
		bool playing;

		public void AddClip(AnimationClip clip, string newName) {
			clip.name = newName;
			clips.Add(clip);
		}

		public bool Play(string animation) {
			var clip = clips.Find(c => c.name == animation);
			if (clip == null) {
				Debug.Log("The animation state " + animation + " could not be played because it couldn't be found!");
				return false;
			}
			current = clip;
			time = 0;
			playing = true;
			Console.WriteLine("anim " + name + " " + animation);
			return true;
		}

		public void Stop() { playing = false; }
		public bool IsPlaying(string name) { return playing && current.name == name; }
		public bool isPlaying { get { return playing; } }

		internal void Advance(float dt) {
			if (!playing) return;
			time += dt;
			if (current.wrapMode != WrapMode.Loop && current.wrapMode != WrapMode.ClampForever && time >= current.length) playing = false;
		}
	}

	public class AudioClip : Object {
		public float length;
	}

	// Plays until the clip's length has passed, unless it loops.
	public class AudioSource : Behaviour {
		public AudioClip clip;
		public float volume = 1;
		public bool loop;
		float time;
		bool playing;

		public bool isPlaying { get { return playing; } }

		public void Play() {
			if (clip == null) return;
			time = 0;
			playing = true;
			Console.WriteLine("sound " + name + " " + clip.name + (volume == 0 ? " muted" : ""));
		}

		public void Stop() { playing = false; }

		internal void Advance(float dt) {
			if (!playing) return;
			time += dt;
			if (!loop && time >= clip.length) playing = false;
		}
	}

	public class Sprite : Object {}

	public class Renderer : Component {
		public bool enabled = true;
		public int sortingOrder;
	}

	public class MeshRenderer : Renderer {}

	public class Canvas : Behaviour {
		public bool overrideSorting;
		public int sortingOrder;
	}

	public class Rigidbody : Component {
		public bool useGravity = true;
	}

	public interface ICanvasRaycastFilter {
		bool IsRaycastLocationValid(Vector2 sp, Camera eventCamera);
	}
}
