using UnityEngine;

/// <summary>
/// A blocking step that only waits the given seconds.
/// </summary>
public class TimeBlocker : Cutscene
{
	private readonly float time;
	private float elapsed;

	public TimeBlocker(float time)
		: base(-1, CutsceneFlags.Blocker)
	{
		this.time = time;
	}

	public override void Start()
	{
		base.Start();
		elapsed = 0;
	}

	public override bool Update()
	{
		elapsed += Time.deltaTime;
		IsPlaying = IsPlaying && !IsFastForward && elapsed < time;
		return IsPlaying;
	}
}
