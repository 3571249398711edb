// Stand-in for the video-texture plug-in component: holds its state, plays nothing.
using UnityEngine;

public class VideoTexture : MonoBehaviour
{
	public bool IsPaused;
	public string[] videoPaths;

	public void load() {}
}
