// Stand-in for the device Sensor plug-in (Sensor, SensorHelper, RotationFallbackType): no device here; the readings
// are set by the host (Host.SetLinearAcceleration, Host.SetDeviceRotation) and read zero / identity until then.
using UnityEngine;

public static class Sensor {
	public enum Type {
		LinearAcceleration
	}

	public enum Delay {
		Game
	}

	internal static Vector3 linearAccelerationReading = Vector3.zero;
	static bool linearAccelerationActive;

	public static void Activate(Type type, Delay delay) {
		if (type == Type.LinearAcceleration) linearAccelerationActive = true;
	}

	public static Vector3 linearAcceleration {
		get { return linearAccelerationActive ? linearAccelerationReading : Vector3.zero; }
	}
}

public enum RotationFallbackType {
	RotationQuaternion,
	OrientationAndAcceleration,
	MagneticField
}

public static class SensorHelper {
	internal static Quaternion rotationReading = Quaternion.identity;
	internal static RotationFallbackType fallback = RotationFallbackType.RotationQuaternion;
	static bool rotationActive;

	public static void ActivateRotation() {
		rotationActive = true;
	}

	public static void TryForceRotationFallback(RotationFallbackType fallbackType) {
		fallback = fallbackType;
	}

	public static Quaternion rotation {
		get { return rotationActive ? rotationReading : Quaternion.identity; }
	}
}
