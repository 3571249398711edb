// Stand-in for ex2D's exSpriteAnimClip: an asset holding the frames of one sprite animation, named by its name.
using System.Collections.Generic;

public class exSpriteAnimClip : UnityEngine.Object
{
	public class FrameInfo
	{
		public exAtlas atlas;
		public int index;
	}

	public List<FrameInfo> frameInfos = new List<FrameInfo>();
}
