using UnityEngine;

//
// Frame independent moving average filter which read and writes in Update callback
//
public class Vector3Filter : Filter<Vector3>
{
    public Vector3Filter(float hardness) : base(hardness)
    {
    }

    public override void UpdateFunc(Vector3 input)
    {
        Holder = Vector3.Lerp(Holder, input, Time.deltaTime * Hardness);
    }
}
