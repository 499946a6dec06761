// Stand-in for the Unity engine: Transform, an object's place in the hierarchy and in the world.
using System.Collections.Generic;

namespace UnityEngine {
	public enum Space { World, Self }

	public class Transform : Component {
		internal Transform parentT;
		internal readonly List<Transform> children = new List<Transform>();

		public Vector3 localPosition { get; set; }
		public Quaternion localRotation { get; set; } = Quaternion.identity;
		public Vector3 localScale { get; set; } = Vector3.one;

		// World values follow the parent chain (position, rotation and scale).
		public Vector3 position {
			get { return parentT is null ? localPosition : parentT.TransformPoint(localPosition); }
			set { localPosition = parentT is null ? value : parentT.InverseTransformPoint(value); }
		}
		public Quaternion rotation {
			get { return parentT is null ? localRotation : parentT.rotation * localRotation; }
			set { localRotation = parentT is null ? value : Quaternion.Inverse(parentT.rotation) * value; }
		}
		public Vector3 lossyScale { get { return parentT is null ? localScale : Vector3.Scale(parentT.lossyScale, localScale); } }
		public Vector3 eulerAngles { get { return rotation.eulerAngles; } set { rotation = Quaternion.Euler(value); } }
		public Vector3 forward { get { return rotation * Vector3.forward; } }

		public Transform parent { get { return parentT; } set { SetParent(value); } }
		/// <summary>
		/// An index out of range throws ArgumentOutOfRangeException from the list, where Unity
		/// throws UnityException.
		/// </summary>
		public Transform GetChild (int index) { return children[index]; }

		// Keeps the world position, rotation and scale unless told otherwise.
		public void SetParent (Transform newParent, bool worldPositionStays = true) {
			if (newParent is object && newParent.destroyed) newParent = null;
			bool was = gameObject.activeInHierarchy;
			Vector3 pos = position, scale = lossyScale;
			Quaternion rot = rotation;
			parentT?.children.RemoveAll(t => ReferenceEquals(t, this));
			parentT = newParent;
			newParent?.children.Add(this);
			if (worldPositionStays) {
				position = pos;
				rotation = rot;
				localScale = newParent is null ? scale : Divide(scale, newParent.lossyScale);
			}
			gameObject.Changed(was);
		}

		internal Vector3 TransformPoint (Vector3 p) {
			Vector3 q = localPosition + localRotation * Vector3.Scale(localScale, p);
			return parentT is null ? q : parentT.TransformPoint(q);
		}

		internal Vector3 InverseTransformPoint (Vector3 p) {
			Vector3 q = parentT is null ? p : parentT.InverseTransformPoint(p);
			return Divide(Quaternion.Inverse(localRotation) * (q - localPosition), localScale);
		}

		static Vector3 Divide (Vector3 a, Vector3 b) {
			return new Vector3(b.x == 0 ? 0 : a.x / b.x, b.y == 0 ? 0 : a.y / b.y, b.z == 0 ? 0 : a.z / b.z);
		}

		public void LookAt (Transform target) { LookAt(target.position); }
		public void LookAt (Vector3 worldPosition) {
			Vector3 d = worldPosition - position;
			if (d.sqrMagnitude > 1e-12f) rotation = Quaternion.LookRotation(d);
		}

		public void Translate (Vector3 translation, Space relativeTo = Space.Self) {
			position += relativeTo == Space.World ? translation : rotation * translation;
		}

		// A child by name.
		public Transform Find (string name) { return children.Find(c => c.name == name); }
	}
}
