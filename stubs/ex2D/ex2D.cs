// Stand-in for the ex2D sprite plug-in's namespace (scripts name it in `using ex2D;`), with the stand-in's fixed metrics.
namespace ex2D
{
	internal static class Metrics
	{
		// Fonts: every character is 16 units wide and every line 32 units high, times the font's scale.
		public const float CharWidth = 16f;
		public const float LineHeight = 32f;
		// Sprite animations play at 30 frames a second (one frame per engine step at the default 1/30 s).
		public const float FrameRate = 30f;
	}
}
