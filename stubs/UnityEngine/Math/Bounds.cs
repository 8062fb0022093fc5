// Stand-in for Unity's Bounds: an axis-aligned box (center and extents) with Contains,
// Intersects, Encapsulate, ClosestPoint and the slab-test IntersectRay.
using System;

namespace UnityEngine {
	public struct Bounds {
		Vector3 m_Center;
		Vector3 m_Extents;

		public Bounds(Vector3 center, Vector3 size) { m_Center = center; m_Extents = size * 0.5f; }

		public Vector3 center { get { return m_Center; } set { m_Center = value; } }
		public Vector3 size { get { return m_Extents * 2f; } set { m_Extents = value * 0.5f; } }
		public Vector3 extents { get { return m_Extents; } set { m_Extents = value; } }
		public Vector3 min { get { return m_Center - m_Extents; } set { SetMinMax(value, max); } }
		public Vector3 max { get { return m_Center + m_Extents; } set { SetMinMax(min, value); } }

		public void SetMinMax(Vector3 min, Vector3 max) {
			m_Extents = (max - min) * 0.5f;
			m_Center = min + m_Extents;
		}

		public bool Contains(Vector3 p) {
			Vector3 lo = min, hi = max;
			return p.x >= lo.x && p.x <= hi.x && p.y >= lo.y && p.y <= hi.y && p.z >= lo.z && p.z <= hi.z;
		}

		public bool Intersects(Bounds b) {
			Vector3 lo = min, hi = max, blo = b.min, bhi = b.max;
			return lo.x <= bhi.x && hi.x >= blo.x && lo.y <= bhi.y && hi.y >= blo.y && lo.z <= bhi.z && hi.z >= blo.z;
		}

		public void Encapsulate(Vector3 point) { SetMinMax(Vector3.Min(min, point), Vector3.Max(max, point)); }
		public void Encapsulate(Bounds b) {
			Encapsulate(b.center - b.extents);
			Encapsulate(b.center + b.extents);
		}

		public Vector3 ClosestPoint(Vector3 p) {
			Vector3 lo = min, hi = max;
			return new Vector3(Mathf.Clamp(p.x, lo.x, hi.x), Mathf.Clamp(p.y, lo.y, hi.y), Mathf.Clamp(p.z, lo.z, hi.z));
		}

		public bool IntersectRay(Ray ray) {
			float d;
			return IntersectRay(ray, out d);
		}
		// distance is where the ray enters the box: negative when its origin is inside.
		public bool IntersectRay(Ray ray, out float distance) {
			Vector3 o = ray.origin, dir = ray.direction, lo = min, hi = max;
			float tNear = float.NegativeInfinity, tFar = float.PositiveInfinity;
			distance = 0f;
			for (int i = 0; i < 3; i++) {
				float oi = i == 0 ? o.x : i == 1 ? o.y : o.z;
				float di = i == 0 ? dir.x : i == 1 ? dir.y : dir.z;
				float li = i == 0 ? lo.x : i == 1 ? lo.y : lo.z;
				float hi_ = i == 0 ? hi.x : i == 1 ? hi.y : hi.z;
				if (MathF.Abs(di) < 1e-12f) {
					if (oi < li || oi > hi_) return false;
					continue;
				}
				float t1 = (li - oi) / di, t2 = (hi_ - oi) / di;
				if (t1 > t2) { float s = t1; t1 = t2; t2 = s; }
				if (t1 > tNear) tNear = t1;
				if (t2 < tFar) tFar = t2;
				if (tNear > tFar) return false;
			}
			if (tFar < 0f) return false;
			distance = tNear;
			return true;
		}

		public static bool operator ==(Bounds a, Bounds b) { return a.center == b.center && a.extents == b.extents; }
		public static bool operator !=(Bounds a, Bounds b) { return !(a == b); }
		public override bool Equals(object o) {
			if (!(o is Bounds)) return false;
			Bounds b = (Bounds)o;
			return m_Center.Equals(b.m_Center) && m_Extents.Equals(b.m_Extents);
		}
		public override int GetHashCode() { return m_Center.GetHashCode() ^ (m_Extents.GetHashCode() << 2); }
		public override string ToString() {
			return string.Format("Center: {0}, Extents: {1}", m_Center, m_Extents);
		}
	}
}
