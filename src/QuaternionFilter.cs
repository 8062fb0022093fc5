using UnityEngine;

//
// Frame independent moving average filter which read and writes in Update callback
//
public class QuaternionFilter : Filter<Quaternion>
{
    public QuaternionFilter(float hardness) : base(hardness)
    {
    }

    public override void UpdateFunc(Quaternion input)
    {
        Holder = Quaternion.Lerp(Holder, input, Time.deltaTime * Hardness);
    }
}
