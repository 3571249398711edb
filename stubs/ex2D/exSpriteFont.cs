// Stand-in for ex2D's exSpriteFont: text measured with a fixed-size font (see ex2D.Metrics).
using ex2D;

public class exSpriteFont : exSpriteBase
{
	string _text = "";

	public string text
	{
		get { return _text; }
		set { _text = value ?? ""; Commit(); }
	}

	// boundingRect: the longest line's characters wide, the line count high, times scale.
	public override void Commit ()
	{
		string[] lines = _text.Split('\n');
		int longest = 0;
		foreach (string line in lines)
			longest = System.Math.Max(longest, line.Length);
		float h = _text.Length == 0 ? 0f : lines.Length * Metrics.LineHeight * scale.y;
		Place(System.Math.Abs(longest * Metrics.CharWidth * scale.x), System.Math.Abs(h));
	}
}
