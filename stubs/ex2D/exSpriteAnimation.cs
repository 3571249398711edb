// Stand-in for ex2D's exSpriteAnimation: plays a named clip once over its frames on the engine clock, showing each frame on the object's exSprite.
using UnityEngine;

public class exSpriteAnimation : MonoBehaviour
{
	public exSpriteAnimClip defaultAnimation;
	// Replaced, never changed in place, so a clone does not share additions with its original.
	exSpriteAnimClip[] clips = new exSpriteAnimClip[0];
	exSpriteAnimState cur;
	float time;
	bool playing;
	bool paused;

	public void AddAnimation (exSpriteAnimClip clip)
	{
		if (clip == null || System.Array.IndexOf(clips, clip) >= 0)
			return;
		exSpriteAnimClip[] more = new exSpriteAnimClip[clips.Length + 1];
		clips.CopyTo(more, 0);
		more[clips.Length] = clip;
		clips = more;
	}

	// Clips added with AddAnimation, and the default one; an unknown name plays nothing.
	public void Play (string clipName)
	{
		foreach (exSpriteAnimClip c in clips)
			if (c != null && c.name == clipName) {
				Begin(c);
				return;
			}
		if (defaultAnimation != null && defaultAnimation.name == clipName)
			Begin(defaultAnimation);
	}

	public void PlayDefault ()
	{
		if (defaultAnimation != null)
			Begin(defaultAnimation);
	}

	public void Stop ()
	{
		cur = null;
		playing = paused = false;
		time = 0f;
	}

	public void Pause () { paused = true; }

	public void Resume () { paused = false; }

	// True while the named clip (any clip for "") is playing, paused or not, until its last frame has shown.
	public bool IsPlaying (string clipName)
	{
		return playing && cur != null && (string.IsNullOrEmpty(clipName) || cur.clip.name == clipName);
	}

	// The clip last played (kept after it ends, null after Stop).
	public exSpriteAnimState GetCurrentAnimation () { return cur; }

	public int GetCurFrameIndex ()
	{
		if (cur == null || cur.clip.frameInfos.Count == 0)
			return -1;
		return System.Math.Min((int)(time * ex2D.Metrics.FrameRate + 0.001f), cur.clip.frameInfos.Count - 1);
	}

	public exSpriteAnimClip.FrameInfo GetCurFrameInfo ()
	{
		int i = GetCurFrameIndex();
		return i < 0 ? null : cur.clip.frameInfos[i];
	}

	void Begin (exSpriteAnimClip clip)
	{
		cur = new exSpriteAnimState(clip);
		time = 0f;
		playing = true;
		paused = false;
		Show();
	}

	void Update ()
	{
		if (!playing || paused)
			return;
		time += Time.deltaTime * cur.speed;
		if (time + 0.00001f >= cur.length) {
			time = cur.length;
			playing = false;
		}
		Show();
	}

	void Show ()
	{
		exSpriteAnimClip.FrameInfo f = GetCurFrameInfo();
		exSprite sprite = GetComponent<exSprite>();
		if (f != null && sprite != null) {
			sprite.atlas = f.atlas;
			sprite.index = f.index;
		}
	}
}
