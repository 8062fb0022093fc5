// Stand-in for Unity's Rigidbody: mass, drag, velocities, gravity, kinematic state, constraints and
// the forces added to it, integrated once per fixed step by Physics (which also moves the body and
// rests it on the colliders it meets). Its position and rotation are its transform's.
using System;

namespace UnityEngine {
	public enum ForceMode { Force = 0, Impulse = 1, VelocityChange = 2, Acceleration = 5 }

	public enum RigidbodyConstraints {
		None = 0, FreezePositionX = 2, FreezePositionY = 4, FreezePositionZ = 8,
		FreezeRotationX = 16, FreezeRotationY = 32, FreezeRotationZ = 64,
		FreezePosition = 14, FreezeRotation = 112, FreezeAll = 126
	}

	public enum CollisionDetectionMode { Discrete = 0, Continuous = 1, ContinuousDynamic = 2 }

	public class Rigidbody : Component {
		const float MaxAngularVelocity = 7f;
		// Pending until the next step: the acceleration, the torque and the velocity change added.
		Vector3 force, torque, impulse;
		internal Vector3 contactVelocity;

		public float mass { get; set; } = 1f;
		public float drag { get; set; }
		public float angularDrag { get; set; } = 0.05f;
		public Vector3 velocity { get; set; }
		public Vector3 angularVelocity { get; set; }
		public bool useGravity { get; set; } = true;
		public bool isKinematic { get; set; }
		public RigidbodyConstraints constraints { get; set; }
		public CollisionDetectionMode collisionDetectionMode { get; set; }
		public Vector3 position { get { return transform.position; } set { transform.position = value; } }
		public Quaternion rotation { get { return transform.rotation; } set { transform.rotation = value; } }

		public void AddForce(Vector3 force) { AddForce(force, ForceMode.Force); }
		public void AddForce(float x, float y, float z) { AddForce(new Vector3(x, y, z), ForceMode.Force); }
		public void AddForce(float x, float y, float z, ForceMode mode) { AddForce(new Vector3(x, y, z), mode); }
		public void AddForce(Vector3 force, ForceMode mode) {
			switch (mode) {
				case ForceMode.Force: this.force += force / Mass; break;
				case ForceMode.Acceleration: this.force += force; break;
				case ForceMode.Impulse: impulse += force / Mass; break;
				case ForceMode.VelocityChange: impulse += force; break;
			}
		}
		public void AddTorque(Vector3 torque) { this.torque += torque; }
		public void MovePosition(Vector3 position) { transform.position = position; }
		public void MoveRotation(Quaternion rot) { transform.rotation = rot; }

		float Mass { get { return Math.Max(mass, 1e-7f); } }

		// One fixed step of the velocities (gravity, forces, drag, constraints) and the rotation;
		// the position is moved by Physics. A kinematic body only loses what was added to it.
		internal void Integrate(float dt, float inertia) {
			Vector3 a = force, t = torque, dv = impulse;
			force = torque = impulse = Vector3.zero;
			if (isKinematic) return;
			Vector3 v = velocity + dv + a * dt;
			if (useGravity) v += Physics.gravity * dt;
			v *= Mathf.Clamp01(1f - drag * dt);
			Vector3 w = angularVelocity + t * (dt / inertia);
			w *= Mathf.Clamp01(1f - angularDrag * dt);
			if (w.magnitude > MaxAngularVelocity) w = w.normalized * MaxAngularVelocity;
			velocity = Freeze(v, (int)RigidbodyConstraints.FreezePositionX);
			angularVelocity = w = Freeze(w, (int)RigidbodyConstraints.FreezeRotationX);
			float speed = w.magnitude;
			if (speed > 1e-6f) transform.rotation = Quaternion.AngleAxis(speed * dt * Mathf.Rad2Deg, w / speed) * transform.rotation;
		}
		Vector3 Freeze(Vector3 v, int xBit) {
			int c = (int)constraints;
			if ((c & xBit) != 0) v.x = 0f;
			if ((c & (xBit << 1)) != 0) v.y = 0f;
			if ((c & (xBit << 2)) != 0) v.z = 0f;
			return v;
		}
	}
}
