// Stand-in for ex2D's exSpriteAnimState: a clip being played, its length in seconds and its speed.
public class exSpriteAnimState
{
	public exSpriteAnimClip clip;
	public float length;
	public float speed = 1f;

	internal exSpriteAnimState (exSpriteAnimClip c)
	{
		clip = c;
		length = c.frameInfos.Count / ex2D.Metrics.FrameRate;
	}
}
