using UnityEngine;

//
// Implements simple frame independent moving average filter which read and writes in Update callback.
//
public class FloatFilter : Filter<float>
{
    public FloatFilter(float hardness) : base(hardness)
    {
    }

    public override void UpdateFunc(float input)
    {
        Holder = Mathf.Lerp(Holder, input, Time.deltaTime * Hardness);
    }
}
