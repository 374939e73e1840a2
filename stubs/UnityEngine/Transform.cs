// Stand-in for Unity's Transform: a position, a yaw and a scale, kept relative to the parent.
using System;
using System.Collections.Generic;

namespace UnityEngine {

	public class Transform : Component {

		Transform parentTransform;

		internal List<Transform> children = new List<Transform> ();

		public Vector3 localPosition;

		public Vector3 localScale = Vector3.one;

		internal float localYaw;

		public Transform parent {
			get { return parentTransform; }
			set {
				Vector3 p = position;
				float yaw = Yaw;
				Attach (value);
				position = p;
				eulerAngles = new Vector3 (0, yaw, 0);
			}
		}

		internal void Attach (Transform value) {
			if (parentTransform != null) {
				parentTransform.children.Remove (this);
			}
			parentTransform = value;
			if (value != null) {
				value.children.Add (this);
			}
		}

		float Yaw {
			get { return parentTransform == null ? localYaw : parentTransform.Yaw + localYaw; }
		}

		// A child's position is its parent's plus its localPosition turned by the parent's yaw.
		public Vector3 position {
			get { return parentTransform == null ? localPosition : parentTransform.position + Turn (localPosition, parentTransform.Yaw); }
			set { localPosition = parentTransform == null ? value : Turn (value - parentTransform.position, -parentTransform.Yaw); }
		}

		// Only the y rotation is kept; it reads back in [0, 360).
		public Vector3 eulerAngles {
			get { return new Vector3 (0, ((Yaw % 360) + 360) % 360, 0); }
			set { localYaw = value.y - (parentTransform == null ? 0 : parentTransform.Yaw); }
		}

		// Moves in its own space: a yaw of 90 turns +z into +x.
		public void Translate (Vector3 translation) {
			position += Turn (translation, Yaw);
		}

		static Vector3 Turn (Vector3 v, float degrees) {
			double a = degrees * Math.PI / 180, cos = Math.Cos (a), sin = Math.Sin (a);
			return new Vector3 ((float)(v.x * cos + v.z * sin), v.y, (float)(v.z * cos - v.x * sin));
		}
	}
}
