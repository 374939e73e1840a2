// Stand-in for Unity's box colliders, the top-down orthographic Camera and Physics.Raycast.
using System;

namespace UnityEngine {

	public class Collider : Component {

		public bool enabled = true;

		internal bool Live {
			get { return enabled && gameObject.activeInHierarchy; }
		}

		internal virtual bool Overlaps (Collider other) {
			return false;
		}

		internal virtual bool Covers (float x, float z) {
			return false;
		}

		internal virtual float Top {
			get { return transform.position.y; }
		}
	}

	// A box about the object's position, not turned with it.
	public class BoxCollider : Collider {

		public Vector3 center;

		public Vector3 size = Vector3.one;

		Vector3 Middle {
			// The box does not scale with the object here, unlike Unity, where center and size
			// follow the transform's scale.
			get { return transform.position + center; }
		}

		internal override bool Overlaps (Collider other) {
			BoxCollider b = other as BoxCollider;
			if (b == null) {
				return false;
			}
			Vector3 d = Middle - b.Middle, s = (size + b.size) * 0.5f;
			return Math.Abs (d.x) < s.x && Math.Abs (d.y) < s.y && Math.Abs (d.z) < s.z;
		}

		internal override bool Covers (float x, float z) {
			return Math.Abs (x - Middle.x) <= size.x / 2 && Math.Abs (z - Middle.z) <= size.z / 2;
		}

		internal override float Top {
			get { return Middle.y + size.y / 2; }
		}
	}

	public struct Ray {

		public Vector3 origin;

		public Ray (Vector3 origin) {
			this.origin = origin;
		}
	}

	public struct RaycastHit {

		public Vector3 point;

		public Transform transform;
	}

	// Looks straight down: the screen's height spans 2 x orthographicSize world units.
	public class Camera : Behaviour {

		/// <summary>
		/// The screen is fixed at 640 by 960 here, whereas Unity uses the real screen size.
		/// </summary>
		public const float width = 640, height = 960;

		public float orthographicSize = 5;

		public Ray ScreenPointToRay (Vector3 position) {
			float k = 2 * orthographicSize / height;
			Vector3 c = transform.position;
			return new Ray (new Vector3 (c.x + (position.x - width / 2) * k, c.y, c.z + (position.y - height / 2) * k));
		}

		public Vector3 WorldToScreenPoint (Vector3 position) {
			float k = 2 * orthographicSize / height;
			Vector3 c = transform.position;
			return new Vector3 ((position.x - c.x) / k + width / 2, (position.z - c.z) / k + height / 2, 0);
		}
	}

	public static class Physics {

		// Hits the highest collider under the ray, skipping layer 2 (Ignore Raycast).
		public static bool Raycast (Ray ray, out RaycastHit hitInfo) {
			hitInfo = new RaycastHit ();
			float top = float.MinValue;
			foreach (GameObject o in Engine.objects) {
				Collider c = o.GetComponent<Collider> ();
				if (c != null && c.Live && o.layer != 2 && c.Covers (ray.origin.x, ray.origin.z) && c.Top > top) {
					top = c.Top;
					hitInfo.point = new Vector3 (ray.origin.x, top, ray.origin.z);
					hitInfo.transform = o.transform;
				}
			}
			return hitInfo.transform != null;
		}
	}
}
