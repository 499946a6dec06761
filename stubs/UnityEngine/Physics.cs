// Stand-in for the Unity engine: Physics, moving rigidbodies and reporting colliders that begin to overlap.
using System.Collections.Generic;

namespace UnityEngine {
	public static class Physics {
		static readonly HashSet<(Collider, Collider)> ignored = new HashSet<(Collider, Collider)>();
		static HashSet<(Collider, Collider)> touching = new HashSet<(Collider, Collider)>();

		public static void IgnoreCollision (Collider collider1, Collider collider2, bool ignore) {
			// Passing false does nothing here, where Unity makes the pair collide again.
			if (ignore) ignored.Add(Pair(collider1, collider2));
		}

		static (Collider, Collider) Pair (Collider a, Collider b) { return a.id < b.id ? (a, b) : (b, a); }

		internal static void Clear () {
			ignored.Clear();
			touching.Clear();
		}

		class Box {
			internal Collider collider;
			internal Rigidbody body;
			internal Vector3 min, max;
		}

		// Rigidbodies move by their velocity (gravity added), then boxes that begin to overlap get their messages.
		internal static void Step (float dt) {
			EngineLoop.bodies.RemoveAll(r => r.destroyed);
			EngineLoop.colliders.RemoveAll(c => c.destroyed);
			foreach (Rigidbody r in EngineLoop.bodies) {
				if (r.isKinematic || !r.gameObject.activeInHierarchy) continue;
				if (r.useGravity) r.velocity += new Vector3(0, -9.81f * dt, 0);
				// No contact response follows, so overlapping bodies pass through each other,
				// where Unity's solver pushes non-trigger colliders apart.
				r.transform.position += r.velocity * dt;
			}

			var boxes = new List<Box>();
			foreach (Collider c in EngineLoop.colliders) {
				if (!c.enabled || !c.gameObject.activeInHierarchy) continue;
				Vector3 s = Vector3.Scale(c.transform.lossyScale, c.size), p = c.transform.position;
				var half = new Vector3(System.Math.Abs(s.x), System.Math.Abs(s.y), System.Math.Abs(s.z)) / 2;
				if (half.x <= 0 || half.y <= 0 || half.z <= 0) continue;
				boxes.Add(new Box { collider = c, body = Body(c.transform), min = p - half, max = p + half });
			}

			var now = new HashSet<(Collider, Collider)>();
			var begun = new List<(Box, Box)>();
			for (int i = 0; i < boxes.Count; i++) {
				Box a = boxes[i];
				if (!Keen(a)) continue;
				for (int j = 0; j < boxes.Count; j++) {
					Box b = boxes[j];
					if (i == j || (Keen(b) && j < i) || (a.body is object && ReferenceEquals(a.body, b.body))) continue;
					var key = Pair(a.collider, b.collider);
					if (ignored.Contains(key) || !Overlap(a, b)) continue;
					now.Add(key);
					if (!touching.Contains(key)) begun.Add((a, b));
				}
			}
			touching = now;

			// Only Enter messages are sent; Unity also sends Stay and Exit messages.
			foreach ((Box a, Box b) in begun) {
				if (a.collider.isTrigger || b.collider.isTrigger) {
					a.collider.gameObject.Notify("OnTriggerEnter", b.collider, true);
					b.collider.gameObject.Notify("OnTriggerEnter", a.collider, true);
				} else if (a.body is object || b.body is object) {
					a.collider.gameObject.Notify("OnCollisionEnter", new Collision(b.collider), true);
					b.collider.gameObject.Notify("OnCollisionEnter", new Collision(a.collider), true);
				}
			}
		}

		// Only triggers and colliders with a rigidbody can start an event.
		static bool Keen (Box b) { return b.collider.isTrigger || b.body is object; }

		static Rigidbody Body (Transform t) {
			for (; t is object; t = t.parentT) {
				foreach (Component c in t.gameObject.components) if (c is Rigidbody r) return r;
			}
			return null;
		}

		static bool Overlap (Box a, Box b) {
			return a.min.x < b.max.x && b.min.x < a.max.x && a.min.y < b.max.y && b.min.y < a.max.y && a.min.z < b.max.z && b.min.z < a.max.z;
		}
	}
}
