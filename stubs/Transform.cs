// Stand-in for the Unity engine's Transform and RectTransform (UnityEngine): a hierarchy of local
// positions, rotations and scales, with world values worked out through the parents.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public class Transform : Component
	{
		public Vector3 localPosition;
		public Quaternion localRotation = Quaternion.identity;
		public Vector3 localScale = Vector3.one;
		internal readonly List<Transform> children = new List<Transform> ();
		Transform parentTransform;

		/// <summary>Sets the parent; the local values stay.</summary>
		public Transform parent {
			get { return parentTransform; }
			// Unity's parent setter keeps the world position and adjusts the local values; this
			// stub keeps the local values, so the world values follow the new parent.
			set {
				if (parentTransform != null) parentTransform.children.Remove (this);
				parentTransform = value;
				if (value != null) value.children.Add (this);
			}
		}
		public Transform root { get { return parent == null ? this : parent.root; } }
		public Transform GetChild (int index) { return children [index]; }
		public Transform FindChild (string childName) { return children.FirstOrDefault (c => c.name == childName); }

		public Vector3 TransformPoint (Vector3 p)
		{
			p = localRotation * Vector3.Scale (localScale, p) + localPosition;
			return parent == null ? p : parent.TransformPoint (p);
		}
		public Vector3 InverseTransformPoint (Vector3 p)
		{
			p = Quaternion.Inverse (localRotation) * ((parent == null ? p : parent.InverseTransformPoint (p)) - localPosition);
			return new Vector3 (p.x / localScale.x, p.y / localScale.y, p.z / localScale.z);
		}

		public Vector3 position {
			get { return parent == null ? localPosition : parent.TransformPoint (localPosition); }
			set { localPosition = parent == null ? value : parent.InverseTransformPoint (value); }
		}
		public Quaternion rotation {
			get { return parent == null ? localRotation : parent.rotation * localRotation; }
			set { localRotation = parent == null ? value : Quaternion.Inverse (parent.rotation) * value; }
		}
		public Vector3 eulerAngles { get { return rotation.eulerAngles; } set { rotation = Quaternion.Euler (value); } }
		public Vector3 localEulerAngles { get { return localRotation.eulerAngles; } set { localRotation = Quaternion.Euler (value); } }

		/// <summary>Moves along the object's own axes.</summary>
		public void Translate (Vector3 translation) { position = position + rotation * translation; }
		/// <summary>Turns about the object's own axes by Euler angles.</summary>
		public void Rotate (Vector3 eulers) { localRotation = localRotation * Quaternion.Euler (eulers); }
		public void LookAt (Transform target) { rotation = Quaternion.LookRotation (target.position - position, Vector3.up); }
	}

	/// <summary>
	/// Unity's RectTransform adds anchors, pivot and a rect; this one adds nothing to Transform.
	/// </summary>
	public class RectTransform : Transform { }
}
