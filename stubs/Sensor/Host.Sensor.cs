// Host-side part of the Sensor plug-in stand-in: the host sets the device readings and sees the forced rotation source.
namespace UnityEngine {
	public static partial class Host {
		public static void SetLinearAcceleration(Vector3 acceleration) {
			Sensor.linearAccelerationReading = acceleration;
		}

		public static void SetDeviceRotation(Quaternion rotation) {
			SensorHelper.rotationReading = rotation;
		}

		public static RotationFallbackType SensorRotationFallback {
			get { return SensorHelper.fallback; }
		}
	}
}
