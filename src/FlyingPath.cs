using System.Globalization;

/// <summary>
/// A named flight path of the level: its height, its depth (the z) and the speed of the birds on it.
/// </summary>
public class FlyingPath
{
	public string name;
	public float y;
	public float depth;
	public float speed;

	public FlyingPath() {
	}

	public FlyingPath(float y, float z, float speed, string name) {
		setProperties(y, z, speed, name);
	}

	/// <summary>
	/// Values as written in the level XML, with a decimal point.
	/// </summary>
	public void setProperties(string y, string z, string speed, string name) {
		setProperties(float.Parse(y, CultureInfo.InvariantCulture), float.Parse(z, CultureInfo.InvariantCulture),
		              float.Parse(speed, CultureInfo.InvariantCulture), name);
	}

	public void setProperties(float y, float z, float speed, string name) {
		this.y = y;
		this.depth = z;
		this.speed = speed;
		this.name = name;
	}
}
