// Stand-in for the Unity engine: the host's loop (EngineLoop, not Unity API) and Time, Input, KeyCode, Screen, Application, Debug.
using System;
using System.Collections.Generic;

namespace UnityEngine {
	public static class EngineLoop {
		// One builder per build index, filled by the host.
		public static readonly List<Action> scenes = new List<Action>();
		// Names of the clips played by AudioSource.PlayOneShot.
		public static readonly List<string> sounds = new List<string>();
		// Set by Application.Quit.
		public static bool quit;

		internal class Invocation {
			internal MonoBehaviour owner;
			internal string method;
			internal double due;
		}

		internal static readonly List<GameObject> objects = new List<GameObject>();   // in creation order
		internal static readonly List<MonoBehaviour> behaviours = new List<MonoBehaviour>();   // added components, pruned each frame
		internal static readonly List<Collider> colliders = new List<Collider>();
		internal static readonly List<Rigidbody> bodies = new List<Rigidbody>();
		internal static readonly List<Coroutine> coroutines = new List<Coroutine>();
		internal static readonly List<Invocation> invokes = new List<Invocation>();
		internal static bool holding, inFrame;   // holding: a scene builder runs, Awake/OnEnable wait
		internal static int frame, activeScene, pendingScene = -1;
		static readonly Queue<(bool, Vector3)> mouse = new Queue<(bool, Vector3)>();
		static readonly Queue<KeyCode> keys = new Queue<KeyCode>();

		// One frame: Start, Update, coroutines, Invokes, LateUpdate, physics, then a pending scene load.
		public static void Frame (float seconds) {
			inFrame = true;
			frame++;
			Time.Advance(seconds);
			if (mouse.Count > 0) {
				(bool pressed, Vector3 position) = mouse.Dequeue();
				Input.Next(pressed, position);
			} else Input.Next(Input.GetMouseButton(0), Input.mousePosition);
			Input.keyDown = keys.Count > 0 ? keys.Dequeue() : KeyCode.None;

			behaviours.RemoveAll(m => m.destroyed);
			MonoBehaviour[] all = behaviours.ToArray();
			foreach (MonoBehaviour m in all) {
				if (m.live && !m.started) {
					m.started = true;
					m.Run(m.hook.start);
				}
			}
			foreach (MonoBehaviour m in all) if (m.live && m.started) m.Run(m.hook.update);
			foreach (Coroutine co in coroutines.ToArray()) if (co.Ready) Coroutine.Step(co);
			coroutines.RemoveAll(co => co.done);
			foreach (Invocation i in invokes.ToArray()) {
				if (Time.now + 1e-5 >= i.due && invokes.Remove(i)) i.owner.Message(i.method, null);
			}
			foreach (MonoBehaviour m in all) if (m.live && m.started) m.Run(m.hook.lateUpdate);
			Physics.Step(Time.deltaTime);
			inFrame = false;

			if (pendingScene >= 0) {
				int index = pendingScene;
				pendingScene = -1;
				Load(index);
			}
			PlayerPrefs.WriteIfChanged();
		}

		// Frames of 1/30 s until the given seconds of real time have passed.
		public static void Run (float seconds) {
			int frames = (int)Math.Ceiling(seconds * 30 - 1e-4);
			for (int i = 0; i < frames; i++) Frame(1f / 30f);
		}

		// The mouse (or touch) state for the next frame; positions in pixels, origin bottom-left.
		public static void Mouse (bool pressed, Vector3 position) {
			mouse.Enqueue((pressed, position));
		}

		// A key pressed in the next frame.
		public static void Key (KeyCode key) {
			keys.Enqueue(key);
		}

		internal static void Register (Component c) {
			if (c is MonoBehaviour m) behaviours.Add(m);
			else if (c is Collider col) colliders.Add(col);
			else if (c is Rigidbody r) bodies.Add(r);
		}

		// Destroys every object, then builds the scene with Awake/OnEnable held until the builder returns.
		internal static void Load (int index) {
			foreach (GameObject g in objects.ToArray()) {
				if (g.activeInHierarchy) foreach (Component c in g.components.ToArray()) (c as MonoBehaviour)?.Sleep(true);
			}
			foreach (GameObject g in objects.ToArray()) {
				g.destroyed = true;
				foreach (Component c in g.components) c.destroyed = true;
			}
			objects.Clear();
			behaviours.Clear();
			colliders.Clear();
			bodies.Clear();
			coroutines.Clear();
			invokes.Clear();
			Physics.Clear();
			activeScene = index;
			holding = true;
			try {
				scenes[index]();
			} finally {
				holding = false;
			}
			foreach (GameObject g in objects.ToArray()) {
				if (g.activeInHierarchy) foreach (Component c in g.components.ToArray()) (c as MonoBehaviour)?.Wake();
			}
		}
	}

	// Advanced only by EngineLoop frames, never by the wall clock.
	public static class Time {
		internal static double now, real;

		public static float deltaTime { get; private set; }
		public static float timeScale { get; set; } = 1;
		public static float realtimeSinceStartup { get { return (float)real; } }

		internal static void Advance (float seconds) {
			deltaTime = seconds * timeScale;
			now += deltaTime;
			real += seconds;
		}
	}

	public static class Input {
		static bool down, up, held;
		static Vector3 position;

		public static Vector3 mousePosition { get { return position; } }
		public static bool GetMouseButtonDown (int button) { return button == 0 && down; }
		public static bool GetMouseButtonUp (int button) { return button == 0 && up; }
		public static bool GetMouseButton (int button) { return button == 0 && held; }

		internal static KeyCode keyDown;
		public static bool GetKeyDown (KeyCode key) { return key != KeyCode.None && key == keyDown; }

		internal static void Next (bool pressed, Vector3 at) {
			down = pressed && !held;
			up = !pressed && held;
			held = pressed;
			position = at;
		}
	}

	public enum KeyCode { None, Escape }

	public static class Screen {
		public static int width { get; set; } = 960;
		public static int height { get; set; } = 640;
	}

	public static class Application {
		public static void Quit () { EngineLoop.quit = true; }
	}

	public static class Debug {
		public static void Log (object message) { Console.Error.WriteLine(message); }
	}
}
