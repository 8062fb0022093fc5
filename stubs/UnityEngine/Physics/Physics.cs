// Stand-in for Unity's physics scene: Physics (Raycast, SphereCast, Linecast, gravity), RaycastHit
// and Collision, and the fixed step that the player loop runs after FixedUpdate: bodies integrated
// and pushed out of the colliders they sink into, joints held, and the trigger and collision
// messages of the pairs that touch. A mouse press sends OnMouseDown to the collider under it.
using System;
using System.Collections.Generic;

namespace UnityEngine {
	/// <summary>
	/// Answers ray, sphere and line casts against the colliders' simple world shapes, and runs the
	/// fixed step. In that step each body is integrated, moved in substeps and pushed out of what
	/// it sinks into, and then its joints are held. Pairs within the contact offset are then
	/// compared with those of the step before, to send Enter, Stay or Exit messages. Unlike Unity,
	/// which tests each collider's true shape, casts and contacts here test the axis-aligned bounds
	/// of boxes and capsules. Colliders carry no physic material, so every touch uses one fixed
	/// friction and never bounces.
	/// </summary>
	public struct RaycastHit {
		internal Collider m_Collider;

		public Vector3 point { get; set; }
		public Vector3 normal { get; set; }
		public float distance { get; set; }
		public Collider collider { get { return m_Collider; } }
		public Rigidbody rigidbody { get { return m_Collider != null ? m_Collider.attachedRigidbody : null; } }
		public Transform transform {
			get {
				Rigidbody rb = rigidbody;
				return rb != null ? rb.transform : m_Collider != null ? m_Collider.transform : null;
			}
		}
	}

	/// <summary>
	/// Unlike Unity's Collision, this one has no contacts, contactCount, GetContact or impulse. It
	/// holds only the other collider, that collider's body as found in the last step, and the
	/// relative velocity.
	/// </summary>
	public class Collision {
		readonly Collider other;
		readonly Rigidbody otherBody;
		readonly Vector3 relative;

		internal Collision(Collider other, Vector3 relativeVelocity) {
			this.other = other;
			otherBody = other.body;
			relative = relativeVelocity;
		}

		public Collider collider { get { return other; } }
		public Rigidbody rigidbody { get { return otherBody; } }
		public GameObject gameObject { get { return otherBody != null ? otherBody.gameObject : other.gameObject; } }
		public Transform transform { get { return gameObject.transform; } }
		public Vector3 relativeVelocity { get { return relative; } }
	}

	public static class Physics {
		public const int DefaultRaycastLayers = ~(1 << 2);
		const float ContactOffset = 0.01f;
		const float Friction = 0.6f;

		public static Vector3 gravity { get; set; } = new Vector3(0f, -9.81f, 0f);

		sealed class Contact { public Collider a, b; public bool trigger; }
		static Dictionary<long, Contact> contacts = new Dictionary<long, Contact>();

		// The loop's hooks are set when the stand-in is loaded, whether or not the host resets it.
#pragma warning disable CA2255
		[System.Runtime.CompilerServices.ModuleInitializer]
#pragma warning restore CA2255
		internal static void Install() {
			Engine.physicsStep += Step;
			Engine.inputEvents += MouseEvents;
		}
		internal static void ResetState() {
			contacts.Clear();
			Camera.Forget();
			gravity = new Vector3(0f, -9.81f, 0f);
		}

		// Queries ----------------------------------------------------------------------------------
		public static bool Raycast(Vector3 origin, Vector3 direction, float maxDistance = Mathf.Infinity, int layerMask = DefaultRaycastLayers) {
			RaycastHit hit;
			return Cast(origin, direction, 0f, maxDistance, layerMask, out hit);
		}
		public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo, float maxDistance = Mathf.Infinity, int layerMask = DefaultRaycastLayers) {
			return Cast(origin, direction, 0f, maxDistance, layerMask, out hitInfo);
		}
		public static bool Raycast(Ray ray, float maxDistance = Mathf.Infinity, int layerMask = DefaultRaycastLayers) {
			RaycastHit hit;
			return Cast(ray.origin, ray.direction, 0f, maxDistance, layerMask, out hit);
		}
		public static bool Raycast(Ray ray, out RaycastHit hitInfo, float maxDistance = Mathf.Infinity, int layerMask = DefaultRaycastLayers) {
			return Cast(ray.origin, ray.direction, 0f, maxDistance, layerMask, out hitInfo);
		}
		public static bool SphereCast(Vector3 origin, float radius, Vector3 direction, out RaycastHit hitInfo, float maxDistance = Mathf.Infinity, int layerMask = DefaultRaycastLayers) {
			return Cast(origin, direction, Math.Max(0f, radius), maxDistance, layerMask, out hitInfo);
		}
		public static bool Linecast(Vector3 start, Vector3 end, out RaycastHit hitInfo, int layerMask = DefaultRaycastLayers) {
			return Cast(start, end - start, 0f, (end - start).magnitude, layerMask, out hitInfo);
		}

