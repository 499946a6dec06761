// Stand-in for the Unity engine: the built-in components the game uses (camera, light, animation, audio, particles, physics bodies).
using System;
using System.Collections.Generic;

namespace UnityEngine {
	public class Camera : Behaviour {
		public float depth;
		public float farClipPlane = 1000;

		// The first enabled camera on an active object tagged "MainCamera".
		public static Camera main {
			get {
				foreach (GameObject g in EngineLoop.objects) {
					if (g.tag != "MainCamera" || !g.activeInHierarchy) continue;
					foreach (Component c in g.components) if (c is Camera cam && cam.enabled) return cam;
				}
				return null;
			}
		}
	}

	public class Light : Behaviour {
		public float intensity = 1;
	}

	public class AnimationState {
		public float speed = 1;
		public float length = 1;
	}

	// Keeps the clip now playing; a clip the scene gives none for is a placeholder of 1 s.
	public class Animation : Behaviour {
		readonly Dictionary<string, AnimationState> states = new Dictionary<string, AnimationState>();
		string playing;

		public AnimationState this[string name] {
			get {
				if (!states.TryGetValue(name, out AnimationState s)) states[name] = s = new AnimationState();
				return s;
			}
		}

		public bool Play (string animation) {
			playing = animation;
			return true;
		}

		public void CrossFade (string animation) { playing = animation; }
		public bool IsPlaying (string name) { return playing == name; }
	}

	public class ParticleSystem : Component {
		public bool isPlaying { get; private set; }
		public void Play () { isPlaying = true; }
		public void Stop () { isPlaying = false; }
	}

	public class AudioClip : Object {
		public AudioClip (string name) { this.name = name; }
	}

	public class AudioSource : Behaviour {
		public float volume = 1;

		// Nothing is heard here: the music is only started and stopped.
		public void Play () { }
		public void Stop () { }

		// The clip's name goes to EngineLoop.sounds.
		public void PlayOneShot (AudioClip clip) {
			if (clip == null) Console.Error.WriteLine("PlayOneShot: no clip given");
			else if (!enabled || !gameObject.activeInHierarchy) Console.Error.WriteLine("PlayOneShot: " + name + " is switched off");
			else EngineLoop.sounds.Add(clip.name);
		}
	}

	public class Renderer : Component {
		public bool enabled = true;
	}

	// An axis-aligned box of size (times the lossy scale) around the object's position.
	public class Collider : Component {
		public bool enabled = true;
		public bool isTrigger;
		public Vector3 size = Vector3.one;
	}

	public class BoxCollider : Collider { }

	public class CharacterController : Collider {
		// Moves the transform (no collision response); a disabled controller does not move.
		public void Move (Vector3 motion) {
			if (enabled && gameObject.activeInHierarchy) transform.position += motion;
		}
	}

	public class Rigidbody : Component {
		public bool isKinematic;
		public bool useGravity = true;
		public Vector3 velocity;
	}

	public class Collision {
		public Collider collider { get; }
		public Transform transform { get { return collider.transform; } }
		public GameObject gameObject { get { return collider.gameObject; } }

		internal Collision (Collider other) { collider = other; }
	}
}
