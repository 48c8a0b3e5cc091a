using UnityEngine;

/// <summary>
/// A sprite on a quad: Sequence picks the row of the sprite sheet (the ids in
/// AnimationEvents), CurrentFrame the frame. Play steps the frames at FramesPerSecond until the
/// sequence's FrameCount is reached, or loops with Loop set. SetProgress shows a bar filled to
/// the given percent from the side the flags name. Nothing is drawn here; the state is kept.
/// </summary>
public class Animation2D : MonoBehaviour
{
	public int Sequence;
	public int CurrentFrame;
	public int FrameCount = 1;
	public float FramesPerSecond = 12f;
	public bool Loop;
	public bool IsPlaying;
	public float Progress;
	public ProgressBarFlags ProgressFlags;

	private float frameTime;

	public void Play()
	{
		Play(Sequence);
	}

	public void Play(int sequence)
	{
		Sequence = sequence;
		CurrentFrame = 0;
		frameTime = 0f;
		IsPlaying = true;
		Show();
	}

	public void Stop()
	{
		IsPlaying = false;
	}

	public void Hide()
	{
		IsPlaying = false;
		if (renderer != null) renderer.enabled = false;
	}

	public void Show()
	{
		if (renderer != null) renderer.enabled = true;
	}

	public void SetFrame(int frame)
	{
		SetFrame(Sequence, frame);
	}

	public void SetFrame(int sequence, int frame)
	{
		Sequence = sequence;
		CurrentFrame = frame;
		IsPlaying = false;
		Show();
	}

	public void SetProgress(float percent)
	{
		SetProgress(percent, ProgressBarFlags.BOTTOM);
	}

	public void SetProgress(float percent, ProgressBarFlags flags)
	{
		Progress = Mathf.Clamp(percent, 0f, 100f);
		ProgressFlags = flags;
		Show();
	}

	void Update()
	{
		if (!IsPlaying)
		{
			return;
		}
		frameTime += Time.deltaTime;
		while (IsPlaying && frameTime >= 1f / FramesPerSecond)
		{
			frameTime -= 1f / FramesPerSecond;
			if (CurrentFrame + 1 < FrameCount) CurrentFrame++;
			else if (Loop) CurrentFrame = 0;
			else IsPlaying = false;
		}
	}
}
