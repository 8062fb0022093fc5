// Stand-in for Unity's joints (Joint, HingeJoint, SpringJoint, CharacterJoint) and JointLimits.
// A joint holds its data and, each fixed step, keeps its body's anchor on the connected anchor: in
// connectedBody's space, or in the world without one. The connected anchor is taken where the
// anchor is when the joint first acts on a body (as auto-configured), unless it was set before.
// A hinge turns only about its axis, within its limits if used; a spring joint pulls with its
// spring instead.
using System;

namespace UnityEngine {
	public struct JointLimits {
		public float min;
		public float max;
	}

	[RequireComponent(typeof(Rigidbody))]
	public class Joint : Component {
		Vector3 m_ConnectedAnchor;
		bool anchorSet;
		bool attached;
		Rigidbody attachedTo;
		internal Quaternion baseRotation = Quaternion.identity;

		public Rigidbody connectedBody { get; set; }
		public Vector3 anchor { get; set; }
		public Vector3 axis { get; set; } = Vector3.right;
		public Vector3 connectedAnchor {
			get { return m_ConnectedAnchor; }
			set { m_ConnectedAnchor = value; anchorSet = true; }
		}
		public bool enableCollision { get; set; }

		internal void Hold(float dt) {
			Rigidbody body = GetComponent<Rigidbody>();
			if (body == null || body.isKinematic) return;
			Rigidbody other = connectedBody != null ? connectedBody : null;
			if (!attached || !ReferenceEquals(attachedTo, other)) {
				if (!anchorSet) m_ConnectedAnchor = other != null ? other.transform.InverseTransformPoint(WorldAnchor(body)) : WorldAnchor(body);
				anchorSet = false;
				baseRotation = Quaternion.Inverse(Frame(other)) * body.rotation;
				attached = true;
				attachedTo = other;
			}
			Act(body, other, dt);
		}
		internal Vector3 WorldAnchor(Rigidbody body) { return body.transform.TransformPoint(anchor); }
		internal Vector3 Target(Rigidbody other) { return other != null ? other.transform.TransformPoint(m_ConnectedAnchor) : m_ConnectedAnchor; }
		internal static Quaternion Frame(Rigidbody other) { return other != null ? other.rotation : Quaternion.identity; }
		internal static Vector3 VelocityOf(Rigidbody other) { return other != null && !other.isKinematic ? other.velocity : Vector3.zero; }

		// A ball joint: the anchor is moved onto the target and the body stops moving away from it.
		internal virtual void Act(Rigidbody body, Rigidbody other, float dt) {
			Vector3 d = Target(other) - WorldAnchor(body);
			if (d.sqrMagnitude < 1e-12f) return;
			body.transform.position += d;
			Vector3 n = d.normalized;
			float away = Vector3.Dot(body.velocity - VelocityOf(other), n);
			if (away < 0f) body.velocity -= n * away;
		}
	}

	public class HingeJoint : Joint {
		public JointLimits limits { get; set; }
		public bool useLimits { get; set; }

		// Keeps only the turn about the axis (within the limits) since the joint was attached.
		internal override void Act(Rigidbody body, Rigidbody other, float dt) {
			Vector3 ax = axis.normalized;
			if (ax == Vector3.zero) ax = Vector3.right;
			Quaternion frame = Frame(other);
			Quaternion delta = Quaternion.Inverse(baseRotation) * (Quaternion.Inverse(frame) * body.rotation);
			float along = delta.x * ax.x + delta.y * ax.y + delta.z * ax.z;
			float angle = Mathf.DeltaAngle(0f, 2f * Mathf.Atan2(along, delta.w) * Mathf.Rad2Deg);
			float held = useLimits ? Mathf.Clamp(angle, Math.Min(limits.min, limits.max), Math.Max(limits.min, limits.max)) : angle;
			Quaternion rot = frame * baseRotation * Quaternion.AngleAxis(held, ax);
			body.rotation = rot;
			Vector3 worldAxis = rot * ax;
			body.angularVelocity = held != angle ? Vector3.zero : worldAxis * Vector3.Dot(body.angularVelocity, worldAxis);
			base.Act(body, other, dt);
		}
	}

	public class SpringJoint : Joint {
		public float spring { get; set; } = 10f;
		internal float damper = 0.2f;

		// Pulls the anchor towards the target with the spring, damped, kept stable for the step.
		internal override void Act(Rigidbody body, Rigidbody other, float dt) {
			Vector3 d = Target(other) - WorldAnchor(body);
			float m = Math.Max(body.mass, 1e-7f);
			float k = Math.Min(Math.Max(spring, 0f), m / (dt * dt));
			float c = Math.Min(Math.Max(damper, 0f), m / dt);
			Vector3 f = d * k - (body.velocity - VelocityOf(other)) * c;
			body.velocity += f * (dt / m);
		}
	}

	public class CharacterJoint : Joint {}
}
