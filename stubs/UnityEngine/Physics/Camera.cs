// Stand-in for Unity's Camera: Camera.main, the view settings and the projection between the world,
// the viewport (0..1) and the screen (pixels, origin bottom-left), perspective or orthographic, the
// camera looking along its transform's forward. Nothing is drawn.
using System;
using System.Collections.Generic;

namespace UnityEngine {
	public class Camera : Behaviour {
		public float fieldOfView { get; set; } = 60f;
		public float nearClipPlane { get; set; } = 0.3f;
		public float farClipPlane { get; set; } = 1000f;
		public bool orthographic { get; set; }
		public float orthographicSize { get; set; } = 5f;
		public Color backgroundColor { get; set; } = new Color(0.192f, 0.302f, 0.475f, 0f);
		public int pixelWidth { get { return Screen.width; } }
		public int pixelHeight { get { return Screen.height; } }
		public float aspect { get { return pixelHeight > 0 ? (float)pixelWidth / pixelHeight : 1f; } }

		// Every camera made, in order, so that Camera.main does not search the scene.
		static readonly List<Camera> cameras = new List<Camera>();
		public Camera() { cameras.Add(this); }
		internal static void Forget() { cameras.Clear(); }

		public static Camera main {
			get {
				cameras.RemoveAll(c => c.destroyed);
				foreach (Camera c in cameras) {
					if (c.enabled && c.go != null && c.go.activeInHierarchy && !c.go.InPrefab && c.CompareTag("MainCamera")) return c;
				}
				return null;
			}
		}

		// Half the view's height and width at distance 1 (perspective) or at any distance (orthographic).
		float HalfHeight { get { return orthographic ? orthographicSize : (float)Math.Tan(fieldOfView * 0.5f * Mathf.Deg2Rad); } }

		public Vector3 WorldToViewportPoint(Vector3 position) {
			Vector3 p = Quaternion.Inverse(transform.rotation) * (position - transform.position);
			float h = HalfHeight * (orthographic ? 1f : p.z);
			if (h == 0f) return new Vector3(0.5f, 0.5f, p.z);
			return new Vector3(0.5f + 0.5f * p.x / (h * aspect), 0.5f + 0.5f * p.y / h, p.z);
		}
		public Vector3 WorldToScreenPoint(Vector3 position) {
			Vector3 v = WorldToViewportPoint(position);
			return new Vector3(v.x * pixelWidth, v.y * pixelHeight, v.z);
		}
		Vector3 ViewportToWorld(Vector3 position) {
			float h = HalfHeight * (orthographic ? 1f : position.z);
			Vector3 p = new Vector3((position.x * 2f - 1f) * h * aspect, (position.y * 2f - 1f) * h, position.z);
			return transform.position + transform.rotation * p;
		}
		// z is the distance in front of the camera.
		public Vector3 ScreenToWorldPoint(Vector3 position) {
			return ViewportToWorld(new Vector3(position.x / pixelWidth, position.y / pixelHeight, position.z));
		}
		// From the near plane through the screen point.
		public Ray ScreenPointToRay(Vector3 position) {
			Vector3 origin = ScreenToWorldPoint(new Vector3(position.x, position.y, nearClipPlane));
			return new Ray(origin, orthographic ? transform.forward : origin - transform.position);
		}
	}
}
