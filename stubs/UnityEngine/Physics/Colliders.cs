// Stand-in for Unity's colliders (Collider, BoxCollider, SphereCollider, CapsuleCollider,
// MeshCollider): each is a simple world shape for the casts, the contacts and the resting of bodies.
// A sphere stays a sphere; a box is the world bounds of its rotated, scaled box; a capsule the
// world bounds of its capsule; a mesh collider (no mesh data here) the bounds of a unit box.
using System;

namespace UnityEngine {
	// A world shape: an axis-aligned box (center, extents) or a sphere (center, radius).
	internal struct Shape {
		public bool sphere;
		public Vector3 center;
		public Vector3 extents;
		public float radius;

		public static Shape Box(Vector3 center, Vector3 extents) { return new Shape { center = center, extents = extents }; }
		public static Shape Ball(Vector3 center, float radius) {
			return new Shape { sphere = true, center = center, radius = radius, extents = new Vector3(radius, radius, radius) };
		}
		public Bounds bounds { get { return new Bounds(center, extents * 2f); } }
	}

	public class Collider : Component {
		static int counter;
		internal readonly int id = ++counter;
		internal Shape shape;
		internal Rigidbody body;

		public bool enabled { get; set; } = true;
		public bool isTrigger { get; set; }
		public Rigidbody attachedRigidbody {
			get {
				for (Transform t = transform; t != null; t = t.parent) {
					Rigidbody rb = t.gameObject.GetComponent<Rigidbody>();
					if (rb != null) return rb;
				}
				return null;
			}
		}
		public Bounds bounds { get { return WorldShape().bounds; } }

		internal virtual Shape WorldShape() { return WorldBox(Vector3.zero, Vector3.one); }

		// The world bounds of a local box under the transform's position, rotation and scale.
		internal Shape WorldBox(Vector3 localCenter, Vector3 localSize) {
			Transform t = transform;
			Vector3 h = Vector3.Scale(localSize, t.lossyScale) * 0.5f;
			Quaternion q = t.rotation;
			Vector3 ax = q * new Vector3(h.x, 0f, 0f), ay = q * new Vector3(0f, h.y, 0f), az = q * new Vector3(0f, 0f, h.z);
			Vector3 e = new Vector3(Math.Abs(ax.x) + Math.Abs(ay.x) + Math.Abs(az.x),
				Math.Abs(ax.y) + Math.Abs(ay.y) + Math.Abs(az.y),
				Math.Abs(ax.z) + Math.Abs(ay.z) + Math.Abs(az.z));
			return Shape.Box(t.TransformPoint(localCenter), e);
		}
		internal Vector3 AbsScale() {
			Vector3 s = transform.lossyScale;
			return new Vector3(Math.Abs(s.x), Math.Abs(s.y), Math.Abs(s.z));
		}
	}

	public class BoxCollider : Collider {
		public Vector3 center { get; set; }
		public Vector3 size { get; set; } = Vector3.one;

		internal override Shape WorldShape() { return WorldBox(center, size); }
	}

	public class SphereCollider : Collider {
		public Vector3 center { get; set; }
		public float radius { get; set; } = 0.5f;

		internal override Shape WorldShape() {
			Vector3 s = AbsScale();
			return Shape.Ball(transform.TransformPoint(center), Math.Abs(radius) * Math.Max(s.x, Math.Max(s.y, s.z)));
		}
	}

	public class CapsuleCollider : Collider {
		public Vector3 center { get; set; }
		public float radius { get; set; } = 0.5f;
		public float height { get; set; } = 2f;
		public int direction { get; set; } = 1;

		internal override Shape WorldShape() {
			Vector3 s = AbsScale();
			float along = direction == 0 ? s.x : direction == 2 ? s.z : s.y;
			float across = direction == 0 ? Math.Max(s.y, s.z) : direction == 2 ? Math.Max(s.x, s.y) : Math.Max(s.x, s.z);
			float r = Math.Abs(radius) * across;
			float half = Math.Max(0f, Math.Abs(height) * 0.5f * along - r);
			Vector3 axis = transform.rotation * (direction == 0 ? Vector3.right : direction == 2 ? Vector3.forward : Vector3.up) * half;
			return Shape.Box(transform.TransformPoint(center), new Vector3(Math.Abs(axis.x) + r, Math.Abs(axis.y) + r, Math.Abs(axis.z) + r));
		}
	}

	public class MeshCollider : Collider {}
}