		// The nearest collider that a ray (radius 0) or a sphere moved along it meets; shapes that
		// the start already lies in are not met.
		static bool Cast(Vector3 origin, Vector3 direction, float radius, float maxDistance, int layerMask, out RaycastHit hitInfo) {
			hitInfo = new RaycastHit();
			float length = direction.magnitude;
			if (length < 1e-12f || maxDistance < 0f) return false;
			Vector3 dir = direction / length;
			bool found = false;
			float best = maxDistance;
			foreach (Collider c in LiveColliders()) {
				if ((layerMask & (1 << c.gameObject.layer)) == 0) continue;
				Shape s = c.WorldShape();
				float d;
				Vector3 normal, point;
				if (!CastShape(s, origin, dir, radius, out d, out normal, out point) || d > best) continue;
				best = d;
				found = true;
				hitInfo = new RaycastHit { m_Collider = c, point = point, normal = normal, distance = d };
			}
			return found;
		}
		static bool CastShape(Shape s, Vector3 o, Vector3 dir, float radius, out float distance, out Vector3 normal, out Vector3 point) {
			distance = 0f;
			normal = point = Vector3.zero;
			if (s.sphere) {
				float r = s.radius + radius;
				Vector3 m = o - s.center;
				float c = Vector3.Dot(m, m) - r * r;
				if (c <= 0f) return false;
				float b = Vector3.Dot(m, dir);
				float disc = b * b - c;
				if (b > 0f || disc < 0f) return false;
				distance = -b - (float)Math.Sqrt(disc);
				normal = (o + dir * distance - s.center).normalized;
				point = s.center + normal * s.radius;
				return true;
			}
			Vector3 lo = s.center - s.extents, hi = s.center + s.extents;
			float tNear = float.NegativeInfinity, tFar = float.PositiveInfinity;
			int axis = -1;
			float sign = 0f;
			for (int i = 0; i < 3; i++) {
				float oi = o[i], di = dir[i], l = lo[i] - radius, h = hi[i] + radius;
				if (Math.Abs(di) < 1e-12f) {
					if (oi <= l || oi >= h) return false;
					continue;
				}
				float t1 = (l - oi) / di, t2 = (h - oi) / di;
				if (t1 > t2) { float t = t1; t1 = t2; t2 = t; }
				if (t1 > tNear) { tNear = t1; axis = i; sign = di > 0f ? -1f : 1f; }
				if (t2 < tFar) tFar = t2;
				if (tNear > tFar) return false;
			}
			if (axis < 0 || tNear < 0f) return false;
			distance = tNear;
			Vector3 n = Vector3.zero;
			n[axis] = sign;
			normal = n;
			Vector3 at = o + dir * distance;
			point = radius > 0f ? s.bounds.ClosestPoint(at) : at;
			return true;
		}

