// Stand-in for the Unity engine: MonoBehaviour with its messages, coroutines and Invoke.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine {
	public class MonoBehaviour : Behaviour {
		internal bool awoken, live, started;   // live: OnEnable called and no OnDisable since

		static readonly Dictionary<(Type, string, bool), MethodInfo> methods = new Dictionary<(Type, string, bool), MethodInfo>();

		// A method of the script by name, private ones too, with one parameter or none.
		static MethodInfo Find (Type type, string name, bool withArg) {
			if (!methods.TryGetValue((type, name, withArg), out MethodInfo found)) {
				for (Type t = type; t != null && found == null && t != typeof(MonoBehaviour); t = t.BaseType) {
					foreach (MethodInfo m in t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)) {
						if (m.Name == name && m.GetParameters().Length == (withArg ? 1 : 0)) { found = m; break; }
					}
				}
				methods[(type, name, withArg)] = found;
			}
			return found;
		}

		object Call (MethodInfo m, object[] args) {
			try {
				return m.Invoke(this, BindingFlags.DoNotWrapExceptions, null, args, null);
			} catch (Exception e) {
				Console.Error.WriteLine(e);
				return null;
			}
		}

		// Sends a message as Unity does; one that returns IEnumerator runs as a coroutine.
		internal void Message (string name, object arg, bool hasArg = false) {
			Run(Find(GetType(), name, hasArg) ?? (hasArg ? Find(GetType(), name, false) : null), arg);
		}

		internal void Run (MethodInfo m, object arg = null) {
			if (m == null || destroyed) return;
			// A message that returns IEnumerator becomes a coroutine here, Awake included, whereas
			// Unity does not run Awake as a coroutine.
			if (Call(m, m.GetParameters().Length == 1 ? new[] { arg } : null) is IEnumerator routine) StartCoroutine(routine);
		}

		// The per-frame messages, looked up once per script type.
		internal sealed class Hooks { internal MethodInfo start, update, lateUpdate; }
		static readonly Dictionary<Type, Hooks> hooksByType = new Dictionary<Type, Hooks>();
		Hooks hooks;

		internal Hooks hook {
			get {
				if (hooks == null && !hooksByType.TryGetValue(GetType(), out hooks)) {
					hooksByType[GetType()] = hooks = new Hooks {
						start = Find(GetType(), "Start", false), update = Find(GetType(), "Update", false), lateUpdate = Find(GetType(), "LateUpdate", false)
					};
				}
				return hooks;
			}
		}

		internal void Wake () {
			if (EngineLoop.holding || destroyed || !gameObject.activeInHierarchy) return;
			if (!awoken) {
				awoken = true;
				Message("Awake", null);
			}
			if (enabled && !live && !destroyed && gameObject.activeInHierarchy) {
				live = true;
				Message("OnEnable", null);
			}
		}

		// Deactivating the object also stops the coroutines and Invokes.
		internal void Sleep (bool deactivated) {
			if (live) {
				live = false;
				Message("OnDisable", null);
			}
			if (deactivated) {
				StopAllCoroutines();
				EngineLoop.invokes.RemoveAll(i => ReferenceEquals(i.owner, this));
			}
		}

		internal override void EnabledChanged () {
			if (enabled) Wake();
			else Sleep(false);
		}

		/// <summary>
		/// Sends at most OnDisable and never OnDestroy, unlike Unity, which also calls OnDestroy on
		/// a destroyed script whose object had been active.
		/// </summary>
		internal override void Kill () {
			Sleep(true);
			base.Kill();
		}

		public Coroutine StartCoroutine (IEnumerator routine) { return Begin(routine, null); }
		public Coroutine StartCoroutine (string methodName) { return ByName(methodName, null, false); }
		public Coroutine StartCoroutine (string methodName, object value) { return ByName(methodName, value, true); }

		Coroutine ByName (string methodName, object value, bool hasArg) {
			if (!CanStart()) return null;
			MethodInfo m = Find(GetType(), methodName, hasArg);
			if (m == null) {
				Console.Error.WriteLine("StartCoroutine: " + GetType().Name + " has no method " + methodName);
				return null;
			}
			return Call(m, hasArg ? new[] { value } : null) is IEnumerator routine ? Begin(routine, methodName) : null;
		}

		bool CanStart () {
			if (!destroyed && gameObject.activeInHierarchy) return true;
			Console.Error.WriteLine("StartCoroutine: " + name + " is switched off");
			return false;
		}

		Coroutine Begin (IEnumerator routine, string methodName) {
			if (!CanStart()) return null;
			var co = new Coroutine(this, routine, methodName);
			EngineLoop.coroutines.Add(co);
			Coroutine.Step(co);
			return co;
		}

		public void StopCoroutine (string methodName) {
			foreach (Coroutine co in EngineLoop.coroutines) if (ReferenceEquals(co.owner, this) && co.name == methodName) co.done = true;
		}

		public void StopAllCoroutines () {
			foreach (Coroutine co in EngineLoop.coroutines) if (ReferenceEquals(co.owner, this)) co.done = true;
		}

		// Calls the method after time seconds of scaled time.
		public void Invoke (string methodName, float time) {
			EngineLoop.invokes.Add(new EngineLoop.Invocation { owner = this, method = methodName, due = Time.now + time });
		}
	}

	public class YieldInstruction { }

	public sealed class WaitForSeconds : YieldInstruction {
		internal readonly float seconds;
		public WaitForSeconds (float seconds) { this.seconds = seconds; }
	}

	public sealed class Coroutine : YieldInstruction {
		internal readonly MonoBehaviour owner;
		internal readonly IEnumerator routine;
		internal readonly string name;
		internal bool done;
		internal Coroutine waitingFor, waiter;
		internal int resumeFrame;
		internal double resumeAt;

		internal Coroutine (MonoBehaviour owner, IEnumerator routine, string name) {
			this.owner = owner;
			this.routine = routine;
			this.name = name;
		}

		// Its wait is over: next frame for null, scaled time for WaitForSeconds, the end of a coroutine it waits for.
		internal bool Ready {
			get { return !done && waitingFor == null && EngineLoop.frame >= resumeFrame && Time.now + 1e-5 >= resumeAt; }
		}

		// Runs the routine up to its next yield.
		internal static void Step (Coroutine co) {
			while (!co.done) {
				bool more;
				try {
					more = co.routine.MoveNext();
				} catch (Exception e) {
					Console.Error.WriteLine(e);
					more = false;
				}
				if (co.done) return;
				if (!more) {
					co.Finish();
					return;
				}
				object y = co.routine.Current;
				co.resumeFrame = EngineLoop.frame + 1;
				co.resumeAt = y is WaitForSeconds w ? Time.now + w.seconds : 0;
				Coroutine child = y as Coroutine;
				if (y is IEnumerator nested) child = co.owner.StartCoroutine(nested);
				if (child == null || y is WaitForSeconds) return;
				if (child.done) continue;
				child.waiter = co;
				co.waitingFor = child;
				return;
			}
		}

		void Finish () {
			done = true;
			Coroutine parent = waiter;
			if (parent != null && !parent.done && ReferenceEquals(parent.waitingFor, this)) {
				parent.waitingFor = null;
				Step(parent);
			}
		}
	}
}
