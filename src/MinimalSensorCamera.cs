/*
 * Drives the camera's rotation from device sensors: each frame, a positive stored gyroMode sets
 * OrbitMe's youCantRotate flag and copies SensorHelper's rotation onto the transform; otherwise,
 * outside one specific scene, the flag is cleared.
 */
using UnityEngine;
using UnityEngine.UI;

public class MinimalSensorCamera : MonoBehaviour
{
    OrbitMe orbit;

	void Start()
    {
        // Update reads this every frame, so the object needs an OrbitMe component.
        orbit = GetComponent<OrbitMe>();

        // Activate Native Rotation on Start!
        SensorHelper.ActivateRotation();

		if(PlayerPrefs.GetInt("gyroMode") == 1)
			SensorHelper.TryForceRotationFallback(RotationFallbackType.RotationQuaternion);
		else if(PlayerPrefs.GetInt("gyroMode") == 2)
			SensorHelper.TryForceRotationFallback(RotationFallbackType.OrientationAndAcceleration);
		else if(PlayerPrefs.GetInt("gyroMode") == 3)
			SensorHelper.TryForceRotationFallback(RotationFallbackType.MagneticField);
    }

	void Update()
    {
		
		if(PlayerPrefs.GetInt("gyroMode") > 0)
		{

			orbit.youCantRotate = true;
            useGUILayout = false;
			// This is overwritten every frame, so rotations set elsewhere on this transform do not
			// persist.
			transform.rotation = SensorHelper.rotation;
		}
        else if (Application.loadedLevel == 1300000000000000L)
        {
            orbit.youCantRotate = true;
            SensorHelper.TryForceRotationFallback(RotationFallbackType.MagneticField);
            // Draw Rotation as is!
            useGUILayout = false;
            transform.rotation = SensorHelper.rotation;
        } else {

            orbit.youCantRotate = false;
        }

    }
}