		// Whether the bounds of two shapes are further apart than the margin on some axis.
		static bool Apart(Shape a, Shape b, float margin) {
			return Math.Abs(a.center.x - b.center.x) > a.extents.x + b.extents.x + margin
				|| Math.Abs(a.center.y - b.center.y) > a.extents.y + b.extents.y + margin
				|| Math.Abs(a.center.z - b.center.z) > a.extents.z + b.extents.z + margin;
		}
		// Signed distance between two shapes (negative: depth of penetration) and the direction
		// that moves a away from b.
		static float Separation(Shape a, Shape b, out Vector3 n) {
			if (a.sphere && b.sphere) {
				Vector3 d = a.center - b.center;
				float len = d.magnitude;
				n = len > 1e-6f ? d / len : Vector3.right; // concentric: a sideways normal, as PhysX gives
				return len - a.radius - b.radius;
			}
			if (a.sphere) return SphereBox(a, b, out n);
			if (b.sphere) {
				float sep = SphereBox(b, a, out n);
				n = -n;
				return sep;
			}
			Vector3 gap = Vector3.zero;
			float least = float.PositiveInfinity;
			int axis = 0;
			bool apart = false;
			for (int i = 0; i < 3; i++) {
				float delta = a.center[i] - b.center[i];
				float overlap = a.extents[i] + b.extents[i] - Math.Abs(delta);
				if (overlap <= 0f) { apart = true; gap[i] = delta >= 0f ? -overlap : overlap; }
				if (overlap < least) { least = overlap; axis = i; }
			}
			if (apart) {
				n = gap.normalized;
				return gap.magnitude;
			}
			n = Vector3.zero;
			n[axis] = a.center[axis] - b.center[axis] >= 0f ? 1f : -1f;
			return -least;
		}
		static float SphereBox(Shape s, Shape box, out Vector3 n) {
			Bounds b = box.bounds;
			Vector3 p = b.ClosestPoint(s.center);
			Vector3 d = s.center - p;
			float len = d.magnitude;
			if (len > 1e-6f) {
				n = d / len;
				return len - s.radius;
			}
			float least = float.PositiveInfinity;
			n = Vector3.up;
			for (int i = 0; i < 3; i++) {
				float up = box.center[i] + box.extents[i] - s.center[i], down = s.center[i] - (box.center[i] - box.extents[i]);
				Vector3 axis = Vector3.zero;
				axis[i] = up <= down ? 1f : -1f;
				if (Math.Min(up, down) < least) { least = Math.Min(up, down); n = axis; }
			}
			return -(least + s.radius);
		}

		// The scene -------------------------------------------------------------------------------
		internal static List<Collider> LiveColliders() {
			List<Collider> list = new List<Collider>();
			foreach (GameObject go in Engine.SceneObjects()) {
				if (!go.activeInHierarchy) continue;
				foreach (Component c in go.components) {
					Collider col = c as Collider;
					if (col != null && !col.destroyed && col.enabled) list.Add(col);
				}
			}
			return list;
		}
		static List<T> Live<T>() where T : Component {
			List<T> list = new List<T>();
			foreach (GameObject go in Engine.SceneObjects()) {
				if (!go.activeInHierarchy) continue;
				foreach (Component c in go.components) if (c is T && !c.destroyed) list.Add((T)c);
			}
			return list;
		}
		static bool Dynamic(Rigidbody rb) { return rb != null && !rb.isKinematic; }
		// Bodies held together by a joint that does not enable collision do not collide.
		static bool Ignored(Rigidbody a, Rigidbody b) {
			if (a == null || b == null) return false;
			foreach (Joint j in a.GetComponents<Joint>()) if (j.connectedBody == b && !j.enableCollision) return true;
			foreach (Joint j in b.GetComponents<Joint>()) if (j.connectedBody == a && !j.enableCollision) return true;
			return false;
		}

		// The fixed step ---------------------------------------------------------------------------
		static void Step() {
			float dt = Time.deltaTime;
			List<Collider> all = LiveColliders();
			List<Collider> moving = new List<Collider>(), still = new List<Collider>();
			Dictionary<Rigidbody, List<Collider>> owned = new Dictionary<Rigidbody, List<Collider>>();
			List<Rigidbody> bodies = Live<Rigidbody>();
			foreach (Rigidbody rb in bodies) owned[rb] = new List<Collider>();
			foreach (Collider c in all) {
				c.body = c.attachedRigidbody;
				List<Collider> own;
				if (c.body != null && owned.TryGetValue(c.body, out own)) own.Add(c);
				(c.body != null ? moving : still).Add(c);
				if (c.body == null) c.shape = c.WorldShape();
			}
			foreach (Rigidbody rb in bodies) {
				List<Collider> own = owned[rb];
				rb.Integrate(dt, Inertia(rb, own));
				foreach (Collider c in own) c.shape = c.WorldShape();
				rb.contactVelocity = rb.isKinematic ? Vector3.zero : rb.velocity;
			}
			Index index = new Index(still);
			foreach (Rigidbody rb in bodies) if (!rb.isKinematic) Move(rb, owned[rb], index, moving, dt);
			foreach (Joint j in Live<Joint>()) j.Hold(dt);
			foreach (Collider c in moving) c.shape = c.WorldShape();
			Contacts(index, moving);
		}
		static float Inertia(Rigidbody rb, List<Collider> own) {
			float r = own.Count > 0 ? (own[0].shape.extents.x + own[0].shape.extents.y + own[0].shape.extents.z) / 3f : 0.5f;
			return Math.Max(1e-4f, 0.4f * rb.mass * r * r);
		}

