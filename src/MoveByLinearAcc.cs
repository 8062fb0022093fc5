/*
 * Each physics step halves the linear acceleration reading and eases it toward a held peak. The
 * Rigidbody is then placed at the negated x and y as world x and z, keeping its height.
 */
using UnityEngine;

public class MoveByLinearAcc : MonoBehaviour
{
    Rigidbody body;
    Vector3 holder = Vector3.zero;
    Vector3 max = Vector3.zero;
    Vector3 velocity = Vector3.zero;

    void Start ()
    {
        Sensor.Activate(Sensor.Type.LinearAcceleration, Sensor.Delay.Game);
        body = GetComponent<Rigidbody>();
    }
	
	void FixedUpdate ()
    {
        Vector3 view = FilterMax(Sensor.linearAcceleration / 20 * 10);
        body.position = new Vector3(-view.x,body.position.y, -view.y);
    }

    Vector3 FilterMax(Vector3 input)
    {
        //magnitude is basically distance from 0,0,0
        //if the magnitude of the input is greater than the magnitude of the highest recorded input, then the new input becomes the highest input
        if (input.magnitude > max.magnitude)
        {
            max = input;
        }

        //sharply dampens motion to fullest, reducing jittering
        holder = Vector3.SmoothDamp(holder, max, ref velocity, .1f);

        // Once the smoothed value is under 0.4 from the peak, the peak resets, so the next nonzero
        // input becomes the new target; e.g. peak (1,0,0) and holder (0.7,0,0) give 0.3.
        if (Vector3.Distance(holder, max) < .4f)
        {
            max = Vector3.zero;
        }

        return holder;
    }
}
