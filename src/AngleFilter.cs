using UnityEngine;

//
// A FloatFilter for angles in degrees, interpolating along the shortest way around the circle.
//
public class AngleFilter : FloatFilter
{
    public AngleFilter(float hardness) : base(hardness)
    {
    }

    public override void UpdateFunc(float input)
    {
        Holder = Mathf.LerpAngle(Holder, input, Time.deltaTime * Hardness);
    }
}
