/// <summary>
/// Holds a scale factor and a z value, both set by the constructor.
/// </summary>
public class GunTargetProps
{
    public float scale;
    public float z;

    public GunTargetProps(float scale, float z)
    {
        this.scale = scale;
        this.z = z;
    }
}