		// The colliders without a body, sorted along x (the large ones apart) to find those near a shape.
		sealed class Index {
			const float Large = 4f;
			readonly List<Collider> sorted = new List<Collider>(), large = new List<Collider>();
			readonly List<float> minX = new List<float>();

			public Index(List<Collider> colliders) {
				foreach (Collider c in colliders) (c.shape.extents.x > Large ? large : sorted).Add(c);
				sorted.Sort((a, b) => (a.shape.center.x - a.shape.extents.x).CompareTo(b.shape.center.x - b.shape.extents.x));
				foreach (Collider c in sorted) minX.Add(c.shape.center.x - c.shape.extents.x);
			}
			public void Near(Shape q, float margin, List<Collider> into) {
				foreach (Collider c in large) if (!Apart(q, c.shape, margin)) into.Add(c);
				float lo = q.center.x - q.extents.x - margin - 2f * Large, hi = q.center.x + q.extents.x + margin;
				int i = minX.BinarySearch(lo);
				if (i < 0) i = ~i;
				while (i > 0 && minX[i - 1] >= lo) i--;
				for (; i < sorted.Count && minX[i] <= hi; i++) if (!Apart(q, sorted[i].shape, margin)) into.Add(sorted[i]);
			}
		}

		// Moves a dynamic body by its velocity in steps no longer than a quarter of its size,
		// pushing it out of the solid colliders it sinks into.
		static void Move(Rigidbody rb, List<Collider> own, Index index, List<Collider> moving, float dt) {
			List<Collider> solid = own.FindAll(c => !c.isTrigger);
			Vector3 travel = rb.velocity * dt;
			if (solid.Count == 0) {
				Shift(rb, own, travel);
				return;
			}
			Bounds swept = solid[0].shape.bounds;
			float size = float.PositiveInfinity;
			foreach (Collider c in solid) {
				swept.Encapsulate(c.shape.bounds);
				size = Math.Min(size, 2f * Math.Min(c.shape.extents.x, Math.Min(c.shape.extents.y, c.shape.extents.z)));
			}
			swept.Encapsulate(new Bounds(swept.center + travel, swept.size));
			Shape reach = Shape.Box(swept.center, swept.extents);
			List<Collider> near = new List<Collider>();
			index.Near(reach, 0.1f, near);
			foreach (Collider c in moving) if (c.body != rb && !c.isTrigger && !Apart(reach, c.shape, 0.1f)) near.Add(c);
			int steps = Mathf.Clamp(Mathf.CeilToInt(travel.magnitude / Math.Max(size * 0.25f, 1e-3f)), 1, 16);
			for (int i = 0; i < steps; i++) {
				Shift(rb, own, rb.velocity * (dt / steps));
				Resolve(rb, solid, own, near);
			}
		}
		static void Shift(Rigidbody rb, List<Collider> own, Vector3 d) {
			if (d == Vector3.zero) return;
			rb.transform.position += d;
			for (int i = 0; i < own.Count; i++) own[i].shape.center += d;
		}
		static void Resolve(Rigidbody rb, List<Collider> solid, List<Collider> own, List<Collider> near) {
			for (int pass = 0; pass < 2; pass++) {
				foreach (Collider mine in solid) {
					foreach (Collider other in near) {
						if (other.isTrigger || Apart(mine.shape, other.shape, 0f)) continue;
						Vector3 n;
						float sep = Separation(mine.shape, other.shape, out n);
						if (sep >= 0f || Ignored(rb, other.body)) continue;
						Rigidbody ob = other.body;
						bool dynamic = Dynamic(ob);
						Shift(rb, own, n * (-sep * (dynamic ? 0.5f : 1f)));
						Vector3 vOther = dynamic ? ob.velocity : Vector3.zero;
						Vector3 rel = rb.velocity - vOther;
						float vn = Vector3.Dot(rel, n);
						if (vn >= 0f) continue;
						if (dynamic) {
							float j = -vn / (1f / Mass(rb) + 1f / Mass(ob));
							rb.velocity += n * (j / Mass(rb));
							ob.velocity -= n * (j / Mass(ob));
							continue;
						}
						Vector3 tangent = rel - n * vn;
						float slide = tangent.magnitude, stop = Friction * -vn;
						rb.velocity = vOther + (slide <= stop ? Vector3.zero : tangent * ((slide - stop) / slide));
					}
				}
			}
		}
		static float Mass(Rigidbody rb) { return Math.Max(rb.mass, 1e-7f); }

