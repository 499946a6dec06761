// Stand-in for the Unity engine: Object, GameObject, Component and Behaviour.
using System.Collections.Generic;

namespace UnityEngine {
	public class Object {
		static long serial;
		internal readonly long id = ++serial;
		internal bool destroyed;
		string objectName;

		public virtual string name { get { return objectName; } set { objectName = value; } }

		// Marks the object destroyed at once: no more messages, and it compares == null.
		public static void Destroy (Object obj) {
			// Unity would keep the object alive until after the current Update loop.
			if (obj is null || obj.destroyed) return;
			if (obj is GameObject g) g.Kill();
			else if (obj is Transform) Debug.Log("Destroy: the transform of " + obj.name + " goes only with its object");
			else if (obj is Component c) c.Kill();
			else obj.destroyed = true;
		}

		// Objects and components on active GameObjects (all of them with includeInactive), in creation order.
		public static T[] FindObjectsOfType<T> (bool includeInactive = false) where T : Object {
			var found = new List<T>();
			foreach (GameObject g in EngineLoop.objects) {
				if (!includeInactive && !g.activeInHierarchy) continue;
				if (g is T self) found.Add(self);
				foreach (Component c in g.components) if (c is T t) found.Add(t);
			}
			return found.ToArray();
		}

		public static T FindObjectOfType<T> () where T : Object {
			T[] all = FindObjectsOfType<T>();
			return all.Length > 0 ? all[0] : null;
		}

		// Unity's null: a destroyed object equals null.
		public static bool operator == (Object a, Object b) {
			bool aNull = a is null || a.destroyed, bNull = b is null || b.destroyed;
			if (aNull || bNull) return aNull && bNull;
			return ReferenceEquals(a, b);
		}
		public static bool operator != (Object a, Object b) { return !(a == b); }
		public static implicit operator bool (Object o) { return o != null; }
		public override bool Equals (object o) { return o is Object u ? this == u : o is null && destroyed; }
		public override int GetHashCode () { return id.GetHashCode(); }
		/// <summary>
		/// Gives the name only, where Unity's ToString adds the type in parentheses.
		/// </summary>
		public override string ToString () { return name; }
	}

	public sealed class GameObject : Object {
		internal readonly List<Component> components = new List<Component>();
		bool active = true;
		public string tag = "Untagged";
		public Transform transform { get; }

		public GameObject (string name) {
			this.name = name;
			transform = new Transform { gameObject = this };
			components.Add(transform);
			EngineLoop.objects.Add(this);
		}

		public bool activeSelf { get { return active; } }
		public bool activeInHierarchy {
			get { return active && !destroyed && (transform.parentT is null || transform.parentT.gameObject.activeInHierarchy); }
		}

		public void SetActive (bool value) {
			if (active == value || destroyed) return;
			bool was = activeInHierarchy;
			active = value;
			Changed(was);
		}

		// Called after activeSelf or the parent changed: wakes or puts to sleep what changed state.
		internal void Changed (bool was) {
			if (was != activeInHierarchy && !EngineLoop.holding) Spread(this, !was);
		}

		static void Spread (GameObject g, bool on) {
			foreach (Component c in g.components.ToArray()) {
				if (c is MonoBehaviour m) {
					if (on) m.Wake();
					else m.Sleep(true);
				}
			}
			foreach (Transform t in g.transform.children.ToArray()) if (t.gameObject.active) Spread(t.gameObject, on);
		}

		public T GetComponent<T> () {
			foreach (Component c in components) if (c is T t) return t;
			return default(T);
		}

		// Depth first, self included; only active objects unless includeInactive.
		public T[] GetComponentsInChildren<T> (bool includeInactive = false) {
			var found = new List<T>();
			Collect(this, found, includeInactive);
			return found.ToArray();
		}

		static void Collect<T> (GameObject g, List<T> found, bool all) {
			if (!all && !g.activeInHierarchy) return;
			foreach (Component c in g.components) if (c is T t) found.Add(t);
			foreach (Transform child in g.transform.children) Collect(child.gameObject, found, all);
		}

		public T AddComponent<T> () where T : Component {
			T c = System.Activator.CreateInstance<T>();
			c.gameObject = this;
			components.Add(c);
			EngineLoop.Register(c);
			(c as MonoBehaviour)?.Wake();
			return c;
		}

		public void SendMessage (string methodName) {
			// Nothing is logged when no script has the method, whereas Unity's SendMessage by
			// default logs a no-receiver error.
			if (activeInHierarchy) Notify(methodName, null, false);
		}

		internal void Notify (string methodName, object arg, bool hasArg) {
			foreach (Component c in components.ToArray()) if (c is MonoBehaviour m) m.Message(methodName, arg, hasArg);
		}

		public static GameObject Find (string name) {
			// The name is compared whole, where Unity also reads a name containing / as a path
			// through the hierarchy.
			foreach (GameObject g in EngineLoop.objects) if (g.name == name && g.activeInHierarchy) return g;
			return null;
		}

		public static GameObject FindWithTag (string tag) {
			// A tag that is not defined gives null here, unlike Unity, which throws.
			foreach (GameObject g in EngineLoop.objects) if (g.tag == tag && g.activeInHierarchy) return g;
			return null;
		}

		internal void Kill () {
			if (activeInHierarchy && !EngineLoop.holding) Spread(this, false);
			transform.parentT?.children.RemoveAll(t => ReferenceEquals(t, transform));
			MarkDead(this);
		}

		internal static void MarkDead (GameObject g) {
			g.destroyed = true;
			EngineLoop.objects.RemoveAll(o => ReferenceEquals(o, g));
			foreach (Component c in g.components) {
				c.destroyed = true;
				(c as MonoBehaviour)?.StopAllCoroutines();
			}
			foreach (Transform child in g.transform.children) MarkDead(child.gameObject);
		}
	}

	public class Component : Object {
		public GameObject gameObject { get; internal set; }
		public Transform transform { get { return gameObject.transform; } }
		public override string name { get { return gameObject.name; } set { gameObject.name = value; } }
		public string tag { get { return gameObject.tag; } set { gameObject.tag = value; } }

		public T GetComponent<T> () { return gameObject.GetComponent<T>(); }
		public T[] GetComponentsInChildren<T> (bool includeInactive = false) { return gameObject.GetComponentsInChildren<T>(includeInactive); }

		internal virtual void Kill () {
			destroyed = true;
			gameObject.components.RemoveAll(c => ReferenceEquals(c, this));
		}
	}

	public class Behaviour : Component {
		bool on = true;

		public bool enabled {
			get { return on; }
			set {
				if (on == value) return;
				on = value;
				EnabledChanged();
			}
		}

		internal virtual void EnabledChanged () { }
	}
}
