/// <summary>
/// Plays one sound event with its subtitle and, as a blocker, waits until the sound ends.
/// </summary>
public class SoundEventCutscene : Cutscene
{
	protected readonly int SoundEventId;

	public SoundEventCutscene(int soundEvent)
		: this(soundEvent, CutsceneFlags.Default)
	{
	}

	public SoundEventCutscene(int soundEvent, CutsceneFlags flags)
		: base(-1, flags)
	{
		SoundEventId = soundEvent;
	}

	public override void Start()
	{
		base.Start();
		if (!IsFastForward)
		{
			SoundSystem.Instance.PlayEvent(SoundEventId);
			SubtitlesManager.ShowSubtitle(SoundEventId);
		}
	}

	public override bool Update()
	{
		if (IsPlaying && (IsFastForward || !SoundSystem.Instance.IsPlaying(SoundEventId)))
		{
			Stop();
		}
		return IsPlaying;
	}

	public override void Stop()
	{
		SoundSystem.Instance.StopEvent(SoundEventId, true);
		SubtitlesManager.HideSubtitle(SoundEventId);
		base.Stop();
	}

	public override void FastForward()
	{
		Stop();
	}
}
