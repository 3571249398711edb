// Stand-in for ex2D's exSpriteBase: a plane with a colour and a 2D scale.
using UnityEngine;

public class exSpriteBase : exPlane
{
	public Color color = Color.white;
	public Vector2 scale = new Vector2(1f, 1f);

	public void HFlip ()
	{
		scale = new Vector2(-scale.x, scale.y);
	}
}
