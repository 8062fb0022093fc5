//
// Base of the frame independent filters: holds the filtered value and how hard it follows the input.
//
public class Filter<T>
{
    public Filter(float hardness)
    {
        Hardness = hardness;
    }

    public T Holder { get; set; }

    public float Hardness { get; set; }

    public virtual void UpdateFunc(T input)
    {
        Holder = input;
    }
}
