// Stand-in for Unity Standard Assets' CarUserControl, with the project's own inputs handle (steer, -1..1), acccel
// (throttle, -1..1) and handbrake (0..1): each fixed step they drive the car's Rigidbody plainly — throttle as a
// force along the car's forward, steering as a turn about up while rolling, handbrake as a brake on the ground speed.
using UnityEngine;

namespace UnityStandardAssets.Vehicles.Car {
	public class CarUserControl : MonoBehaviour {
		public float handle;
		public float acccel;
		public float handbrake;

		const float Acceleration = 10f;
		const float TurnDegreesPerSecond = 60f;
		const float FullTurnSpeed = 5f;
		const float Brake = 5f;

		void FixedUpdate() {
			Rigidbody body = GetComponent<Rigidbody>();
			if (body == null) return;
			float dt = Time.deltaTime;
			Vector3 forward = transform.forward;
			body.AddForce(forward * (Mathf.Clamp(acccel, -1f, 1f) * Acceleration), ForceMode.Acceleration);
			float speed = Vector3.Dot(body.velocity, forward);
			float turn = Mathf.Clamp(handle, -1f, 1f) * TurnDegreesPerSecond * Mathf.Clamp(speed / FullTurnSpeed, -1f, 1f) * dt;
			if (turn != 0f) body.MoveRotation(body.rotation * Quaternion.Euler(0f, turn, 0f));
			Vector3 ground = body.velocity;
			ground.y = 0f;
			body.AddForce(-ground * (Mathf.Clamp01(handbrake) * Brake), ForceMode.Acceleration);
		}
	}
}