		// Contacts: trigger and collision messages ------------------------------------------------
		// Pairs within the contact offset with a body on one side at least: trigger pairs, and
		// solid pairs with a dynamic body.
		static void Contacts(Index index, List<Collider> moving) {
			Dictionary<long, Contact> now = new Dictionary<long, Contact>();
			List<Collider> near = new List<Collider>();
			foreach (Collider a in moving) {
				near.Clear();
				index.Near(a.shape, ContactOffset, near);
				foreach (Collider b in moving) if (b.body != a.body && a.id < b.id) near.Add(b);
				foreach (Collider b in near) {
					bool trigger = a.isTrigger || b.isTrigger;
					if (!trigger && !(Dynamic(a.body) || Dynamic(b.body))) continue;
					Vector3 n;
					if (Apart(a.shape, b.shape, ContactOffset) || Separation(a.shape, b.shape, out n) > ContactOffset) continue;
					if (!trigger && Ignored(a.body, b.body)) continue;
					Collider first = a.id < b.id ? a : b, second = a.id < b.id ? b : a;
					now[((long)first.id << 32) | (uint)second.id] = new Contact { a = first, b = second, trigger = trigger };
				}
			}
			Dictionary<long, Contact> before = contacts;
			contacts = now;
			foreach (KeyValuePair<long, Contact> old in before) {
				Contact c;
				if (now.TryGetValue(old.Key, out c) && c.trigger == old.Value.trigger) continue;
				Send(old.Value, old.Value.trigger ? "OnTriggerExit" : "OnCollisionExit");
			}
			foreach (KeyValuePair<long, Contact> pair in now) {
				Contact c;
				bool stay = before.TryGetValue(pair.Key, out c) && c.trigger == pair.Value.trigger;
				string kind = pair.Value.trigger ? "OnTrigger" : "OnCollision";
				Send(pair.Value, kind + (stay ? "Stay" : "Enter"));
			}
		}
		// To the scripts of both sides (and of their bodies' objects), unless a side was destroyed.
		static void Send(Contact c, string message) {
			if (c.a.destroyed || c.b.destroyed) return;
			Deliver(c.a, c.b, message, c.trigger);
			Deliver(c.b, c.a, message, c.trigger);
		}
		static void Deliver(Collider self, Collider other, string message, bool trigger) {
			GameObject go = self.gameObject;
			if (go.destroyed || !go.activeInHierarchy) return;
			object arg = trigger ? (object)other : new Collision(other, Velocity(other.body) - Velocity(self.body));
			go.SendMessage(message, arg);
			Rigidbody rb = self.body;
			if (rb != null && !rb.destroyed && rb.gameObject != go && rb.gameObject.activeInHierarchy) rb.gameObject.SendMessage(message, arg);
		}
		static Vector3 Velocity(Rigidbody rb) { return rb != null && !rb.destroyed ? rb.contactVelocity : Vector3.zero; }

		// Mouse: a press of the left button sends OnMouseDown to the collider under the pointer.
		static void MouseEvents() {
			if (!Input.GetMouseButtonDown(0)) return;
			Camera cam = Camera.main;
			if (cam == null) return;
			Ray ray = cam.ScreenPointToRay(Input.mousePosition);
			RaycastHit hit;
			if (Cast(ray.origin, ray.direction, 0f, cam.farClipPlane, DefaultRaycastLayers, out hit)) hit.collider.gameObject.SendMessage("OnMouseDown");
		}
	}
}
