// Stand-in for ex2D's exPlane: a sized, anchored plane whose boundingRect Commit recomputes.
using UnityEngine;

public class exPlane : MonoBehaviour
{
	public enum Anchor { TopLeft, TopCenter, TopRight, MidLeft, MidCenter, MidRight, BotLeft, BotCenter, BotRight }

	public Anchor anchor = Anchor.MidCenter;
	public Vector2 offset = Vector2.zero;
	public float width;
	public float height;
	protected Rect bounds;

	public Rect boundingRect { get { return bounds; } }

	public virtual void Commit ()
	{
		Place(width, height);
	}

	// The w x h box around the anchor point (left/center/right, top/mid/bottom), moved by offset.
	protected void Place (float w, float h)
	{
		int a = (int)anchor;
		bounds = new Rect(offset.x - w * (a % 3) / 2f, offset.y - h * (2 - a / 3) / 2f, w, h);
	}
}
