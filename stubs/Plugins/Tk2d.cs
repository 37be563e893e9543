// Stand-in for the 2D Toolkit plug-in: sprite animation clips, their library, the animator that
// plays them frame by frame, and the sprite's scale. There is no drawing.
using System;
using UnityEngine;

public class tk2dSpriteAnimationClip
{
	public enum WrapMode
	{
		Loop,
		Once
	}

	public string name;
	public float fps = 30f; // host

	/// <summary>
	/// How many frames the clip has.
	/// </summary>
	public int frameCount = 1; // host

	public WrapMode wrapMode; // host
}

public class tk2dSpriteAnimation
{
	public tk2dSpriteAnimationClip[] clips = new tk2dSpriteAnimationClip[0];
}

public class tk2dSpriteAnimator : MonoBehaviour
{
	public tk2dSpriteAnimation Library;

	/// <summary>
	/// The clip Play() plays.
	/// </summary>
	public tk2dSpriteAnimationClip DefaultClip; // host

	/// <summary>
	/// Called when a clip that plays once reaches its end.
	/// </summary>
	public Action<tk2dSpriteAnimator, tk2dSpriteAnimationClip> AnimationCompleted;

	[NonSerialized] tk2dSpriteAnimationClip playing;
	[NonSerialized] float clipTime;

	public void Play()
	{
		Play(DefaultClip);
	}

	public void Play(string name)
	{
		Play(Array.Find(Library.clips, c => c.name == name));
	}

	public void Play(tk2dSpriteAnimationClip clip)
	{
		playing = clip;
		clipTime = 0f;
	}

	public void Stop()
	{
		playing = null;
	}

	public bool IsPlaying(string name) // host
	{
		return playing != null && playing.name == name;
	}

	void Update()
	{
		if (playing == null)
			return;
		clipTime += Time.deltaTime;
		if (playing.wrapMode == tk2dSpriteAnimationClip.WrapMode.Once && clipTime * playing.fps >= playing.frameCount)
		{
			tk2dSpriteAnimationClip ended = playing;
			playing = null;
			if (AnimationCompleted != null)
				AnimationCompleted(this, ended);
		}
	}
}

public class tk2dSprite : MonoBehaviour
{
	public Vector3 scale = Vector3.one;
}
