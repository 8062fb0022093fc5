// Host-side part of the Sensor plug-in stand-in: the host sets the device readings and sees the forced rotation source.
namespace UnityEngine {
	public static partial class Host {
		public static void SetLinearAcceleration(Vector3 acceleration) {
			Sensor.linearAccelerationReading = acceleration;
		}

		public static void SetDeviceRotation(Quaternion rotation) {
			SensorHelper.rotationReading = rotation;
		}

		// A fresh engine: no reading yet (zero / identity), no forced rotation source.
		internal static void ResetSensors() {
			Sensor.linearAccelerationReading = Vector3.zero;
			SensorHelper.rotationReading = Quaternion.identity;
			SensorHelper.fallback = RotationFallbackType.RotationQuaternion;
		}

		public static RotationFallbackType SensorRotationFallback {
			get { return SensorHelper.fallback; }
		}
	}
}
